/*
 * Exercises the Company, Dictionary and ReceiptNumber endpoints over HTTP through the shared
 * ApiFixture, reading each answer back as raw text or parsed JSON. Each test adds rows through one
 * endpoint, then checks the lookup, filter, count or delete endpoints against them. The receipt
 * test also writes a row straight into the database.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using TMS.Core.DataService;
using Xunit;

namespace TMS.Tests
{
    /// <summary>Company, Dictionary and ReceiptNumber through the real controllers.</summary>
    [Collection("server")]
    public class CompanyApiTests
    {
        private readonly ApiFixture api;

        /// <summary>
        /// xUnit builds a new instance of this class for each test and passes in the fixture of the
        /// "server" collection, so the tests of every class in that collection share one
        /// ApiFixture.
        /// </summary>
        public CompanyApiTests(ApiFixture api)
        {
            this.api = api;
        }

        [Fact]
        public void Company_AddedFoundCheckedListedAndDeleted()
        {
            // Before anything is added, the raw body is the JSON literal null rather than an
            // object.
            Assert.Equal("null", api.Get("Company/CompanyCheckRepeat?Owner=51001"));
            var added = ApiFixture.Result(api.Post("Company/AddCompany", new { CompanyId = "51001", CompanyName = "五一物流", Owner = "51000", Status = 1 }));
            string id = (string)added["Data"]["Id"];
            Assert.Equal("五一物流", (string)JObject.Parse(api.Get("Company/FindCompanyById?Id=" + id))["CompanyName"]);
            // The company just added has CompanyId 51001 and Owner 51000, so this check is
            // expected to match the Owner parameter against CompanyId.
            Assert.Equal(id, (string)JObject.Parse(api.Get("Company/CompanyCheckRepeat?Owner=51001"))["Id"]);
            Assert.Equal(1, (int)ApiFixture.Result(api.Get("Company/CheckCompanyId?companyId=51001"))["Data"]["Count"]);
            Assert.Single(JArray.Parse(api.Post("Company/FindCompany", new { Owner = "51000" })));
            // Deleting answers with the removed Id as a JSON string. Deleting the same Id again
            // (the last assertion) answers with an empty string.
            Assert.Equal(id, (string)JToken.Parse(api.Get("Company/DeleteById?Id=" + id)));
            Assert.Empty(JArray.Parse(api.Post("Company/FindCompany", new { Owner = "51000" })));
            Assert.Equal("", (string)JToken.Parse(api.Get("Company/DeleteById?Id=" + id)));
        }

        [Fact]
        public void GetMaxCompanyId_IsTheOwnersLargestIdPlusOne()
        {
            // The ids are added out of order so that the answer shows a maximum, not the last
            // insert. For owner 52000 the largest is 52010, giving 52011. The 53000 row belongs to
            // owner 53999 and must be ignored.
            api.Post("Company/AddCompany", new { CompanyId = "52010", Owner = "52000", Status = 1 });
            api.Post("Company/AddCompany", new { CompanyId = "52003", Owner = "52000", Status = 1 });
            api.Post("Company/AddCompany", new { CompanyId = "53000", Owner = "53999", Status = 1 });
            Assert.Equal("52011", (string)JToken.Parse(api.Get("Company/GetMaxCompanyId?Owner=52000")));
        }

        [Fact]
        public void Dictionary_AddedAndReadByCodeNameAndType()
        {
            // AddDict is expected to answer "010" when the row is stored.
            Assert.Equal("010", (string)JToken.Parse(api.Post("Dictionary/AddDict",
                new { DictType = "1", DictCode = "T5Color", DictName = "T5颜色", ItemCode = "01", ItemName = "黄色", Owner = "T5" })));
            var byCode = JArray.Parse(api.Post("Dictionary/GetDictionaryByDictCode", new { DictCode = "T5Color", Owner = "T5" }));
            Assert.Equal("黄色", (string)byCode.Single()["ItemName"]);
            // DictName is sent percent-encoded. It is expected to match this owner's single row.
            Assert.Single(JArray.Parse(api.Get("Dictionary/FindByDictName?DictName=T5%E9%A2%9C&Owner=T5")));
            Assert.Single(JArray.Parse(api.Get("Dictionary/FindByDictType?DictType=1&Owner=T5")));
            // The same DictType under another Owner finds nothing, so every read is scoped by
            // Owner.
            Assert.Empty(JArray.Parse(api.Get("Dictionary/FindByDictType?DictType=1&Owner=T6")));
        }

        [Fact]
        public void Dictionary_WithoutNameIsRefused()
        {
            // An empty DictName is refused with "0", and the next line shows that no row was
            // written.
            Assert.Equal("0", (string)JToken.Parse(api.Post("Dictionary/AddDict", new { DictType = "1", DictCode = "T5Empty", DictName = "", Owner = "T5" })));
            Assert.Empty(JArray.Parse(api.Post("Dictionary/GetDictionaryByDictCode", new { DictCode = "T5Empty", Owner = "T5" })));
        }

        [Fact]
        public void ReceiptNumber_NextDrawFollowsTheRecordedNumber()
        {
            var model = new { Owner = "T5R", BillType = 1 };
            // The body is compared raw, so the number comes back unquoted. With no recorded row
            // for this Owner and BillType, the draw starts at 1.
            Assert.Equal("1", api.Post("ReceiptNumber/GetMaxReceiptNumber", model));
            // The row is written directly through the Entities context, so the next draw reflects
            // a stored Number of 1 and answers 2.
            using (var db = new Entities())
            {
                db.ReceiptNumber.Add(new ReceiptNumber { Owner = "T5R", BillType = 1, Number = 1, Status = 1 });
                db.SaveChanges();
            }
            Assert.Equal("2", api.Post("ReceiptNumber/GetMaxReceiptNumber", model));
            // Another BillType, or another Owner, still answers 1, so the number is kept per Owner
            // and BillType pair.
            Assert.Equal("1", api.Post("ReceiptNumber/GetMaxReceiptNumber", new { Owner = "T5R", BillType = 2 }));
            Assert.Equal("1", api.Post("ReceiptNumber/GetMaxReceiptNumber", new { Owner = "T5S", BillType = 1 }));
        }
    }
}
