/*
 * Holds one consumption record as plain data with the same members as GoodConsume, except the
 * rows1 to rows4 lists and IsResting. It covers card and balances, quantity and money totals,
 * payment split, points spent, profit, timestamp, operator, shop, shop text and an Activity
 * string. Each property only reads and writes its own private field, so no value is derived,
 * checked or given a start value beyond C# defaults: null for strings, zero for numbers. With no
 * row lists, a record carries totals only and no line items.
 */
namespace BraneTia.Entity
{
    public class QucikConsume
    {
        /// <summary>
        /// Each field line also opens the XML summary of the property after it, since a doc comment
        /// belongs to the next declared member.
        /// </summary>
        private string _BillCode;  /// <summary>  
        /// 单据编号  
        /// </summary>  
        public string BillCode
        {
            get { return _BillCode; }
            set { _BillCode = value; }
        }
        private string _MemID;  /// <summary>  
        /// 会员ID  
        /// </summary>  
        public string MemID
        {
            get { return _MemID; }
            set { _MemID = value; }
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
        /// <summary>
        /// Money and Point use decimal, which keeps base-10 amounts exact, so a value such as 0.1
        /// is stored without binary rounding.
        /// </summary>
        private decimal _Point;  /// <summary>  
        /// 积分余额  
        /// </summary>  
        public decimal Point
        {
            get { return _Point; }
            set { _Point = value; }
        }
        /// <summary>
        /// TotalNumber is decimal rather than int, so fractional quantities are accepted as they
        /// are.
        /// </summary>
        private decimal _TotalNumber;  /// <summary>  
        /// 消费数量  
        /// </summary>  
        public decimal TotalNumber
        {
            get { return _TotalNumber; }
            set { _TotalNumber = value; }
        }
        private decimal _TotalMoney;  /// <summary>  
        /// 消费总金额  
        /// </summary>  
        public decimal TotalMoney
        {
            get { return _TotalMoney; }
            set { _TotalMoney = value; }
        }
        /// <summary>
        /// DiscountMoney is set on its own and is not worked out from TotalMoney. An unset
        /// DiscountMoney reads as zero even when TotalMoney is filled.
        /// </summary>
        private decimal _DiscountMoney;  /// <summary>  
        /// 会员优惠后总金额  
        /// </summary>  
        public decimal DiscountMoney
        {
            get { return _DiscountMoney; }
            set { _DiscountMoney = value; }
        }
        private decimal _TotalPoint;  /// <summary>  
        /// 消费总积分  
        /// </summary>  
        public decimal TotalPoint
        {
            get { return _TotalPoint; }
            set { _TotalPoint = value; }
        }
        /// <summary>
        /// PayMoney, PayCash and PayUnion are three stored amounts, and assigning one never updates
        /// the others. PayMoney equals the sum of the other two only if the values were set that
        /// way.
        /// </summary>
        private decimal _PayMoney;  /// <summary>  
        /// 现金&银联支付  
        /// </summary>  
        public decimal PayMoney
        {
            get { return _PayMoney; }
            set { _PayMoney = value; }
        }
        private decimal _PayCash;  /// <summary>  
        /// 现金支付  
        /// </summary>  
        public decimal PayCash
        {
            get { return _PayCash; }
            set { _PayCash = value; }
        }
        private decimal _PayUnion;  /// <summary>  
        /// 银联支付  
        /// </summary>  
        public decimal PayUnion
        {
            get { return _PayUnion; }
            set { _PayUnion = value; }
        }
        /// <summary>
        /// PayPoint and PayPointNum hold an amount and a count side by side, with no rate between
        /// them in this class.
        /// </summary>
        private decimal _PayPoint;  /// <summary>  
        /// 积分支付金额  
        /// </summary>  
        public decimal PayPoint
        {
            get { return _PayPoint; }
            set { _PayPoint = value; }
        }
        private decimal _PayPointNum;  /// <summary>  
        /// 积分支付数量  
        /// </summary>  
        public decimal PayPointNum
        {
            get { return _PayPointNum; }
            set { _PayPointNum = value; }
        }
        /// <summary>
        /// Profit is a plain decimal with no sign constraint, so a negative value is stored as
        /// given.
        /// </summary>
        private decimal _Profit;  /// <summary>  
        /// 盈亏  
        /// </summary>  
        public decimal Profit
        {
            get { return _Profit; }
            set { _Profit = value; }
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
        private string _MasterID;  /// <summary>  
        /// 用户  
        /// </summary>  
        public string MasterID
        {
            get { return _MasterID; }
            set { _MasterID = value; }
        }
        private string _MasterName;  /// <summary>  
        /// 用户名称  
        /// </summary>  
        public string MasterName
        {
            get { return _MasterName; }
            set { _MasterName = value; }
        }
        private string _ShopID;  /// <summary>  
        /// 门店ID  
        /// </summary>  
        public string ShopID
        {
            get { return _ShopID; }
            set { _ShopID = value; }
        }
        private string _ShopName;  /// <summary>  
        /// 门店名称  
        /// </summary>  
        public string ShopName
        {
            get { return _ShopName; }
            set { _ShopName = value; }
        }
        /// <summary>
        /// CompID is an int, unlike the string IDs around it, and reads zero when unset.
        /// </summary>
        private int _CompID;  /// <summary>  
        /// ChainID  
        /// </summary>  
        public int CompID
        {
            get { return _CompID; }
            set { _CompID = value; }
        }
        private string _ShopTitle;  /// <summary>  
        /// 门店抬头  
        /// </summary>  
        public string ShopTitle
        {
            get { return _ShopTitle; }
            set { _ShopTitle = value; }
        }
        private string _Contact;  /// <summary>  
        /// 联系方式  
        /// </summary>  
        public string Contact
        {
            get { return _Contact; }
            set { _Contact = value; }
        }
        private string _Footer;  /// <summary>  
        /// 底部声明  
        /// </summary>  
        public string Footer
        {
            get { return _Footer; }
            set { _Footer = value; }
        }
        /// <summary>
        /// Activity is free text, and the class places no format or length rule on it.
        /// </summary>
        private string _Activity;  /// <summary>  
        /// 活动  
        /// </summary>  
        public string Activity
        {
            get { return _Activity; }
            set { _Activity = value; }
        }
    }
}
