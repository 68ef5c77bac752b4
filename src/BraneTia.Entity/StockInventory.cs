/*
 * Plain data holders for a stock bill: a header with two bill codes, a numeric creation time and
 * display text fields, plus a list of goods rows, each with a name, three decimal quantities and a
 * price.
 */
using System.Collections.Generic;

namespace BraneTia.Entity
{
    public class StockInventory
    {
        public string pBillCode { get; set; }
        public string lBillCode { get; set; }
        public long CreateTime { get; set; }
        public string Remark { get; set; }
        public string MasterName { get; set; }
        public string ShopTitle { get; set; }
        public string Contact { get; set; }
        public string Footer { get; set; }
        /// <summary>
        /// Stays null until assigned, because no constructor creates the list.
        /// </summary>
        public List<RowsInventory> rows { get; set; }

    }
    public class RowsInventory
    {
        public string GoodsName { get; set; }  
        public decimal ReservedNumber { get; set; }
        public decimal ReservedNumber1 { get; set; }
        public decimal ReservedNumber2 { get; set; }
        /// <summary>
        /// Holds the price as text, unlike the decimal quantities.
        /// </summary>
        public string GoodsPrice { get; set; }
    }
}
