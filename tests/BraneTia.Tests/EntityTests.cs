/*
 * Checks that JsonHelper reads a receipt and its rows into entities and writes them back. A
 * receipt is read by JsonHelper, written by JsonHelper and read again by Newtonsoft directly. List
 * reading must take an array, throw a JsonException for a single object, and give null for an
 * empty string.
 */
using System.Collections.Generic;
using BraneTia.Entity;
using Newtonsoft.Json;
using Xunit;

public class EntityTests
{
    [Fact]
    public void ReceiptJsonReadsIntoItsEntityAndBack()
    {
        string json = "{\"BillCode\":\"B01\",\"CardName\":\"张三\",\"Money\":12.5,\"CreateTime\":20261213120000,"
            + "\"rows\":[{\"GoodsName\":\"拿铁\",\"Price\":\"30.00\",\"Qty\":\"2\",\"Sum\":\"60.00\"}]}";
        ReturnGoods data = JsonHelper.DeserializeJsonToObject<ReturnGoods>(json);
        Assert.Equal("B01", data.BillCode);
        Assert.Equal(12.5m, data.Money);
        Assert.Equal(20261213120000, data.CreateTime);
        Assert.Equal("拿铁", data.rows[0].GoodsName);

        // The round trip mixes writers and readers, so JsonHelper's output must use the property
        // names Newtonsoft expects for these entities.
        ReturnGoods again = JsonConvert.DeserializeObject<ReturnGoods>(JsonHelper.SerializeObject(data));
        Assert.Equal("张三", again.CardName);
        Assert.Equal("60.00", again.rows[0].Sum);
    }

    [Fact]
    public void ListReadingTakesAnArrayAndRefusesASingleObject()
    {
        List<RowsData> rows = JsonHelper.DeserializeJsonToList<RowsData>("[{\"Name\":\"a\"},{\"Name\":\"b\"}]");
        Assert.Equal(new[] { "a", "b" }, rows.ConvertAll(r => r.Name));
        // ThrowsAny accepts any JsonException subtype, so the exact error class is not pinned.
        Assert.ThrowsAny<JsonException>(() => JsonHelper.DeserializeJsonToList<RowsData>("{\"Name\":\"a\"}"));
        Assert.Null(JsonHelper.DeserializeJsonToObject<RowsData>(""));
    }
}
