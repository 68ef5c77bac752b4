namespace BraneTia.WinForms.UI.Enums
{
    /// <summary>
    /// 小票打印类型，取值即 EPrintType
    /// </summary>
    public enum OrderType
    {
        /// <summary>
        /// Each value is the EPrintType value, so casting between the two enums keeps the meaning.
        /// Members with an R prefix map to the Again variants.
        /// </summary>
        RechargeMoney = (int)EPrintType.RechargeMoney,
        RechargeCount = (int)EPrintType.RechargeCount,
        QucikConsume = (int)EPrintType.QuickConsume,
        GoodConsume = (int)EPrintType.GoodsConsume,
        RGoodConsume = (int)EPrintType.GoodsConsumeAgain,
        RQucikConsume = (int)EPrintType.QuickConsumeAgain,
        ReturnGoods = (int)EPrintType.ReturnGoods,
        GiftExchange = (int)EPrintType.GiftExchange,
        StockIn = (int)EPrintType.StockIn,
        StockReturnGoods = (int)EPrintType.StockReturnGoods,
        StockAppropriation = (int)EPrintType.StockAppropriation,
        StockInventory = (int)EPrintType.StockInventory,
        RRechargeMoney = (int)EPrintType.RechargeMoneyAgain,
        RRechargeCount = (int)EPrintType.RechargeCountAgain,
        PointChange = (int)EPrintType.PointChange
    }
}
