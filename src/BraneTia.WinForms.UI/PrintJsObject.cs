/*
 * Prints a ticket from a JSON string and a print type number, and can show a message box.
 */
using System.Windows.Forms;
using BraneTia.WinForms.UI.Common;
using System.Drawing.Printing;


namespace BraneTia.WinForms.UI
{
    #region 打印类
    public class PrintJsObject
    {
        public void showMessage(string msg)
        {
            MessageBox.Show(msg);
        }
        /// <summary>
        /// JS打印方法
        /// </summary>
        /// <param name="jsonStr">jsonStr字符串</param>
        /// <param name="printType">printType打印类型</param>
        public void print(string jsonStr, int printType)
        {

            // Both arguments are written to the daily error log through ConvertHelper.LogError
            // before printing, so every print request is recorded there whether or not it
            // succeeds.
            ConvertHelper.LogError(printType.ToString());
            ConvertHelper.LogError(jsonStr);

            // TicketPrint parses jsonStr and prints it according to printType. Its exceptions are
            // not caught here.
            TicketPrint tp = new TicketPrint(jsonStr, printType);
            tp.Print();

        }

    }
    #endregion
}
