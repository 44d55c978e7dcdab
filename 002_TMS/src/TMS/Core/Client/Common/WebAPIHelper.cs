/*
 * Sends requests to the web API whose base address comes from the WebApiUrl app setting, and
 * returns every outcome as a JsonResultData. GET passes a prepared query string, and POST sends
 * the argument serialized as JSON. Both trim a trailing slash from the shared static base URL,
 * force a leading slash on the path, and use a client that inflates gzip or deflate replies. Empty
 * replies and any exception come back as Code "-1" with a message instead of being thrown.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using System.Net;
using TMS.Core.Server.WebAPI;
using System.Configuration;

namespace TMS.Core.Client.Common
{
    public static class WebAPIHelper
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

       /// <summary>
       /// Read once when the type is first used. Each request strips one trailing slash from it in
       /// place, so a value ending in two slashes loses one on the first call and the other on the
       /// next.
       /// </summary>
       private static string WebApiUrl = Convert.ToString(ConfigurationManager.AppSettings["WebApiUrl"]);

        private class DecompressingWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                HttpWebRequest httpRequest = request as HttpWebRequest;
                if (httpRequest != null)
                {
                    // Needed because the requests ask for gzip or deflate; without it the
                    // compressed bytes would be decoded as text.
                    httpRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                return request;
            }
        }

        public static JsonResultData RequestWithGet(string url, string data)
        {
            JsonResultData result = new JsonResultData();
            try
            {
                // Process-wide setting, reapplied on every call; it raises the per-host connection
                // limit for service points created afterwards.
                System.Net.ServicePointManager.DefaultConnectionLimit = 500;
                WebClient client = new DecompressingWebClient();
                client.Proxy = null;
                client.Encoding = Encoding.UTF8;
                client.Headers.Add("Content-Type", "application/json");
                client.Headers.Add("Accept-Encoding", "gzip, deflate");
                client.Headers.Add("Cache-Control", "no-cache");
                if (WebApiUrl.EndsWith("/"))
                {
                    WebApiUrl = WebApiUrl.Substring(0, WebApiUrl.Length - 1);
                }
                if (!url.StartsWith("/"))
                {
                    url = "/" + url;
                }
                // data is appended unescaped, so callers must encode values. An empty data still
                // adds "?", e.g. path "/Role/GetAllRole" becomes the base plus
                // "/Role/GetAllRole?".
                string respone = client.DownloadString(WebApiUrl + url + "?" + data);
                if (!string.IsNullOrEmpty(respone))
                {
                    result = JsonConvert.DeserializeObject<JsonResultData>(respone);
                }
                else {
                    result.Code = "-1";
                    result.Message = "请求返回空的信息！";
                }
            }
            catch (Exception ex)
            {
                // WebClient reports non-success HTTP statuses as WebException, so those also land
                // here and reach callers as Code "-1" with the exception text.
                log.Error("RequestWithGet调用异常", ex);
                result.Code = "-1";
                result.Message = "请求异常！消息：" + ex.Message;
            }
            return result;
        }

        public static JsonResultData RequestWithPost(string url, object data)
        {
            JsonResultData result = new JsonResultData();
            try
            {
                System.Net.ServicePointManager.DefaultConnectionLimit = 500;
                WebClient client = new DecompressingWebClient();
                client.Proxy = null;
                client.Encoding = Encoding.UTF8;
                client.Headers.Add("Content-Type", "application/json");
                client.Headers.Add("Accept-Encoding", "gzip, deflate");
                client.Headers.Add("Cache-Control", "no-cache");
                if (WebApiUrl.EndsWith("/"))
                {
                    WebApiUrl = WebApiUrl.Substring(0, WebApiUrl.Length - 1);
                }
                if (!url.StartsWith("/"))
                {
                    url = "/" + url;
                }
                string requestJson = JsonConvert.SerializeObject(data);
                string respone = client.UploadString(WebApiUrl + url, "POST", requestJson);
                if (!string.IsNullOrEmpty(respone))
                {
                    result = JsonConvert.DeserializeObject<JsonResultData>(respone);
                }
                else
                {
                    result.Code = "-1";
                    result.Message = "请求返回空的信息！";
                }
            }
            catch (Exception ex)
            {
                log.Error("RequestWithPost调用异常", ex);
                result.Code = "-1";
                result.Message = "请求异常！消息：" + ex.Message;
            }
            return result;
        }
    }
}
