/*
 * Sends HTTP GET or POST requests through WebClient and returns the response body as UTF-8 text.
 * The four public wrappers fix the verb and body format, and all of them call Request. Request
 * attaches Digest credentials for the target URL, builds JSON or XML headers, transfers the data,
 * then decodes any gzip or deflate encoding named in the response's Content-Encoding header. The
 * static session value is shared by every caller and goes out as a Token header on JSON requests
 * only, so it must be set before those calls. Failures are not thrown: Request returns "011" and
 * puts the exception message in sMessage.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.IO.Compression;
using TMS.Core;

namespace TMS.Client
{
    public class WebApiMethod
    {
        /// <summary>
        /// Static, so one session value is shared by every request the process makes.
        /// </summary>
        private static string _seeionID;
        public static string seeionID
        {
            get
            {
                return _seeionID;
            }
            set
            {
                _seeionID = value;
            }
        }
        /// <summary>
        /// ?Json
        /// </summary>
        public static string RequestJsonGetMethod(string sUrl, out string sMessage)
        {
            // A GET sends no body, so the entity is passed as an empty string.
            return Request(sUrl, "GET", "", "JSON", out sMessage);
        }

        /// <summary>
        /// ?XML
        /// </summary>
        public static string RequestXmlGetMethod(string sUrl, string sMethod, out string sMessage)
        {
            return Request(sUrl, "GET", "", "XML", out sMessage);
        }

        /// <summary>
        /// POST方式的Http请求(Json获取数据)
        /// </summary>
        public static string RequestJsonPostMethod(string sUrl, string sEntity, out string sMessage)
        {
            return Request(sUrl, "POST", sEntity, "JSON", out sMessage);
        }

        /// <summary>
        /// POST方式的Http请求(Xml获取数据)
        /// </summary>
        public static string RequestXmlPostMethod(string sUrl, string sMethod, string sEntity, out string sMessage)
        {
            return Request(sUrl, "POST", sEntity, "XML", out sMessage);
        }

        /// <summary>
        /// Http请求
        /// </summary>
        public static string Request(string sUrl, string sMethod, string sEntity, string sContentType, out string sMessage)
        {
            try
            {
                // The out parameter must be assigned on every path, and clearing it first leaves
                // it empty after a successful call.
                sMessage = "";
                using (var webClient = new WebClient())
                {
                    webClient.Credentials = CreateAuthenticateValue(sUrl);

                    webClient.Headers = CreateHeader(sContentType);

                    var uri = new Uri(sUrl);

                    // A null sEntity makes GetBytes throw ArgumentNullException, which the general
                    // catch turns into the "011" result.
                    byte[] entityData = Encoding.UTF8.GetBytes(sEntity);

                    byte[] results;

                    // ToUpper lets "get" match. Any verb other than GET, such as "PUT", is sent as
                    // a POST carrying the body. A null verb throws and also ends in "011".
                    switch (sMethod.ToUpper())
                    {
                        case "GET":
                            results = webClient.DownloadData(uri);
                            break;
                        case "POST":
                            results = webClient.UploadData(uri, "POST", entityData);
                            break;
                        default:
                            results = webClient.UploadData(uri, "POST", entityData);
                            break;
                    }
                    // The response headers are read only after the transfer. If the server sent no
                    // Content-Encoding, the value is null and the bytes pass through unchanged.
                    results = DecompressResult(results, webClient.ResponseHeaders["Content-Encoding"]);
                    return Encoding.UTF8.GetString(results);
                }
            }
            catch (WebException ex)
            {
                sMessage = ex.Message;
                //倘若响应为空，再获取异常的相应属性会报错
                var webResponse = ex.Response as HttpWebResponse;
                if (webResponse != null)
                {
                    var statusCode = webResponse.StatusCode;
                    var authenticateResult = webResponse.Headers.Get("WWW-Authenticate");
                }
                // Failed requests return this fixed string, and callers tell success from failure
                // by comparing against it or checking sMessage.
                return "011";
            }
            catch(Exception ex)
            {
                sMessage = ex.Message;
                return "011";
            }
           
        }

        private static byte[] DecompressResult(byte[] data, string contentEncoding)
        {
            // Empty or missing encoding information, or an empty body, needs no decoding.
            if (string.IsNullOrEmpty(contentEncoding) || data.Length == 0)
                return data;
            Stream stream;
            // The match is a case-insensitive substring test, and gzip is checked first, so "gzip,
            // deflate" decodes as gzip. An unknown value such as "br" is returned raw.
            if (contentEncoding.IndexOf("gzip", StringComparison.OrdinalIgnoreCase) >= 0)
                stream = new GZipStream(new MemoryStream(data), CompressionMode.Decompress);
            else if (contentEncoding.IndexOf("deflate", StringComparison.OrdinalIgnoreCase) >= 0)
                stream = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress);
            else
                return data;
            // Disposing the decompression stream also closes the MemoryStream it wraps.
            using (stream)
            using (var output = new MemoryStream())
            {
                stream.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>
        /// 创建请求头
        /// </summary>
        /// <returns>请求头</returns>
        private static WebHeaderCollection CreateHeader(string sContentType)
        {
            // Unrecognised content types fall back to JSON headers, while "xml" in any case
            // selects XML.
            switch (sContentType.ToUpper())
            {
                case "JSON":
                    return CreateJsonHeader();
                case "XML":
                    return CreateXmlHeader();
                default:
                    return CreateJsonHeader();
            }
        }

        /// <summary>
        /// 创建JSON请求头
        /// </summary>
        private static WebHeaderCollection CreateJsonHeader()
        {
            string hostName = CommonHelp.GetIPAddress();

            var webHeaders = new WebHeaderCollection();
            if (!string.IsNullOrEmpty(seeionID))
            {
                // Only the JSON headers carry the session token, and only when one has been set.
                webHeaders.Add("Token", seeionID);
            }
            webHeaders.Add(HttpRequestHeader.ContentType, "application/json; charset=utf-8");
            webHeaders.Add(HttpRequestHeader.Accept, "application/json");
            // This string overload parses a "name: value" line. It advertises compression, which
            // is why Request decodes the body itself.
            webHeaders.Add("Accept-Encoding: gzip, deflate");
            webHeaders.Add("ipAdress", hostName);
            // The username header is added only while a user is logged in.
            if (Program.LoginUser != null)
                webHeaders.Add("username", Program.LoginUser.UserName);
            return webHeaders;
        }

        /// <summary>
        /// 创建XML请求头
        /// </summary>
        private static WebHeaderCollection CreateXmlHeader()
        {
            string hostName = CommonHelp.GetIPAddress();
            var webHeaders = new WebHeaderCollection();
            webHeaders.Add(HttpRequestHeader.ContentType, "application/xml; charset=utf-8");
            webHeaders.Add(HttpRequestHeader.Accept, "application/xml");
            webHeaders.Add("Accept-Encoding: gzip, deflate");
            webHeaders.Add("ipAdress", hostName);
            if (Program.LoginUser != null)
                webHeaders.Add("username", Program.LoginUser.UserName);
            return webHeaders;
        }

        /// <summary>
        /// 创建身份验证
        /// </summary>
        private static CredentialCache CreateAuthenticateValue(string sUrl)
        {
            // The cache keys the credential to the request URL with the Digest scheme, so it is
            // used only when the server issues a Digest challenge for that URL.
            var webCredentialCache = new CredentialCache { 
                { new Uri(sUrl),"Digest", new NetworkCredential("<USERNAME>", "<PASSWORD>") } 
            };

            return webCredentialCache;
        }

    }
}
