/*
 * Exposes appSettings values as nested static properties that read the configuration on each
 * access. A missing key yields null.
 */
using System.Configuration;

namespace EvreTix.Components
{
    /// <summary>
    /// 网站设置, 读自 web.config 的 appSettings
    /// </summary>
    public static class SiteConfig
    {
        public static class SiteInfo
        {
            public static string SiteName { get { return ConfigurationManager.AppSettings["SiteName"]; } }
        }
        public static class SiteOption
        {
            public static string UploadFileExts { get { return ConfigurationManager.AppSettings["UploadFileExts"]; } }
        }
    }
}
