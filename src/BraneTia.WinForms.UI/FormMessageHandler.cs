namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// 声明一个带字符串参数的委托
    /// </summary>
    /// <param name="str"></param>
    public delegate void FormMessageHandler(string str);
}
