using System;
using System.Web;
using System.Web.Http;
using System.Web.Routing;

namespace TMS.Server
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // |DataDirectory| in the "Entities" connection string: App_Data unless TMS_DATA_DIR says otherwise
            var dataDir = Environment.GetEnvironmentVariable("TMS_DATA_DIR");
            if (!string.IsNullOrEmpty(dataDir))
                AppDomain.CurrentDomain.SetData("DataDirectory", dataDir);

            GlobalConfiguration.Configure(WebApiConfig.Register);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
