/*
 * Checks whether a server can be reached by sending a HEAD request to it, with a 5-second timeout.
 */
using System;
using System.Net;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 网络检查
    /// </summary>
    public class NetWorkUtils
    {
        /// <summary>
        /// 服务器是否可以访问: 有任何 HTTP 应答 (包括错误状态) 即为可访问
        /// </summary>
        public static bool IsConnected(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                // HEAD asks only for the headers, so no response body is downloaded.
                request.Method = "HEAD";
                request.Timeout = 5000;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex)
            {
                // A WebException that carries a response means the server answered, for example
                // with a 404, so it counts as reachable. Timeouts and name-lookup failures have no
                // response and give false.
                return ex.Response != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
