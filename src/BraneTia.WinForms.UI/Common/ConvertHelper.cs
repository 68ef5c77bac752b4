/*
 * Formats compact date strings and millisecond counts as readable text, and appends timestamped
 * error lines to one log file per day. All members are static, and each converter returns an empty
 * string instead of throwing when its input has the wrong length or cannot be parsed.
 */
using System;

using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace BraneTia.WinForms.UI.Common
{
    /// <summary>
    /// 数据类型转换助手类
    /// </summary>
    public class ConvertHelper
    {
        /// <summary>
        /// 将14位时间格式化年月日时分秒格式
        /// </summary>
        /// <param name="value">20141110000000</param>
        /// <returns></returns>
        public static string ToDateString(string value)
        {
            if (value.Length == 14)
            {
                // Each index already counts the characters inserted before it. "20141110000000"
                // becomes "2014-11-10 00:00:00". A null value throws here.
                return value.Insert(4, "-").Insert(7, "-").Insert(10, " ").Insert(13, ":").Insert(16, ":");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 将14位时间格式化为本地日期时间格式
        /// </summary>
        /// <param name="value">20141111000000</param>
        /// <returns></returns>
        public static string ToUSDateString(string value)
        {
            if (value.Length == 14)
            {
                string datestr = value.Insert(4, "-").Insert(7, "-").Insert(10, " ").Insert(13, ":").Insert(16, ":");

                DateTime time;
                // The dashed form is parsed with the current culture. If that fails, the dashed
                // string itself is returned.
                if (!DateTime.TryParse(datestr, out time))
                {

                    return datestr;
                }
                // "G" is the current culture's general date with long time.
                return time.ToString("G");

            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// long类型转时分毫秒
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToHmsfDateString(string value)
        {

            decimal vl = 0;

            if (decimal.TryParse(value, out vl))
            {
                if (vl > 0)
                {
                    // The value is in milliseconds and is split by repeated subtraction. For
                    // example, 3725123 gives h=1, m=2, s=5, f=123, which is "1:2:5.123". Parts are
                    // not zero padded, so 5 ms shows as ".5".
                    int h = (int)(vl / 3600000);
                    int m = (int)((vl - h * 3600000) / 60000);
                    int s = (int)((vl - h * 3600000 - m * 60000) / 1000);
                    int f = (int)(vl - h * 3600000 - m * 60000 - s * 1000);

                    return String.Format("{0}:{1}:{2}.{3}", h, m, s, f);

                }
                else
                {
                    // Zero and negative values both give "0". Text that is not a number gives an
                    // empty string.
                    return "0";
                }
            }
            else
            {
                return "";
            }

        }


        /// <summary>
        /// long类型转时分秒
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToHmsDateString(string value)
        {

            decimal vl = 0;

            if (decimal.TryParse(value, out vl))
            {
                if (vl > 0)
                {
                    // Same split as the version with milliseconds, but the leftover milliseconds
                    // are dropped instead of shown, so 3725999 gives "1:2:5".
                    int h = (int)(vl / 3600000);
                    int m = (int)((vl - h * 3600000) / 60000);
                    int s = (int)((vl - h * 3600000 - m * 60000) / 1000);

                    return String.Format("{0}:{1}:{2}", h, m, s);

                }
                else
                {
                    return "0";
                }
            }
            else
            {
                return "";
            }

        }


         #region 生成保存错误日志
        /// <summary>
        /// 生成保存错误日志
        /// </summary>
        /// <param name="errorStr"></param>
        public static void LogError(string errorStr)
        {
            // The path depends on the process's current directory at call time, not on where the
            // executable lives.
            string dir = string.Format("{0}/LogFiles/", Environment.CurrentDirectory);
            ExistDirectory(dir);
            // The date is in the file name, so each day gets its own file and each entry is
            // appended to it.
            string logFile = string.Format("{0}ErrorLog{1}.txt", dir, DateTime.Now.ToString("yyyyMMdd"));
            // A newline is written before each entry, so entries are separated and the file starts
            // with an empty line.
            File.AppendAllText(logFile, Environment.NewLine);
            File.AppendAllText(logFile, string.Format("{0}  {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), errorStr));
        }
        #endregion

        #region 生成目录
        private static void ExistDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        #endregion
    }
}
