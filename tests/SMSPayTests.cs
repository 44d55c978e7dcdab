/*
 * Drives SMSPayController's recharge pages in-process against the database. Each call builds a
 * fresh controller whose request reads one name/value collection and whose response writes into a
 * buffer. A session made per test instance is attached to HttpContext.Current on every call, so a
 * captcha code stored by GetValidateImg can be answered by a later Validate or Pay. Pay creates an
 * unpaid order, and its number is scraped from the returned form. Notify then posts a gateway
 * notice for that order, signed the way the controller checks it, and the tests read Sys_SMSPay
 * and Sys_SMSCount to see whether the order was credited.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using Newtonsoft.Json.Linq;
using TMS.Core.DataService;
using TMS.Server.Controllers;
using Xunit;

namespace TMS.Tests
{
    /// <summary>The MVC recharge pages: SMSPayController on a request of the given values, in one session per test.</summary>
    [Collection("server")]
    public class SMSPayTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test starts with an empty
        /// session. Within one test it is shared by all the controllers that test creates.
        /// </summary>
        private readonly IHttpSessionState session = new HttpSessionStateContainer("test", new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);

        public SMSPayTests(ApiFixture api)
        {
        }

        /// <summary>
        /// Form, QueryString and the indexer all return the same collection, so the controller
        /// finds a value whichever way it reads it.
        /// </summary>
        private class Request : HttpRequestBase
        {
            private readonly NameValueCollection values;
            public Request(NameValueCollection values) { this.values = values; }
            public override NameValueCollection Form { get { return values; } }
            public override NameValueCollection QueryString { get { return values; } }
            public override string this[string key] { get { return values[key]; } }
        }

        /// <summary>
        /// Collects everything passed to Write(string); Notify reads this back as the answer sent
        /// to the gateway.
        /// </summary>
        private class WrittenResponse : HttpResponseBase
        {
            public readonly StringBuilder Text = new StringBuilder();
            public override void Write(string s) { Text.Append(s); }
        }

        /// <summary>
        /// Only Request and Response are served here. The session is not, so Controller attaches it
        /// to HttpContext.Current instead.
        /// </summary>
        private class Context : HttpContextBase
        {
            private readonly HttpRequestBase request;
            public readonly WrittenResponse Written = new WrittenResponse();
            public Context(NameValueCollection values) { request = new Request(values); }
            public override HttpRequestBase Request { get { return request; } }
            public override HttpResponseBase Response { get { return Written; } }
        }

        /// <summary>
        /// Takes alternating names and values, so ("companyId", "10000") gives one entry; an odd
        /// count throws on the missing value. HttpContext.Current is static and replaced on each
        /// call. Tests in one xUnit collection run one at a time, so these calls do not interleave.
        /// </summary>
        private SMSPayController Controller(params string[] nameValues)
        {
            var current = new HttpContext(new HttpRequest("", "http://localhost/SMSPay", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(current, session);
            HttpContext.Current = current;
            var values = new NameValueCollection();
            for (int i = 0; i < nameValues.Length; i += 2)
                values.Add(nameValues[i], nameValues[i + 1]);
            var controller = new SMSPayController();
            controller.ControllerContext = new ControllerContext(new Context(values), new RouteData(), controller);
            return controller;
        }

        /// <summary>GetValidateImg's image; the code it put in the session.</summary>
        private string Captcha()
        {
            // Checks by the first two bytes (the JPEG start marker FF D8) that the image is a
            // JPEG, then reads the code the action left in the session.
            var image = (FileContentResult)Controller().GetValidateImg();
            Assert.Equal("image/jpeg", image.ContentType);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, image.FileContents.Take(2));
            return (string)session["ValidateCode"];
        }

        private string Pay(string company, string count, string code)
        {
            // Money is count divided by 10: a count of 300 gives 30 and a count of 100 gives 10.
            // The result is the HTML form held in the ContentResult.
            return ((ContentResult)Controller("companyId", company, "count", count, "remark", "在线充值", "code", code, "money", (int.Parse(count) / 10M).ToString()).Pay()).Content;
        }

        /// <summary>A gateway notice of a paid order, signed as the gateway signs (sorted name=value, the key, MD5 of the GBK bytes).</summary>
        /// <returns>what the notify action wrote back to the gateway</returns>
        private string Notify(string orderNo, string fee)
        {
            // Six name/value pairs. notify_id is built from the order number, so it differs for
            // each order.
            var values = new[] { "notify_id", "n" + orderNo, "out_trade_no", orderNo, "total_fee", fee, "trade_status", "TRADE_SUCCESS", "subject", "短信充值", "buyer_id", "2088000000000001" };
            // Writes each pair as name=value, sorts the strings ordinally, joins them with & and
            // appends the key. sign and sign_type are added afterwards, so they are not part of
            // the signed text.
            string signed = string.Join("&", Enumerable.Range(0, values.Length / 2).Select(i => values[2 * i] + "=" + values[2 * i + 1]).OrderBy(s => s, StringComparer.Ordinal)) + "YOUR_ALIPAY_KEY";
            // MD5 over the GBK bytes of the signed text, written as 32 lowercase hex digits.
            string sign = string.Concat(MD5.Create().ComputeHash(Encoding.GetEncoding("GBK").GetBytes(signed)).Select(b => b.ToString("x2")));
            var controller = Controller(values.Concat(new[] { "sign", sign, "sign_type", "MD5" }).ToArray());
            // The action's return value is ignored; its answer is what it wrote to the response.
            controller.Notify();
            return ((Context)controller.ControllerContext.HttpContext).Written.Text.ToString();
        }

        [Fact]
        public void Index_ShowsTheCompanyAndThePrice()
        {
            // Company 10000 and its name must already be in the database. The price is per
            // message, so 300 messages cost 300 x 0.10 = 30, as the Pay test expects.
            var view = (ViewResult)Controller("companyId", "10000").Index();
            Assert.Equal("示例运输公司", view.ViewData["companyName"]);
            Assert.Equal(0.10M, view.ViewData["price"]);
        }

        [Theory]
        [InlineData("", "0")]
        [InlineData("X", "-1")]
        public void Validate_ChecksTheCodeOfTheImage(string suffix, string answer)
        {
            // The lowercased code must still pass, so the check ignores case; an extra X makes the
            // code wrong.
            string code = Captcha().ToLower() + suffix;
            Assert.Equal(answer, (string)JObject.Parse(((ContentResult)Controller("code", code).Validate()).Content)["code"]);
        }

        [Fact]
        public void Pay_WithValidInput_ReturnsTheSignedFormOfAnUnpaidOrder()
        {
            string company = Guid.NewGuid().ToString("N");
            string html = Pay(company, "300", Captcha());

            // The form carries a 32-hex-digit sign and the order number, which is pulled out to
            // find the stored order.
            Assert.Matches("name='sign' value='[0-9a-f]{32}'", html);
            string orderNo = Regex.Match(html, "name='out_trade_no' value='(\\w+)'").Groups[1].Value;
            // The order exists before any payment: its owner is the company, its price is 30 for
            // 300 messages, and IsPay is 0.
            using (var db = new Entities())
            {
                var order = db.Sys_SMSPay.Single(o => o.OrderNo == orderNo);
                Assert.Equal(company, order.Owner);
                Assert.Equal(30M, order.TotalPrice);
                Assert.Equal(0, order.IsPay);
            }
            // A wrong captcha returns the error text instead of a form.
            Assert.Contains("填写信息有误", Pay(company, "300", "WRONG"));
        }

        [Fact]
        public void Notify_WithoutTheGatewaysVerification_ChangesNoBalance()
        {
            // A random company id keeps this test's balance rows apart from those of other tests.
            string company = Guid.NewGuid().ToString("N");
            string orderNo = Regex.Match(Pay(company, "100", Captcha()), "name='out_trade_no' value='(\\w+)'").Groups[1].Value;
            // No listener answers the verification in this test, so the notice must leave the
            // order unpaid and create no balance row.
            Notify(orderNo, "10.00");

            using (var db = new Entities())
            {
                Assert.Equal(0, db.Sys_SMSPay.Single(o => o.OrderNo == orderNo).IsPay);
                Assert.False(db.Sys_SMSCount.Any(o => o.Owner == company));
            }
        }

        [Fact]
        public void Notify_VerifiedByTheTestsOwnGateway_CreditsTheOrderOnce()
        {
            string company = Guid.NewGuid().ToString("N");
            string orderNo = Regex.Match(Pay(company, "100", Captcha()), "name='out_trade_no' value='(\\w+)'").Groups[1].Value;
            // While listening, answers every request with the body true, which the controller's
            // verification call accepts.
            using (var gateway = new HttpListener())
            {
                // this test alone answers the verification at alipayNotifyVerifyUrl (App.config)
                gateway.Prefixes.Add("http://127.0.0.1:18618/");
                gateway.Start();
                Task.Run(() =>
                {
                    while (gateway.IsListening)
                    {
                        var context = gateway.GetContext();
                        byte[] body = Encoding.ASCII.GetBytes("true");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                // The first notice is credited and answered with success. The second, identical
                // notice must not credit the order again.
                Assert.Equal("success", Notify(orderNo, "10.00"));
                Notify(orderNo, "10.00");
            }

            using (var db = new Entities())
            {
                // One order of 100 messages credited once gives IsPay 1 and a count of 100, not
                // 200.
                Assert.Equal(1, db.Sys_SMSPay.Single(o => o.OrderNo == orderNo).IsPay);
                Assert.Equal(100, db.Sys_SMSCount.Single(o => o.Owner == company).Count);
            }
        }
    }
}
