/*
 * Sends HTTP GET or POST requests to a URL and returns the response body as a string, or null when
 * the request fails. The four Request*Method wrappers fix the verb and content type, and all of
 * them go through Request. Request builds a fresh HttpClient for each call and adds the local IP
 * in an ipAdress header. Once sessionID has been set, it also adds a Token header. sessionID is
 * static, so setting it affects every later request made in the process.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using NetCoreUtility = TMS.Core.Utility;
using TMS.Core;


namespace TMS.Server.Common
{
    public static class AsyncWebApiMethod
    {
        /// <summary>
        /// 会话id，用于解决远程调用session会丢失问题
        /// </summary>
        private static string _sessionID;
        /// <summary>
        /// Assign this after obtaining a session so later calls carry it. A null or empty value
        /// means no Token header is sent.
        /// </summary>
        public static string sessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }

        /// <summary>
        /// Declared as an extension on the URL string, so it can be called as
        /// url.RequestJsonGetMethod().
        /// </summary>
        public static Task<string> RequestJsonGetMethod(this string sUrl)
        {
            return Request(sUrl, "GET", "", "JSON");
        }
        /// <summary>
        /// The sMethod argument is not read, and the verb is fixed to GET.
        /// </summary>
        public static Task<string> RequestXmlGetMethod(string sUrl, string sMethod)
        {
            return Request(sUrl, "GET", "", "XML");
        }
        public static Task<string> RequestJsonPostMethod(string sUrl, string sEntity)
        {
            return Request(sUrl, "POST", sEntity, "JSON");
        }
        public static Task<string> RequestXmlPostMethod(string sUrl, string sMethod, string sEntity)
        {
            return Request(sUrl, "POST", sEntity, "XML");
        }

        /// <summary>
        /// sMethod is matched case-insensitively, and anything other than POST or GET returns null
        /// without sending. sContentType only matters for POST, where "XML" in any case selects
        /// application/xml and every other value selects application/json.
        /// </summary>
        public static async Task<string> Request(string sUrl, string sMethod, string sEntity, string sContentType)
        {
            try
            {
                using (HttpClient hc = new HttpClient())
                {
                    string ipAddress = CommonHelp.GetIPAddress();
                    System.Net.WebHeaderCollection HeaderCollection = new WebHeaderCollection();
                    Uri uri = new Uri(sUrl);

                    hc.DefaultRequestHeaders.Add("ipAdress", ipAddress);

                    // Only a non-empty session id is sent, so requests made before login go out
                    // without a Token header.
                    if (!string.IsNullOrEmpty(sessionID))
                    {
                        hc.DefaultRequestHeaders.Add("Token", sessionID);
                    }

                    byte[] postData = Encoding.UTF8.GetBytes(sEntity);

                    switch (sMethod.ToUpper())
                    {
                        case "POST":
                            // StringContent encodes the body as UTF-8, and the media type follows
                            // sContentType.
                            HttpContent content = new StringContent(sEntity, Encoding.UTF8, sContentType.ToUpper() == "XML" ? "application/xml" : "application/json");
                            // The body is read and returned whatever the status code is, so an
                            // error response from the server comes back as an ordinary result.
                            HttpResponseMessage response = await hc.PostAsync(uri, content);
                            string Result = await response.Content.ReadAsStringAsync();
                            return Result;
                        case "GET":
                            // GetStringAsync throws on a non-success status, and the general catch
                            // below turns that into null.
                            string sServiceResult = await hc.GetStringAsync(uri);
                            return sServiceResult;
                        default:
                            return null;
                    }
                }
            }
            catch (WebException wex)
            {
                HttpWebResponse wr = wex.Response as HttpWebResponse;
                HttpStatusCode rex = wr.StatusCode;
                string strAuth = wr.Headers.Get("WWW-Authenticate");
                return null;

            }
            catch (Exception)
            {
                // 请求失败时没有服务端的应答
                return null;
            }
        }


        /// <summary>
        /// Content types other than JSON or XML fall back to the JSON header set.
        /// </summary>
        private static WebHeaderCollection CreateHeader(string sContentType)
        {
            switch (sContentType.ToUpper())
            {
                case "JSON":
                    return CreateJsonHeader();
                case "XML":
                    return CreateXmlHeader();
            }
            return CreateJsonHeader();
        }

        private static WebHeaderCollection CreateJsonHeader()
        {
            string ipAddress = CommonHelp.GetIPAddress();
            System.Net.WebHeaderCollection HeaderCollection = new WebHeaderCollection();
            HeaderCollection.Add("Content-Type", "application/json; charset=utf-8");
            HeaderCollection.Add("Accept", "application/json");
            // This overload takes a single "Name: value" string and splits it at the colon.
            HeaderCollection.Add("Accept-Encoding: gzip, deflate");
            HeaderCollection.Add("ipAdress", ipAddress);
            return HeaderCollection;
        }

        private static WebHeaderCollection CreateXmlHeader()
        {
            string ipAddress = CommonHelp.GetIPAddress();
            WebHeaderCollection HeaderCollection = new WebHeaderCollection();
            HeaderCollection.Add("Content-Type", "application/xml; charset=utf-8");
            HeaderCollection.Add("Accept", "application/xml");
            HeaderCollection.Add("Accept-Encoding: gzip, deflate");
            HeaderCollection.Add("ipAdress", ipAddress);
            return HeaderCollection;
        }

        /// <summary>
        /// The Digest credential is keyed to the URL built from sUrl, so it applies only to
        /// requests under that prefix.
        /// </summary>
        private static CredentialCache CreateAuthenticateValue(string sUrl)
        {
            //创建一个cache来保存验证信息
            CredentialCache authCache = new CredentialCache();
            authCache.Add(new Uri(sUrl), "Digest", new NetworkCredential("YOUR_USERNAME", "YOUR_PASSWORD"));
            return authCache;
        }
    }
}
