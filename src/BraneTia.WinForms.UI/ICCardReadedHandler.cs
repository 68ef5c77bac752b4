using System;

namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// 读卡事件的委托
    /// </summary>
    public delegate void ICCardReadedHandler(String cardID);
}
