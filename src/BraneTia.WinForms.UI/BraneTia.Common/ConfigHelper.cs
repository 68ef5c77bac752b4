using System.Configuration;

namespace BraneTia.Common
{
    public static class ConfigHelper
    {
        /// <summary>
        /// 系统地址：配置文件中的 SystemUrl 加上（加密后的）企业代码
        /// </summary>
        public static string GetSystemUrl(string code)
        {
            return ConfigurationManager.AppSettings["SystemUrl"] + code;
        }
    }
}
