/*
 * Tests SMS sending and recharging through the API. Each test creates a fresh company directly in
 * the database and gives it a balance through SMSRecharge. It then sends messages and reads back
 * the balance, the send list and the recharge list. Charges are per number per 70-character
 * segment, and a send that exceeds the balance is refused with nothing changed.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using TMS.Core.DataService;
using Xunit;

namespace TMS.Tests
{
    [Collection("server")]
    public class SmsApiTests
    {
        private readonly ApiFixture api;

        public SmsApiTests(ApiFixture api)
        {
            this.api = api;
            // Called in the constructor, so it runs before each test.
            OutsideServices.Start();
        }

        /// <summary>A new company with the given messages recharged by the administrator.</summary>
        private string Company(int messages)
        {
            // The new id serves as the company id, its owner and the recharge owner, so balances
            // do not mix between tests.
            string id = Guid.NewGuid().ToString("N");
            using (var db = new Entities())
            {
                db.Sys_Company.Add(new Sys_Company { CompanyId = id, CompanyName = "短信公司" + id, ShortName = "短信", Status = 1, Owner = id });
                db.SaveChanges();
            }
            var recharge = ApiFixture.Result(api.Post("SMS/SMSRecharge", new { Owner = id, Count = messages, Remark = "充值", CreatedBy = "admin" }));
            Assert.Equal("0", (string)recharge["Code"]);
            return id;
        }

        private int Count(string company)
        {
            return (int)ApiFixture.Result(api.Get("SMS/GetSMSCount?companyId=" + company))["Data"]["count"];
        }

        /// <summary>
        /// 70 characters to one number costs 1. 71 characters need two segments, so two numbers
        /// cost 2 x 2 = 4 and leave 10 - 4 = 6.
        /// </summary>
        [Theory]
        [InlineData(70, 1, 1)]
        [InlineData(71, 2, 4)]
        public void SendSMS_ChargesEachNumberPerSeventyCharacters(int length, int numbers, int charged)
        {
            string company = Company(10);
            string phones = string.Join(",", Enumerable.Range(0, numbers).Select(i => "1380000000" + i));
            var result = ApiFixture.Result(api.Post("SMS/SendSMS", new[] { company, "admin", phones, new string('车', length) }));

            Assert.Equal("短信发送成功！", (string)result["Message"]);
            Assert.Equal(10 - charged, Count(company));
            var sent = (JObject)JArray.Parse(api.Post("SMS/GetSMSSendList", new { Owner = company })).Single();
            Assert.Equal(charged, (int)sent["Count"]);
            Assert.Equal("成功", (string)sent["SendResult"]);
            Assert.EndsWith("退订回N【短信】", (string)sent["Content"]);
        }

        [Fact]
        public void SendSMS_BeyondTheBalance_IsRefusedAndNothingIsSent()
        {
            // 71 characters need 2 messages but only 1 is left, so the send is refused. The only
            // pay-list entry is the administrator's recharge made by Company.
            string company = Company(1);
            var result = ApiFixture.Result(api.Post("SMS/SendSMS", new[] { company, "admin", "13800000000", new string('车', 71) }));

            Assert.Equal("短信数量不足[剩余：1]，无法发送短信！", (string)result["Message"]);
            Assert.Equal(1, Count(company));
            Assert.Empty(JArray.Parse(api.Post("SMS/GetSMSSendList", new { Owner = company })));
            var recharges = (JArray)ApiFixture.Result(api.Post("SMS/GetSMSPayList", new { Owner = company }))["Data"];
            Assert.Equal("后台充值", (string)recharges.Single()["Type"]);
        }
    }
}
