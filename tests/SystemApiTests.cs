/*
 * Exercises the user, role, privilege, menu and dictionary endpoints of the API under company
 * 10000, reading each answer as JSON. Each test writes through one endpoint and checks the result
 * through another. New records get ids from Unique, so the filters pick out the rows each test
 * created.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TMS.Tests
{
    [Collection("server")]
    public class SystemApiTests
    {
        private readonly ApiFixture api;

        public SystemApiTests(ApiFixture api)
        {
            this.api = api;
        }

        /// <summary>
        /// Takes the first 8 hex digits of a new GUID, giving short ids that are unlikely to
        /// repeat.
        /// </summary>
        private static string Unique()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void AddUser_ThenGetUserList_WithoutPassword()
        {
            string id = Unique();
            var added = ApiFixture.Result(api.Post("User/AddUser", new { UserId = id, UserName = "u" + id, Password = "p", Roles = "10002", Status = 1, Owner = "10000" }));
            Assert.Equal("0", (string)added["Code"]);

            // Listing by the new user id must give exactly that user. The Password field must be
            // absent from the row, since the indexer yields null only for a missing key.
            var list = (JArray)ApiFixture.Result(api.Post("User/GetUserList", new { Owner = "10000", UserId = id }))["Data"];
            Assert.Equal("u" + id, (string)list.Single()["UserName"]);
            Assert.Null(list.Single()["Password"]);
        }

        [Fact]
        public void AddRole_ThenGetRoleList()
        {
            string id = Unique();
            Assert.Equal("0", (string)ApiFixture.Result(api.Post("Role/AddRole", new { RoleId = id, Name = "调度员", Status = 1, Owner = "10000" }))["Code"]);

            var list = (JArray)ApiFixture.Result(api.Post("Role/GetRoleList", new { Owner = "10000", RoleId = id }))["Data"];
            Assert.Equal("调度员", (string)list.Single()["Name"]);
        }

        [Fact]
        public void GetRoleList_ByAChineseName_ListsOnlyTheRolesHoldingIt()
        {
            api.Post("Role/AddRole", new { RoleId = Unique(), Name = "财务主管", Status = 1, Owner = "10000" });
            // Filtering by the single character 财 matches role names by part, and exactly one role
            // under 10000 may match.
            var list = (JArray)ApiFixture.Result(api.Post("Role/GetRoleList", new { Owner = "10000", Name = "财" }))["Data"];
            Assert.Equal("财务主管", (string)list.Single()["Name"]);
        }

        [Fact]
        public void GetAllMenus_GivesTheSeededMenus()
        {
            var menus = (JArray)ApiFixture.Result(api.Get("Menu/GetAllMenus"))["Data"];
            Assert.Contains(menus, m => (string)m["Code"] == "VehicleManage");
        }

        [Fact]
        public void Privilege_OfARole_GivesItsUsersRolesAndMenus()
        {
            string role = Unique(), user = Unique();
            api.Post("Role/AddRole", new { RoleId = role, Name = "r" + role, Status = 1, Owner = "10000" });
            api.Post("User/AddUser", new { UserId = user, UserName = "u" + user, Roles = role, Status = 1, Owner = "10000" });
            // Created without an Id. The Id in its Data is then used to update the same privilege.
            var added = ApiFixture.Result(api.Post("Privilege/AddOrUpdatePrivilege", new { According = "1", RoleId = role, AccessValue = "01", Status = 1, Owner = "10000" }));
            // 带 Id 再存一次是修改
            api.Post("Privilege/AddOrUpdatePrivilege", new { Id = (long)added["Data"]["Id"], According = "1", RoleId = role, AccessValue = "01|0101", Status = 1, Owner = "10000" });

            var privilege = ApiFixture.Result(api.Get("Privilege/GetPrivilegeByRoleId?companyId=10000&roleId=" + role));
            Assert.Equal("01|0101", (string)privilege["Data"]["AccessValue"]);
            var roles = (JArray)ApiFixture.Result(api.Get("User/GetRolesByUserId?userId=" + user))["Data"];
            Assert.Equal(role, (string)roles.Single()["RoleId"]);
            var menus = (JArray)ApiFixture.Result(api.Get("User/GetMenusByUserId?userId=" + user))["Data"];
            // AccessValue 01|0101 gives the user two menus through the role, 01 and 0101, which
            // are compared after sorting.
            Assert.Equal(new[] { "01", "0101" }, menus.Select(m => (string)m["MenuId"]).OrderBy(m => m));
        }

        /// <summary>
        /// Each case must answer Code -1 with exactly the given message: an unknown user, an empty
        /// user id, an empty company id, and a role with no privilege.
        /// </summary>
        [Theory]
        [InlineData("User/GetRolesByUserId?userId=nobody", "用户信息不存在或者账号已经被禁用！")]
        [InlineData("User/GetMenusByUserId?userId=", "用户Id不能为空！")]
        [InlineData("Privilege/GetPrivilegeByRoleId?companyId=&roleId=10000", "公司编号不能为空！")]
        [InlineData("Privilege/GetPrivilegeByRoleId?companyId=10000&roleId=nobody", "未查询到权限信息！")]
        public void Refused(string pathAndQuery, string message)
        {
            var result = ApiFixture.Result(api.Get(pathAndQuery));
            Assert.Equal("-1", (string)result["Code"]);
            Assert.Equal(message, (string)result["Message"]);
        }

        [Fact]
        public void Dictionary_CreateThenList()
        {
            string code = "T" + Unique();
            // A DictType 0 header and a DictType 1 item share the code, so the full list holds two
            // rows with it.
            api.Post("SystemManage/creatDictionary", new { DictType = "0", DictCode = code, DictName = "燃料", Status = 1, Owner = "10000" });
            var item = JObject.Parse(api.Post("SystemManage/creatDictionary", new { DictType = "1", DictCode = code, DictName = "燃料", ItemCode = "01", ItemName = "柴油", Status = 1, Owner = "10000" }));
            // The item save answers with the stored row, whose Id must be positive.
            Assert.True((long)item["Id"] > 0);

            var all = JArray.Parse(api.Get("SystemManage/getSysDictionaryList?owner=10000"));
            Assert.Equal(2, all.Count(d => (string)d["DictCode"] == code));
            // The item query is sent as a POST, with its filters in the query string and an empty
            // body.
            var items = JArray.Parse(api.Post("SystemManage/GetDictionaryData?DicCode=" + code + "&Owner=10000&DictType=1", new { }));
            Assert.Equal("柴油", (string)items.Single()["ItemName"]);
            // 子项已存在: 新增时不可再用
            Assert.Equal("false", (string)JToken.Parse(api.Get("SystemManage/IsTrueDictCode?DictCode=" + code + "&Owner=10000&ItemCode=01&IsInsertOrEdit=true")));
        }

        [Fact]
        public void GetPSystemMenu_ByNameAndLevel()
        {
            // The menu name is escaped for the query string. Level 1 with that name must give menu
            // 03.
            var menus = JArray.Parse(api.Get("SystemManage/getPSystemMunu?name=" + Uri.EscapeDataString("系统管理") + "&owner=10000&menueLever=1"));
            Assert.Equal("03", (string)menus.Single()["MenuId"]);
        }
    }
}
