/*
 * Integration tests for the YgtApiData endpoints, sent through ApiFixture with OutsideServices
 * started first. One theory checks that each REST and WebService query returns only matching rows
 * and a status code that reflects whether anything matched. A second test chains calls: it fetches
 * owner and vehicle records, posts them back for storage, then reads them through the licence and
 * company-mapping lookups.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace TMS.Tests
{
    [Collection("server")]
    public class YgtApiDataTests
    {
        private readonly ApiFixture api;

        public YgtApiDataTests(ApiFixture api)
        {
            this.api = api;
            // Called in the constructor, so it runs before every test in this class.
            OutsideServices.Start();
        }

        private JObject Call(string path, string[] body)
        {
            // A null body means a GET with its arguments in the query string; otherwise the array
            // is posted as the request body.
            return JObject.Parse(body == null ? api.Get("YgtApiData/" + path) : api.Post("YgtApiData/" + path, body));
        }

        // REST, then SOAP (…WebService): each platform method, with a match (rows) and without (0)
        [Theory]
        [InlineData("GetYeHu?xukezh=610100000001", null, 1)]
        [InlineData("GetYeHu?xukezh=610100000009", null, 0)]
        [InlineData("GetYeHuGX?xukezh=610100000001&kaishisj=2015-11-01&jiezhisj=2015-12-01", null, 1)]
        [InlineData("GetCheLiangXX?CheLiangDLYSZH=610100100001&YeHuBH=YH610100002", null, 0)]
        [InlineData("GetCheLiangXXByCP?ChePaiHM=陕A12345&ChePaiYS=黄色", null, 1)]
        [InlineData("GetCheLiangXXGX", new[] { "", "610100000001", "2015-11-01", "2015-12-31" }, 2)]
        [InlineData("GetCheLiangXXPL?chepaiList=陕A12345,陕B24680&chepaiys=黄色", null, 2)]
        [InlineData("GetCheLiangTBByBH?bianhao=CL610100001", null, 2)]
        [InlineData("GetCheLiangEBByBH?bianhao=CL610100003", null, 0)]
        [InlineData("GetCheLiangXNJCByBH?bianhao=CL610100001", null, 1)]
        [InlineData("GetYeHuWebService?xukezh=610100000002", null, 1)]
        [InlineData("GetYeHuGXWebService", new[] { "610100000002", "2015-01-01", "2015-11-30" }, 0)]
        [InlineData("GetCheLiangXXWebService?CheLiangDLYSZH=610100100003&YeHuBH=YH610100002", null, 1)]
        [InlineData("GetCheLiangXXByCPWebService?ChePaiHM=陕A67890&ChePaiYS=蓝色", null, 0)]
        [InlineData("GetCheLiangXXGXWebService", new[] { "610100100003", "610100000002", "2015-12-01", "2015-12-31" }, 1)]
        [InlineData("GetCheLiangXXPLWebService", new[] { "陕A12345,陕A67890", "黄色" }, 2)]
        [InlineData("GetCheLiangTBByBHWebService?bianhao=CL610100002", null, 0)]
        [InlineData("GetCheLiangEBByBHWebService?bianhao=CL610100001", null, 1)]
        [InlineData("GetCheLiangXNJCByBHWebService?bianhao=CL0", null, 0)]
        public void PlatformQuery_ReturnsOnlyMatchingRecords(string path, string[] body, int rows)
        {
            var result = Call(path, body);
            // StatusCode is "1" whenever rows were found and "2" when none were.
            Assert.Equal(rows > 0 ? "1" : "2", (string)result["StatusCode"]);
            // With no match, Table may come back as JSON null rather than an empty array, and that
            // is counted as zero rows.
            Assert.Equal(rows, result["Table"].Type == JTokenType.Null ? 0 : ((JArray)result["Table"]).Count);
        }

        [Fact]
        public void PlatformRecords_AreStoredAndReadBackThroughTheCompanyMapping()
        {
            var owners = Call("GetYeHu?xukezh=610100000001", null)["Table"];
            // The update replies with a JSON string; ToString on the parsed string value yields
            // "成功" without quotes.
            Assert.Equal("成功", JToken.Parse(api.Post("YgtApiData/UpdateYeHuInfo", owners)).ToString());
            Assert.Equal("YH610100001", (string)JObject.Parse(api.Get("YgtApiData/GetYeHuInfo?XuKeZheng=610100000001&YeHuName=示例运输公司"))["bianhao"]);

            var cars = Call("GetCheLiangXXPL?chepaiList=陕A67890,陕B24680&chepaiys=黄色", null)["Table"];
            // The vehicles are stored for company 10000 and user admin, which sets the ownership
            // used by the lookups below.
            api.Post("YgtApiData/UpdateCarinfo", new object[] { cars, "10000", "admin" });
            // company 10000 maps to licence 610100000001 (Seed.sql): its vehicle is found, the other licence's is not
            Assert.Equal("610100000001", (string)JArray.Parse(api.Get("YgtApiData/GetSys_CompanyMapping?companyId=10000"))[0]["TPCompanyId"]);
            Assert.Equal("CL610100002", (string)JObject.Parse(api.Get("YgtApiData/GetCheLiangforVehicleNumber?VNum=陕A67890&Owner=10000"))["BIANHAO"]);
            // An unmatched lookup returns the literal body "null", not an empty object.
            Assert.Equal("null", api.Get("YgtApiData/GetCheLiangforVehicleNumber?VNum=陕B24680&Owner=10000"));
        }
    }
}
