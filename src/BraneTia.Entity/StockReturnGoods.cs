/*
 * Plain data holders for a returned-goods bill: header text fields, a numeric creation time and a
 * list of rows.
 */
using System.Collections.Generic;

namespace BraneTia.Entity
{
    public class StockReturnGoods
    {
        public string BillCode { get; set; }
        public long CreateTime { get; set; }
        public string Remark { get; set; }
        public string MasterName { get; set; }
        public string ShopTitle { get; set; }
        public string Contact { get; set; }
        public string Footer { get; set; }
        public List<RowsReturnGoods> rows { get; set; }

    }
    public class RowsReturnGoods
    {
        public string GoodsName { get; set; }  
        /// <summary>
        /// Holds the quantity as a string, not as a decimal like the inventory rows do.
        /// </summary>
        public string ReservedNumber1 { get; set; }
        public string GoodsPrice { get; set; }
    }
}
