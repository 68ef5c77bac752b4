/*
 * Holds cash-register data as plain mutable records. Each bill class describes one kind of bill,
 * with header fields for the bill, member and shop, and most of them also carry a list of line
 * records for its items. No type here computes, validates or converts anything: every property
 * only reads or writes its private backing field, so totals, payment splits and line sums are
 * whatever the caller stores. Line records are shared, with RowsData used by the recharge count
 * and by several lists of the return bill, and RowsTimeData extending it for timed lines. Unset
 * strings and lists stay null and unset numbers stay zero, so readers must handle both.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BraneTia.Entity
{
    //收银机数据


    //充值统计
    public class RechargeCount
    {
        private string _billCode;
        /// <summary>
        /// 单据号码
        /// </summary>
        public string BillCode { get => _billCode; set => _billCode = value; }
        /// <summary>
        /// CardID and CardName are separate strings, so nothing here keeps a card number matched to
        /// its type name.
        /// </summary>
        private string _cardID;
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get => _cardID; set => _cardID = value; }
        private string _cardName;
        /// <summary>
        /// 卡类型名称
        /// </summary>
        public string CardName { get => _cardName; set => _cardName = value; }
        /// <summary>
        /// Money and Point are decimals, so adding amounts such as 0.1 and 0.2 gives exactly 0.3,
        /// without the binary rounding a double would introduce.
        /// </summary>
        private decimal _money;
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal Money { get => _money; set => _money = value; }
        private decimal _point;
        /// <summary>
        /// 送积分
        /// </summary>
        public decimal Point { get => _point; set => _point = value; }
        /// <summary>
        /// TotalNum and TotalMoney are stored values and are never derived from rows, so they match
        /// the line list only if the writer keeps them in step.
        /// </summary>
        private int _totalNum;
        /// <summary>
        /// 总数
        /// </summary>
        public int TotalNum { get => _totalNum; set => _totalNum = value; }
        private decimal _totalMoney;
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalMoney { get => _totalMoney; set => _totalMoney = value; }
        /// <summary>
        /// PayMoney and the split amounts PayCash, PayUnion, PayPoint and PayPointNum are
        /// independent fields. Nothing checks that the splits add up to PayMoney: for example, cash
        /// 30 plus card 70 against a PayMoney of 100 holds only because whoever fills the record
        /// makes it so.
        /// </summary>
        private decimal _payMoney;
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayMoney { get => _payMoney; set => _payMoney = value; }
        private decimal _payCash;
        /// <summary>
        /// 现金支付
        /// </summary>
        public decimal PayCash { get => _payCash; set => _payCash = value; }
        private decimal _payUnion;
        /// <summary>
        /// 银联支付
        /// </summary>
        public decimal PayUnion { get => _payUnion; set => _payUnion = value; }
        private decimal _payPoint;
        /// <summary>
        /// 积分支付
        /// </summary>
        public decimal PayPoint { get => _payPoint; set => _payPoint = value; }
        private decimal _payPointNum;
        /// <summary>
        /// 飞币支付
        /// </summary>
        public decimal PayPointNum { get => _payPointNum; set => _payPointNum = value; }
        /// <summary>
        /// Profit is a stored value and is not computed from the pay fields or from Money.
        /// </summary>
        private decimal _profit;
        /// <summary>
        /// 利润
        /// </summary>
        public decimal Profit { get => _profit; set => _profit = value; }
        /// <summary>
        /// CreateTime is a bare long with no unit or time zone attached here, so readers must
        /// convert it the same way its writer produced it.
        /// </summary>
        private long _createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public long CreateTime { get => _createTime; set => _createTime = value; }
        private string _masterID;
        /// <summary>
        /// 会员ID
        /// </summary>
        public string MasterID { get => _masterID; set => _masterID = value; }
        private string _masterName;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MasterName { get => _masterName; set => _masterName = value; }
        private string _shopID;
        /// <summary>
        /// 门店ID
        /// </summary>
        public string ShopID { get => _shopID; set => _shopID = value; }
        private string _shopName;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopName { get => _shopName; set => _shopName = value; }
        /// <summary>
        /// CompID is an int while ShopID and MasterID are strings, so a missing company reads as
        /// zero, not null.
        /// </summary>
        private int _compID;
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompID { get => _compID; set => _compID = value; }
        /// <summary>
        /// ShopTitle, Contact and Footer are kept apart from ShopName and ShopID as free text for
        /// the receipt, and each stays null unless set.
        /// </summary>
        private string _shopTitle;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopTitle { get => _shopTitle; set => _shopTitle = value; }
        private string _contact;
        /// <summary>
        /// 门店地址
        /// </summary>
        public string Contact { get => _contact; set => _contact = value; }
        private string _footer;
        /// <summary>
        /// 小票页脚
        /// </summary>
        public string Footer { get => _footer; set => _footer = value; }
        /// <summary>
        /// The class never creates this list, so it is null until assigned and must be null-checked
        /// before iterating. With default Newtonsoft.Json settings its key would be the lowercase
        /// rows, unlike the PascalCase keys of the other properties.
        /// </summary>
        private List<RowsData> _rows;
        /// <summary>
        /// 收银台商品信息
        /// </summary>
        public List<RowsData> rows { get => _rows; set => _rows = value; }
    }

    //会员充值
    public class RechargeMoney
    {
        /// <summary>
        /// This recharge record has no line list, totals or profit, unlike RechargeCount. It keeps
        /// a single recharge with its amount, bonus points and how it was paid.
        /// </summary>
        private string _billCode;
        /// <summary>
        /// 单据号码
        /// </summary>
        public string BillCode { get => _billCode; set => _billCode = value; }
        private string _cardID;
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get => _cardID; set => _cardID = value; }
        private string _cardName;
        /// <summary>
        /// 卡类型名称
        /// </summary>
        public string CardName { get => _cardName; set => _cardName = value; }
        private decimal _money;
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal Money { get => _money; set => _money = value; }
        private decimal _point;
        /// <summary>
        /// 送积分
        /// </summary>
        public decimal Point { get => _point; set => _point = value; }
        /// <summary>
        /// PayMoney, GiveMoney and RealMoney are strings here, while Money, PayCash and PayUnion
        /// are decimals. Any arithmetic across them needs parsing first, and a null or non-numeric
        /// string makes a strict decimal parse fail.
        /// </summary>
        private string _payMoney;
        /// <summary>
        /// 支付金额
        /// </summary>
        public string PayMoney { get => _payMoney; set => _payMoney = value; }
        private string _giveMoney;
        /// <summary>
        /// 赠送金额
        /// </summary>
        public string GiveMoney { get => _giveMoney; set => _giveMoney = value; }
        private string _realMoney;
        /// <summary>
        /// 可用金额
        /// </summary>
        public string RealMoney { get => _realMoney; set => _realMoney = value; }
        /// <summary>
        /// Only cash and bank-card splits exist in this record; it has no point-based payment
        /// fields like those in RechargeCount.
        /// </summary>
        private decimal _payCash;
        /// <summary>
        /// 现金支付
        /// </summary>
        public decimal PayCash { get => _payCash; set => _payCash = value; }
        private decimal _payUnion;
        /// <summary>
        /// 银联支付
        /// </summary>
        public decimal PayUnion { get => _payUnion; set => _payUnion = value; }
        private long _createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public long CreateTime { get => _createTime; set => _createTime = value; }
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// The summary for Remark sits on the backing field above rather than on this property; an
        /// unset remark stays null.
        /// </summary>
        public string Remark { get => _remark; set => _remark = value; }
        /// <summary>
        /// The member and shop fields repeat those of RechargeCount with the same names and types,
        /// so code copying between the two can map them by name.
        /// </summary>
        private string _masterID;
        /// <summary>
        /// 会员ID
        /// </summary>
        public string MasterID { get => _masterID; set => _masterID = value; }
        private string _masterName;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MasterName { get => _masterName; set => _masterName = value; }
        private string _shopID;
        /// <summary>
        /// 门店ID
        /// </summary>
        public string ShopID { get => _shopID; set => _shopID = value; }
        private string _shopName;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopName { get => _shopName; set => _shopName = value; }
        private int _compID;
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompID { get => _compID; set => _compID = value; }
        private string _shopTitle;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopTitle { get => _shopTitle; set => _shopTitle = value; }
        private string _contact;
        /// <summary>
        /// 门店地址
        /// </summary>
        public string Contact { get => _contact; set => _contact = value; }
        private string _footer;
        /// <summary>
        /// 小票页脚
        /// </summary>
        public string Footer { get => _footer; set => _footer = value; }
    }

    //退货
    public class ReturnGoods
    {
        /// <summary>
        /// The return bill has no pay-split fields; it holds totals, refunded amounts, member and
        /// shop data, and five separate line lists.
        /// </summary>
        private string _billCode;
        /// <summary>
        /// 单据号码
        /// </summary>
        public string BillCode { get => _billCode; set => _billCode = value; }
        /// <summary>
        /// MemID and MasterID are two independent strings, and nothing here ties one to the other.
        /// </summary>
        private string _memID;
        /// <summary>
        /// 会员
        /// </summary>
        public string MemID { get => _memID; set => _memID = value; }
        private string _cardID;
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get => _cardID; set => _cardID = value; }
        private string _cardName;
        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardName { get => _cardName; set => _cardName = value; }
        private decimal _money;
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal Money { get => _money; set => _money = value; }
        private decimal _point;
        /// <summary>
        /// 积分
        /// </summary>
        public decimal Point { get => _point; set => _point = value; }
        /// <summary>
        /// TotalNumber plays the role that TotalNum plays in RechargeCount. The differing name
        /// matters to any code or serializer that maps fields by name.
        /// </summary>
        private int _totalNumber;
        /// <summary>
        /// 总数
        /// </summary>
        public int TotalNumber { get => _totalNumber; set => _totalNumber = value; }
        private decimal _totalMoney;
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalMoney { get => _totalMoney; set => _totalMoney = value; }

        /// <summary>
        /// Sum is stored separately from TotalMoney. No zeroing or rounding happens here, so for
        /// example a TotalMoney of 99.98 and a Sum of 100 are each whatever the writer supplied.
        /// </summary>
        private decimal _sum;
        /// <summary>
        /// 抹零和四舍五入后的合计金额
        /// </summary>
        public decimal Sum { get => _sum; set => _sum = value; }
        /// <summary>
        /// DiscountMoney and TotalPoint hold the refunded amount and points as plain decimals.
        /// Their sign is not fixed here, so callers must agree on whether refunds are stored as
        /// positive or negative.
        /// </summary>
        private decimal _discountMoney;
        /// <summary>
        /// 退货金额
        /// </summary>
        public decimal DiscountMoney { get => _discountMoney; set => _discountMoney = value; }

        private decimal _totalPoint;
        /// <summary>
        /// 退货积分
        /// </summary>
        public decimal TotalPoint { get => _totalPoint; set => _totalPoint = value; }

        /// <summary>
        /// Profit on a return is a stored value and is never recalculated from the line lists.
        /// </summary>
        private decimal _profit;
        /// <summary>
        /// 利润
        /// </summary>
        public decimal Profit { get => _profit; set => _profit = value; }
        private long _createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public long CreateTime { get => _createTime; set => _createTime = value; }

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// As in RechargeMoney, this property has no summary of its own because it sits on the
        /// field above.
        /// </summary>
        public string Remark { get => _remark; set => _remark = value; }

        private string _masterID;
        /// <summary>
        /// 会员ID
        /// </summary>
        public string MasterID { get => _masterID; set => _masterID = value; }
        private string _masterName;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MasterName { get => _masterName; set => _masterName = value; }
        private string _shopID;
        /// <summary>
        /// 门店ID
        /// </summary>
        public string ShopID { get => _shopID; set => _shopID = value; }
        private string _shopName;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopName { get => _shopName; set => _shopName = value; }
        private int _compID;
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompID { get => _compID; set => _compID = value; }
        private string _shopTitle;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopTitle { get => _shopTitle; set => _shopTitle = value; }
        private string _contact;
        /// <summary>
        /// 门店地址
        /// </summary>
        public string Contact { get => _contact; set => _contact = value; }
        private string _footer;
        /// <summary>
        /// 小票页脚
        /// </summary>
        public string Footer { get => _footer; set => _footer = value; }

        /// <summary>
        /// Four line lists share the RowsData shape: rows1, rows2 and rows4 take plain RowsData,
        /// while rows3 takes RowsTimeData. None is created here, so each is null until set.
        /// </summary>
        private List<RowsData> _rows1;
        /// <summary>
        /// 商品信息
        /// </summary>
        public List<RowsData> rows1 { get => _rows1; set => _rows1 = value; }

        private List<RowsData> _rows2;
        /// <summary>
        /// 充次信息
        /// </summary>
        public List<RowsData> rows2 { get => _rows2; set => _rows2 = value; }

        /// <summary>
        /// rows3 accepts only RowsTimeData, so a plain RowsData line without start and end values
        /// cannot be added to it.
        /// </summary>
        private List<RowsTimeData> _rows3;
        /// <summary>
        /// 充时信息
        /// </summary>
        public List<RowsTimeData> rows3 { get => _rows3; set => _rows3 = value; }

        private List<RowsData> _rows4;
        /// <summary>
        /// 服务信息
        /// </summary>
        public List<RowsData> rows4 { get => _rows4; set => _rows4 = value; }

        /// <summary>
        /// The returned lines use the nested RowsReturnGoods type instead of RowsData. It has
        /// GoodsName where RowsData has Name and has no common base, so the two cannot share one
        /// list.
        /// </summary>
        private List<RowsReturnGoods> _rows;
        /// <summary>
        /// 退货信息
        /// </summary>
        public List<RowsReturnGoods> rows { get => _rows; set => _rows = value; }

        /// <summary>
        /// 退货
        /// </summary>
        public class RowsReturnGoods
        {
            /// <summary>
            /// Every field of a returned line is a string, including Price, Qty and Sum. A line
            /// with price 12.50 and qty 2 stores its 25.00 sum as text, and nothing recomputes or
            /// checks it.
            /// </summary>
            private string _goodsName;
            /// <summary>
            /// 商品
            /// </summary>
            public string GoodsName { get => _goodsName; set => _goodsName = value; }
            private string _price;
            /// <summary>
            /// 价格
            /// </summary>
            public string Price { get => _price; set => _price = value; }
            private string _code;
            /// <summary>
            /// 编码
            /// </summary>
            public string Code { get => _code; set => _code = value; }
            private string _qty;
            /// <summary>
            /// 数量
            /// </summary>
            public string Qty { get => _qty; set => _qty = value; }
            private string _sum;
            /// <summary>
            /// 总金额
            /// </summary>
            public string Sum { get => _sum; set => _sum = value; }

        }
    }
    /// <summary>
    /// RowsData is the shared line shape of Code, Name, Qty, Price and Sum, all strings, with no
    /// check that Sum equals Qty times Price.
    /// </summary>
    public class RowsData
    {
        private string _code;
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get => _code; set => _code = value; }
        /// <summary>
        /// Name is the field that RowsReturnGoods and RowsStock call GoodsName, so code converting
        /// between line types must map it explicitly.
        /// </summary>
        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get => _name; set => _name = value; }
        private string _qty;
        /// <summary>
        /// 数量
        /// </summary>
        public string Qty { get => _qty; set => _qty = value; }

        private string _price;
        /// <summary>
        /// 价格
        /// </summary>
        public string Price { get => _price; set => _price = value; }

        private string _sum;
        /// <summary>
        /// 总价
        /// </summary>
        public string Sum { get => _sum; set => _sum = value; }
    }

    /// <summary>
    /// RowsTimeData inherits all five RowsData fields and adds two string times. Any RowsTimeData
    /// can be placed in a List of RowsData, but rows3 holds only the subtype.
    /// </summary>
    public class RowsTimeData : RowsData
    {
        /// <summary>
        /// StartTime and EndTime are strings, not the long used for CreateTime, so their format is
        /// whatever the writer chose and comparing them needs parsing.
        /// </summary>
        private string _startTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime { get => _startTime; set => _startTime = value; }
        private string _endTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get => _endTime; set => _endTime = value; }
    }

    //调拨查询  
    public class StockAppropriation
    {
        /// <summary>
        /// A transfer bill has no money totals, profit or member ID. OutShop and InShop name the
        /// source and destination shops as plain strings, and nothing prevents them from being
        /// equal.
        /// </summary>
        private string _billCode;
        /// <summary>
        /// 单据号码
        /// </summary>
        public string BillCode { get => _billCode; set => _billCode = value; }
        private long _createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public long CreateTime { get => _createTime; set => _createTime = value; }
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get => _remark; set => _remark = value; }
        private string _outShop;
        /// <summary>
        /// 调出店铺
        /// </summary>
        public string OutShop { get => _outShop; set => _outShop = value; }
        private string _inShop;
        /// <summary>
        /// 调入店铺
        /// </summary>
        public string InShop { get => _inShop; set => _inShop = value; }
        private string _masterName;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MasterName { get => _masterName; set => _masterName = value; }
        private string _shopTitle;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopTitle { get => _shopTitle; set => _shopTitle = value; }
        private string _contact;
        /// <summary>
        /// 门店地址
        /// </summary>
        public string Contact { get => _contact; set => _contact = value; }
        private string _footer;
        /// <summary>
        /// 小票页脚
        /// </summary>
        public string Footer { get => _footer; set => _footer = value; }
        /// <summary>
        /// Like the other line lists, rows stays null until it is assigned.
        /// </summary>
        private List<RowsAppropriation> _rows;
        /// <summary>
        /// 调拨信息
        /// </summary>
        public List<RowsAppropriation> rows { get => _rows; set => _rows = value; }
    }

    /// <summary>
    /// Each transfer line keeps the goods name, count and price as strings, with no line total
    /// field.
    /// </summary>
    public class RowsAppropriation
    {
        private string _goodsName;
        /// <summary>
        /// 商品
        /// </summary>
        public string GoodsName { get => _goodsName; set => _goodsName = value; }
        private string _number;
        /// <summary>
        /// 数量
        /// </summary>
        public string Number { get => _number; set => _number = value; }
        private string _goodsPrice;
        /// <summary>
        /// 价格
        /// </summary>
        public string GoodsPrice { get => _goodsPrice; set => _goodsPrice = value; }
    }

    //入库查询
    public class StockIn
    {
        /// <summary>
        /// StockIn keeps TotalMoney as a string, whereas RechargeCount and ReturnGoods keep it as a
        /// decimal, so totals from different bill types cannot be added without parsing.
        /// </summary>
        private string _billCode;
        /// <summary>
        /// 单据号码
        /// </summary>
        public string BillCode { get => _billCode; set => _billCode = value; }
        private long _createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public long CreateTime { get => _createTime; set => _createTime = value; }
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get => _remark; set => _remark = value; }
        private string _masterName;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MasterName { get => _masterName; set => _masterName = value; }
        /// <summary>
        /// SupplierName is free text; no supplier ID is kept alongside it.
        /// </summary>
        private string _supplierName;
        /// <summary>
        /// 供应商
        /// </summary>
        public string SupplierName { get => _supplierName; set => _supplierName = value; }
        private string _shopTitle;
        /// <summary>
        /// 入库店铺
        /// </summary>
        public string ShopTitle { get => _shopTitle; set => _shopTitle = value; }
        private string _contact;
        /// <summary>
        /// 门店地址
        /// </summary>
        public string Contact { get => _contact; set => _contact = value; }
        private string _footer;
        /// <summary>
        /// 小票页脚
        /// </summary>
        public string Footer { get => _footer; set => _footer = value; }
        /// <summary>
        /// rows is null until assigned, and TotalMoney below is not derived from its lines.
        /// </summary>
        private List<RowsStock> _rows;
        /// <summary>
        /// 入库信息
        /// </summary>
        public List<RowsStock> rows { get => _rows; set => _rows = value; }
        private string _totalMoney;
        /// <summary>
        /// 总计
        /// </summary>
        public string TotalMoney { get => _totalMoney; set => _totalMoney = value; }
    }

    /// <summary>
    /// Money is the line subtotal stored alongside Qty and Price. All three are strings, and
    /// nothing recomputes Money from the other two, so qty 3 at price 4.00 shows 12.00 only if the
    /// writer stored it.
    /// </summary>
    public class RowsStock
    {
        private string _goodsName;
        
        /// <summary>
        /// 商品
        /// </summary>
        public string GoodsName { get => _goodsName; set => _goodsName = value; }
        private string _qty;
        /// <summary>
        /// 数量
        /// </summary>
        public string Qty { get => _qty; set => _qty = value; }
        private string _price;
        /// <summary>
        /// 单价
        /// </summary>
        public string Price { get => _price; set => _price = value; }
        private string _money;
        /// <summary>
        /// 小计
        /// </summary>
        public string Money { get => _money; set => _money = value; }
    }
}
