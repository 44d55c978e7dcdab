using System;
using System.Configuration;
using System.Reflection;
using System.Web;
using TMS.Stubs.Services;

namespace TMS.Tests
{
    /// <summary>The stand-ins of the outside services (stubs/TMS.Stubs.Services) at the addresses of App.config, started once.</summary>
    public static class OutsideServices
    {
        private static readonly Lazy<StubHost> host = new Lazy<StubHost>(() => StubHost.Start(ConfigurationManager.AppSettings));

        public static void Start()
        {
            var started = host.Value;
        }

        /// <summary>
        /// Under Mono the first use of System.Web (HttpUtility, HttpContext) puts its web configuration system in
        /// place of ConfigurationManager's, and in xunit's AppDomain that one finds no appSettings. So System.Web
        /// is started here once and the test assembly's configuration put back.
        /// </summary>
        public static void KeepAppSettings()
        {
            var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var settings = ConfigurationManager.AppSettings; // loads the test assembly's configuration
            var system = field == null ? null : field.GetValue(null);
            HttpUtility.HtmlAttributeEncode("");
            if (system != null)
                field.SetValue(null, system);
        }
    }
}
