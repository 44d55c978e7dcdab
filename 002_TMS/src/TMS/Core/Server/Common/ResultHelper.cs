/*
 * Builds HTTP responses whose body is JSON sent as UTF-8 with an application/json content type,
 * either serializing an object or passing ready-made JSON text through.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;

namespace TMS.Core.Server.Common
{
    public class ResultHelper
    {

        /// <summary>
        /// 返回统一的Json 消息体
        /// </summary>
        public static HttpResponseMessage GetResponseMessage(object data)
        {
            string json = null;
            // Strings and chars are written unquoted, so 'a' becomes the body a; a string only
            // reaches this branch when passed as object, since a string-typed argument binds to
            // the other overload.
            if (data is string || data is char)
            {
                json = Convert.ToString(data);
            }
            else
            {
                //实例化JavaScriptSerializer类的新实例    
                JavaScriptSerializer Serializer = new JavaScriptSerializer();
                //将指定的对象序列化成JSON格式的请求字符串    
                json = Serializer.Serialize(data);
            }
            HttpResponseMessage message = new HttpResponseMessage { Content = new StringContent(json, Encoding.GetEncoding("UTF-8"), "application/json") };
            return message;
        }
        /// <summary>
        /// 返回统一的Json 消息体
        /// </summary>
        public static HttpResponseMessage GetResponseMessage(string josnStr)
        {
            // No status code is set, so the HttpResponseMessage default of 200 OK applies.
            HttpResponseMessage message = new HttpResponseMessage { Content = new StringContent(josnStr, Encoding.GetEncoding("UTF-8"), "application/json") };
            return message;
        }
    }
}
