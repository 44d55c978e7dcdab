/*
 * Drives the login and password-change endpoints through the shared in-process server. Answers
 * carry Code "0" on success and "-1" with a message on refusal, and the GET forms of these calls
 * are expected to be refused.
 */
using Xunit;
using Xunit.Sdk;

namespace TMS.Tests
{
    [Collection("server")]
    public class UserApiTests
    {
        private readonly ApiFixture api;

        public UserApiTests(ApiFixture api)
        {
            this.api = api;
        }

        [Fact]
        public void UserLogin_SeededAdministrator_SucceedsWithoutPassword()
        {
            // The name is sent in upper case, while the answer's UserId is lower case.
            var result = ApiFixture.Result(api.Post("User/UserLogin", new { userName = "ADMIN", password = "admin123" }));
            Assert.Equal("0", (string)result["Code"]);
            Assert.Equal("admin", (string)result["Data"]["UserId"]);
            // The answer carries no Password property at all.
            Assert.Null(result["Data"]["Password"]);
            // the password travels in the body: a GET with it in the query is not served
            Assert.ThrowsAny<XunitException>(() => api.Get("User/UserLogin?userName=admin&password=admin123"));
        }

        [Theory]
        [InlineData("admin", "wrong", "用户名或密码错误！")]
        [InlineData("", "admin123", "用户名不能为空！")]
        [InlineData("admin", "", "密码不能为空！")]
        public void UserLogin_Refused(string userName, string password, string message)
        {
            var result = ApiFixture.Result(api.Post("User/UserLogin", new { userName, password }));
            Assert.Equal("-1", (string)result["Code"]);
            Assert.Equal(message, (string)result["Message"]);
        }

        [Fact]
        public void ChangePassword_TakesThePasswordsInTheBody()
        {
            var changed = ApiFixture.Result(api.Post("User/ChangePassword", new { userName = "admin", oldPassword = "admin123", newPassword = "admin456" }));
            Assert.Equal("0", (string)changed["Code"]);
            Assert.Equal("0", (string)ApiFixture.Result(api.Post("User/UserLogin", new { userName = "admin", password = "admin456" }))["Code"]);
            // This puts the seeded password back, since later tests on the same database log in
            // with admin123.
            api.Post("User/ChangePassword", new { userName = "admin", oldPassword = "admin456", newPassword = "admin123" });
            // The fixture's status check throws an XunitException on refusal, so ThrowsAny catches
            // the GET being refused.
            Assert.ThrowsAny<XunitException>(() => api.Get("User/ChangePassword?userName=admin&oldPassword=wrong&newPassword=x"));
        }
    }
}
