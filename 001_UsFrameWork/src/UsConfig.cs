using System;
using System.Configuration;

namespace Us.FrameWork
{
    /// <summary>
    /// 配置读取：Web.config appSettings
    /// </summary>
    public class UsConfig
    {
        /// <summary>
        /// 读取 appSettings 的值，没有该键时返回空字符串
        /// </summary>
        public static string UsAppSettingsGet(string sKey)
        {
            return ConfigurationManager.AppSettings[sKey] ?? "";
        }
    }
}
