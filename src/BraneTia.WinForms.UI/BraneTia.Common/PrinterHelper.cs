using System.Collections.Generic;
using System.Drawing.Printing;

namespace BraneTia.Common
{
    public static class PrinterHelper
    {
        /// <summary>
        /// 已安装的打印机名称
        /// </summary>
        public static List<string> GetPrinterList()
        {
            List<string> list = new List<string>();
            foreach (string name in PrinterSettings.InstalledPrinters)
                list.Add(name);
            return list;
        }

        public static string GetDeaultPrinterName()
        {
            return new PrinterSettings().PrinterName;
        }

        public static bool PrinterInList(string name)
        {
            return GetPrinterList().Contains(name);
        }
    }
}
