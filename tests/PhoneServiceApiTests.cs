/*
 * Exercises TMSPhoneService, the phone app's service, through the shared ApiFixture. The tests
 * cover logging in by user name or by phone number, reading a company and its vehicles, saving and
 * reading user settings, and posting messages and replies. Some rows are added through other
 * endpoints or straight through the Entities context before the phone endpoints read them. Answers
 * carry code, data, datas or message fields, which the assertions read directly.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using TMS.Core.DataService;
using Xunit;

namespace TMS.Tests
{
    /// <summary>The phone app's service (TMSPhoneService) through the real controller.</summary>
    [Collection("server")]
    public class PhoneServiceApiTests
    {
        private readonly ApiFixture api;

        public PhoneServiceApiTests(ApiFixture api)
        {
            this.api = api;
        }

        [Fact]
        public void PhoneApp_LogsInAndReadsTheCompanyAndItsVehicles()
        {
            // This logs in with the seeded administrator account. The Owner in the login data then
            // serves as the companyId for the later calls.
            var login = JObject.Parse(api.Post("TMSPhoneService/UserLogin", new { UserName = "admin", password = "admin123" }));
            Assert.Equal("0", (string)login["code"]);
            string companyId = (string)login["data"]["Owner"];
            api.Post("VehicleInfo/CreateVehicleInfo0", new object[] { new { VehicleNumber = "陕T5P01", Name = "李师傅", Status = 1, Owner = companyId }, new { Status = 1, Owner = companyId } });
            // vehicleNum holds only part of the plate and still finds the vehicle. The Name given
            // on create comes back as CheZhuName.
            var vehicles = JObject.Parse(api.Get("TMSPhoneService/GetVehicleInfo?companyId=" + companyId + "&vehicleNum=T5P&phone=&fullName=&others="));
            Assert.Equal("李师傅", (string)vehicles["datas"].Single()["CheZhuName"]);
            var company = JObject.Parse(api.Get("TMSPhoneService/GetCompanyInfo?companyId=" + companyId));
            Assert.Equal("示例运输公司", (string)company["data"]["CompanyName"]);
        }

        [Fact]
        public void PhoneApp_LogsInWithALandlineNumber()
        {
            using (var db = new Entities())
            {
                // The user is written directly with a phone number containing a hyphen. Logging in
                // with that number as UserName must resolve to this user's UserId.
                db.Sys_User.Add(new Sys_User { UserId = "t5tel", UserName = "t5tel", Password = "tel123", Phone = "029-88886666", Status = 1, Owner = "10000" });
                db.SaveChanges();
            }
            var login = JObject.Parse(api.Post("TMSPhoneService/UserLogin", new { UserName = "029-88886666", password = "tel123" }));
            Assert.Equal("0", (string)login["code"]);
            Assert.Equal("t5tel", (string)login["data"]["UserId"]);
        }

        [Fact]
        public void PhoneApp_FindsAVehicleByItsOwnersName()
        {
            api.Post("VehicleInfo/CreateVehicleInfo0", new object[] { new { VehicleNumber = "陕T5N01", Name = "周师傅", Status = 1, Owner = "10000" }, new { Status = 1, Owner = "10000" } });
            // The owner's name goes in the others parameter, escaped because it is non-ASCII, and
            // finds the vehicle by it.
            var vehicles = JObject.Parse(api.Get("TMSPhoneService/GetVehicleInfo?companyId=10000&vehicleNum=&phone=&fullName=&others=" + Uri.EscapeDataString("周师傅")));
            Assert.Equal("陕T5N01", (string)vehicles["datas"].Single()["VehicleNumber"]);
        }

        [Fact]
        public void PhoneApp_SavesAndReadsAUserSetting()
        {
            api.Post("TMSPhoneService/SaveUserSetting", new { userId = "t5phone", key = "HomeMenu", value = "01" });
            // The second save uses the same userId and key. The read returns its value, so a later
            // save replaces the earlier one.
            api.Post("TMSPhoneService/SaveUserSetting", new { userId = "t5phone", key = "HomeMenu", value = "01|02" });
            var setting = JObject.Parse(api.Get("TMSPhoneService/GetUserSetting?userId=t5phone&key=HomeMenu"));
            Assert.Equal("01|02", (string)setting["data"]["Value"]);
        }

        [Fact]
        public void PhoneApp_PostsAMessageAndRepliesAndListsThem()
        {
            Assert.Equal("消息发布成功！", (string)JObject.Parse(api.Post("TMSPhoneService/CreateMessage", new { MessageContent = "T5明天封路吗", Owner = "admin" }))["message"]);
            // A page size of 100 is used so that the new message appears on the first page, where
            // it is picked out by its content.
            var message = JObject.Parse(api.Get("TMSPhoneService/GetUserMessageList?pageNum=1&pageSize=100"))["data"]["PageData"].Single(m => (string)m["MessageContent"] == "T5明天封路吗");
            long id = (long)message["id"];
            api.Post("TMSPhoneService/CreateMessageReplyByMsgID", new { MessageId = id, ReplyContent = "封到周五", Owner = "admin" });
            api.Post("TMSPhoneService/CreateMessageReplyByUserID", new { MessageId = id, ReplyId = 1, Receiver = "admin", ReplyContent = "谢谢", Owner = "admin" });
            var replies = JObject.Parse(api.Get("TMSPhoneService/GetMessageReplyListByID?id=" + id + "&pageNum=1&pageSize=10"))["data"]["PageData"];
            // The replies are sorted ordinally so that the check does not depend on the order
            // returned. ReplayType is 1 for the reply by message id and 2 for the reply by user
            // id.
            Assert.Equal(new[] { "1 封到周五", "2 谢谢" }, replies.Select(r => r["ReplayType"] + " " + r["ReplyContent"]).OrderBy(c => c, System.StringComparer.Ordinal));
            // MessageCount on the listed message counts both replies.
            Assert.Equal(2, (int)JObject.Parse(api.Get("TMSPhoneService/GetUserMessageList?pageNum=1&pageSize=100"))["data"]["PageData"].Single(m => (long)m["id"] == id)["MessageCount"]);
        }

        [Theory]
        [InlineData("CreateMessage", "{\"MessageContent\":\"\",\"Owner\":\"admin\"}", "消息内容不能为空！")]
        [InlineData("CreateMessage", "{\"MessageContent\":\"x\",\"Owner\":\"nobody\"}", "用户不存在！")]
        [InlineData("CreateMessageReplyByMsgID", "{\"MessageId\":999999,\"ReplyContent\":\"x\",\"Owner\":\"admin\"}", "消息不存在！")]
        [InlineData("CreateMessageReplyByUserID", "{\"MessageId\":1,\"ReplyContent\":\"x\",\"Owner\":\"admin\"}", "回复对象不能为空！")]
        public void PhoneApp_MessageMistakesAreRefused(string action, string body, string message)
        {
            // Attribute arguments must be constants, so each body is kept as a JSON string and
            // parsed here before it is posted.
            Assert.Equal(message, (string)JObject.Parse(api.Post("TMSPhoneService/" + action, JObject.Parse(body)))["message"]);
        }
    }
}
