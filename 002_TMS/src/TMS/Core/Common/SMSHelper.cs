/*
 * Posts companyId, phone and content as form fields to the smsApiUrl setting, and maps a JSON
 * reply whose code is "0" to 成功. Any exception, such as a network error or a reply that is not a
 * JSON object, is logged and returned as 失败.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace TMS.Core.Common
{
    /// <summary>
    /// 短信发送: 把短信提交给短信网关 (地址见 appSettings 的 smsApiUrl)
    /// </summary>
    public class SMSHelper
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="companyId">公司Id</param>
        /// <param name="phone">手机号, 多个以逗号分隔</param>
        /// <param name="content">短信内容</param>
        /// <param name="ret">网关的应答原文 (出错时为错误信息)</param>
        /// <returns>发送结果: 网关应答 code 为 "0" 时 "成功", 否则 "失败"</returns>
        public string SendSMS(string companyId, string phone, string content, out string ret)
        {
            try
            {
                using (var client = new WebClient())
                {
                    var values = new NameValueCollection();
                    values.Add("companyId", companyId);
                    values.Add("phone", phone);
                    values.Add("content", content);
                    ret = Encoding.UTF8.GetString(client.UploadValues(ConfigurationManager.AppSettings["smsApiUrl"], values));
                }
                // A reply that has no code field casts to null, so it reads as 失败.
                return (string)JObject.Parse(ret)["code"] == "0" ? "成功" : "失败";
            }
            catch (Exception ex)
            {
                log.Error("短信网关调用异常", ex);
                // If parsing fails after the upload, this overwrites the gateway's reply, so ret
                // then holds only the error text.
                ret = ex.Message;
                return "失败";
            }
        }
    }
}
