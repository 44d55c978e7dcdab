using Xunit;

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
            // The name is given in upper case yet logs in as "admin", so the name is matched
            // without regard to case.
            var result = ApiFixture.Result(api.Get("User/UserLogin?userName=ADMIN&password=admin123"));
            Assert.Equal("0", (string)result["Code"]);
            Assert.Equal("admin", (string)result["Data"]["UserId"]);
            Assert.Null(result["Data"]["Password"]);
        }

        [Theory]
        [InlineData("userName=admin&password=wrong", "用户名或密码错误！")]
        [InlineData("userName=&password=admin123", "用户名不能为空！")]
        [InlineData("userName=admin&password=", "密码不能为空！")]
        public void UserLogin_Refused(string query, string message)
        {
            var result = ApiFixture.Result(api.Get("User/UserLogin?" + query));
            Assert.Equal("-1", (string)result["Code"]);
            Assert.Equal(message, (string)result["Message"]);
        }
    }
}
