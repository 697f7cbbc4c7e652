using System.Configuration;

namespace Belrolio.Common
{
    /// <summary>
    /// web.config 的 appSettings
    /// </summary>
    public class ConfigHelper
    {
        /// <summary>
        /// 整数设置, 没有或不是整数时为 0
        /// </summary>
        public static int GetConfigInt(string key)
        {
            int result = 0;
            int.TryParse(ConfigurationManager.AppSettings[key], out result);
            return result;
        }
    }
}
