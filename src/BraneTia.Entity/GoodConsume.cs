/*
 * Holds one goods-consumption record as plain data: the card and its balances, quantity and money
 * totals, the payment split across PayCash, PayUnion and points, profit, timestamp, operator and
 * shop details, shop title, contact and footer text, an Activity string and four row lists. Each
 * property only reads and writes its own private field. Nothing is computed, validated or given a
 * start value beyond C# defaults, so strings and lists start null, and the decimals, CreateTime,
 * CompID and IsResting start at zero. Its members repeat QucikConsume's, plus rows1 to rows4 and
 * IsResting.
 */
using System.Collections.Generic;

namespace BraneTia.Entity
{
    public class GoodConsume
    {
        /// <summary>
        /// Each private field shares a line with the start of an XML summary. That summary
        /// documents the property that follows, since a doc comment attaches to the next declared
        /// member.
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
        /// <summary>
        /// Money and Point are decimal, so amounts and point counts keep exact base-10 fractions
        /// without binary rounding. Both read zero when never set.
        /// </summary>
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
        private decimal _TotalNumber;  /// <summary>  
        /// 消费数量  
        /// </summary>  
        public decimal TotalNumber
        {
            get { return _TotalNumber; }
            set { _TotalNumber = value; }
        }
        /// <summary>
        /// TotalMoney and DiscountMoney are independent fields, and the class does not derive one
        /// from the other. If only one is assigned, the other still reads zero.
        /// </summary>
        private decimal _TotalMoney;  /// <summary>  
        /// 消费总金额  
        /// </summary>  
        public decimal TotalMoney
        {
            get { return _TotalMoney; }
            set { _TotalMoney = value; }
        }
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
        /// PayMoney is a stored value, not computed from PayCash and PayUnion, so nothing here
        /// keeps it equal to their sum. Assigning any one of the three leaves the others unchanged.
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
        /// PayPoint and PayPointNum are kept apart, and the class holds no rate linking them, so
        /// neither can be worked out from the other here.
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
        private decimal _Profit;  /// <summary>  
        /// 盈亏  
        /// </summary>  
        public decimal Profit
        {
            get { return _Profit; }
            set { _Profit = value; }
        }
        /// <summary>
        /// CreateTime is a bare long, and this class fixes no unit or epoch for it. It reads zero
        /// until assigned.
        /// </summary>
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
        /// CompID is the only integer key among string IDs such as MemID, ShopID and MasterID, so
        /// it defaults to zero rather than null.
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
        private string _Activity;  /// <summary>  
        /// 活动  
        /// </summary>  
        public string Activity
        {
            get { return _Activity; }
            set { _Activity = value; }
        }
        /// <summary>
        /// The class creates none of the four row lists, and each stays null until assigned.
        /// Enumerating one or adding to it without a null check throws.
        /// </summary>
        private List<RowsData> _rows1;
        public List<RowsData> rows1
        {
            get { return _rows1; }
            set { _rows1 = value; }
        }
        private List<RowsData> _rows2;
        public List<RowsData> rows2
        {
            get { return _rows2; }
            set { _rows2 = value; }
        }
        /// <summary>
        /// rows3 uses RowsTimeData as its element type, while rows1, rows2 and rows4 all use
        /// RowsData.
        /// </summary>
        private List<RowsTimeData> _rows3;
        public List<RowsTimeData> rows3
        {
            get { return _rows3; }
            set { _rows3 = value; }
        }
        private List<RowsData> _rows4;
        public List<RowsData> rows4
        {
            get { return _rows4; }
            set { _rows4 = value; }
        }
        /// <summary>
        /// Here the summary sits on the lines after the field rather than sharing its line.
        /// IsResting is an int rather than a bool, so any int value is accepted and stored
        /// unchanged.
        /// </summary>
        private int _IsResting;
        /// <summary>
        /// 轮牌标识
        /// </summary>
        public int IsResting
        {
            get { return _IsResting; }
            set { _IsResting = value; }
        }
    }
}
