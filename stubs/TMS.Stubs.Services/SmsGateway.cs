// Stands in for the SMS gateway that SMSHelper.SendSMS posts to (POST {smsApiUrl}, form fields companyId,
// phone (numbers separated by commas) and content). It takes each message, writes it to its log (the
// console, so run/stubs.out, when scripts/server-start.sh runs it) and reports it sent:
// {"code":"0","message":"发送成功","count":numbers}; a number that is not 11 digits or an empty content
// is refused with code "-1".
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TMS.Stubs.Services
{
    public class SmsGateway
    {
        public void Handle(HttpListenerContext context, string rest)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
            var phones = (form["phone"] ?? "").Split(',');
            var wrong = phones.FirstOrDefault(p => p.Length != 11 || !p.All(char.IsDigit));
            JObject answer;
            if (wrong != null)
                answer = new JObject { { "code", "-1" }, { "message", "手机号码错误：" + wrong } };
            else if (string.IsNullOrEmpty(form["content"]))
                answer = new JObject { { "code", "-1" }, { "message", "短信内容为空" } };
            else
            {
                foreach (var phone in phones)
                    StubHost.Log.WriteLine("{0:yyyy-MM-dd HH:mm:ss} SMS [{1}] -> {2}: {3}", DateTime.Now, form["companyId"], phone, form["content"]);
                answer = new JObject { { "code", "0" }, { "message", "发送成功" }, { "count", phones.Length } };
            }
            StubHost.Answer(context, 200, "application/json", answer.ToString(Formatting.None));
        }
    }
}
