using System.Text.RegularExpressions;

namespace BraneTia.Common
{
    public static class StringExtensions
    {
        /// <summary>
        /// 是否手机号码（来电号码可带一个前导 0）
        /// </summary>
        public static bool IsPhone(this string value)
        {
            return value != null && Regex.IsMatch(value, @"^0?1[3-9]\d{9}$");
        }
    }
}
