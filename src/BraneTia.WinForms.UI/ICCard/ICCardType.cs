namespace BraneTia.ICCard
{
    /// <summary>
    /// IC读卡器类型，取值即 IC卡设置中保存的序号（-1 为未启用）
    /// </summary>
    public enum ICCardType
    {
        /// <summary>
        /// Aliases share values, so a switch cannot list both names of a pair as case labels.
        /// </summary>
        未启用 = -1,
        感应式IC卡 = 0,
        接触式IC卡_USB = 1,
        接触式IC卡_串口 = 2,
        M1 = 感应式IC卡,
        Card_4442_U = 接触式IC卡_USB
    }

    /// <summary>
    /// 刷卡操作：读取卡号、发卡、初始化
    /// </summary>
    public enum ICCardSwipingType
    {
        /// <summary>
        /// Aliases share values with the Chinese names, so a switch cannot list both names of a
        /// pair as case labels.
        /// </summary>
        读取 = 0,
        发卡 = 1,
        初始化 = 2,
        ICCardLogin = 读取,
        ICCardIssue = 发卡,
        ICCardImpair = 初始化
    }
}
