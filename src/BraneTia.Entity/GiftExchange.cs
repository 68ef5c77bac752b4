/*
 * Holds one gift-exchange record as plain data: header values for the card, balances, exchanged
 * quantity and points, shop text, operator and remark, plus a list of RowsGift lines that each
 * name a gift with its quantity and points. Every property only reads and writes its own private
 * field, with no logic, checks or start values beyond C# defaults, so strings and the list start
 * as null and numbers at zero. Header totals and line values are stored separately, and nothing
 * here ties them together.
 */
using System.Collections.Generic;

namespace BraneTia.Entity
{
    public class GiftExchange
    {
        /// <summary>
        /// Each field shares its line with the start of an XML summary. Because a doc comment
        /// documents the next declared member, that summary belongs to the property below and not
        /// to the field.
        /// </summary>
        private string _BillCode;  /// <summary>  
        /// 单据编号  
        /// </summary>  
        public string BillCode
        {
            get { return _BillCode; }
            set { _BillCode = value; }
        }
        private string _CardID;  /// <summary>  
        /// 会员卡ID  
        /// </summary>  
        public string CardID
        {
            get { return _CardID; }
            set { _CardID = value; }
        }
        private string _CardName;  /// <summary>  
        /// 卡号  
        /// </summary>  
        public string CardName
        {
            get { return _CardName; }
            set { _CardName = value; }
        }
        private decimal _Money;  /// <summary>  
        /// 会员储值总金额  
        /// </summary>  
        public decimal Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        private decimal _Point;  /// <summary>  
        /// 积分余额  
        /// </summary>  
        public decimal Point
        {
            get { return _Point; }
            set { _Point = value; }
        }
        private decimal _ExcNum;  /// <summary>  
        /// 兑换数量  
        /// </summary>  
        public decimal ExcNum
        {
            get { return _ExcNum; }
            set { _ExcNum = value; }
        }
        private decimal _ExcPoint;  /// <summary>  
        /// 兑换积分  
        /// </summary>  
        public decimal ExcPoint
        {
            get { return _ExcPoint; }
            set { _ExcPoint = value; }
        }
        private string _ShopTitle;
        public string ShopTitle
        {
            get { return _ShopTitle; }
            set { _ShopTitle = value; }
        }
        private string _Contact;
        public string Contact
        {
            get { return _Contact; }
            set { _Contact = value; }
        }
        private string _Footer;
        public string Footer
        {
            get { return _Footer; }
            set { _Footer = value; }
        }
        private long _CreateTime;  /// <summary>  
        /// 创建时间  
        /// </summary>  
        public long CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        private string _Remark;  /// <summary>  
        /// 备注  
        /// </summary>  
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        private string _MasterName;
        public string MasterName
        {
            get { return _MasterName; }
            set { _MasterName = value; }
        }
        /// <summary>
        /// The class never creates this list, so rows stays null until a list is assigned.
        /// Enumerating it or adding a line before that throws, so callers must set or check it
        /// first.
        /// </summary>
        private List<RowsGift> _rows;
        public List<RowsGift> rows
        {
            get { return _rows; }
            set { _rows = value; }
        }
    }
    public class RowsGift
    {
        private string _GiftName;  /// <summary>  
        /// 商品名称  
        /// </summary>  
        public string GiftName
        {
            get { return _GiftName; }
            set { _GiftName = value; }
        }
        /// <summary>
        /// Line quantity and points are strings here, while the header ExcNum and ExcPoint are
        /// decimal. Adding line values into the header therefore needs a conversion, and that
        /// conversion can fail on non-numeric text.
        /// </summary>
        private string _ExcNum;  /// <summary>  
        /// 兑换数量 
        /// </summary>  
        public string ExcNum
        {
            get { return _ExcNum; }
            set { _ExcNum = value; }
        }
        private string _ExcPoint;  /// <summary>  
        /// 兑换积分  
        /// </summary>  
        public string ExcPoint
        {
            get { return _ExcPoint; }
            set { _ExcPoint = value; }
        }
    }

}
