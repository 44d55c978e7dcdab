/*
 * Supplies static settings: BaseUrl reads the server.url app setting on every access and is null
 * if the key is absent, and Debug is true only when Environmental.Name equals one fixed literal.
 */
using System;
using System.Configuration;

namespace TMS.Client.Utils
{
    public class Constant
    {
        public static string BaseUrl
        {
            get
            {
                return ConfigurationManager.AppSettings.Get("server.url");
            }
        }
        public static bool Debug
        {
            get
            {
                if (Environmental.Name.Equals("示例用户"))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
