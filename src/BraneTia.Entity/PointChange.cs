/*
 * Holds one point-change record as plain data: card and member identity, the money and point
 * balances, the points before the change, the amount changed and the points after, plus timestamp,
 * remark, operator, shop and shop text fields. Each property only reads and writes its private
 * field, with no computed members, checks or start values beyond C# defaults. Strings therefore
 * start null, and the decimals, CreateTime and CompID start at zero. Unlike the consumption
 * records, it has no payment fields and no row lists.
 */
namespace BraneTia.Entity
{
    public class PointChange
    {
        /// <summary>
        /// The XML summary that starts after each field documents the property below it, because a
        /// doc comment attaches to the next declared member.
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
        /// Point is stored separately from EndPoint, and the class never copies one into the other.
        /// The two can differ if only one is assigned.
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
        /// StartPoint, ChangePoint and EndPoint are three independent decimals, and EndPoint is not
        /// computed from the other two. ChangePoint has no sign rule here, so a negative value is
        /// stored exactly as given.
        /// </summary>
        private decimal _StartPoint;  /// <summary>  
        /// 初始积分  
        /// </summary>  
        public decimal StartPoint
        {
            get { return _StartPoint; }
            set { _StartPoint = value; }
        }
        private decimal _ChangePoint;  /// <summary>  
        /// 变化积分  
        /// </summary>  
        public decimal ChangePoint
        {
            get { return _ChangePoint; }
            set { _ChangePoint = value; }
        }
        private decimal _EndPoint;  /// <summary>  
        /// 变化后总积分  
        /// </summary>  
        public decimal EndPoint
        {
            get { return _EndPoint; }
            set { _EndPoint = value; }
        }
        /// <summary>
        /// CreateTime is a plain long, and this class fixes no unit or epoch for it.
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
        /// CompID is an int while the other IDs in this class are strings, so it defaults to zero
        /// rather than null.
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
    }
}
