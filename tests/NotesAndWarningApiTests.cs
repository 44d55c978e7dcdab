/*
 * Exercises the UserNotes and WarningMsg endpoints through the shared ApiFixture. Notes are added,
 * filtered, updated and deleted per owner. For warnings, AddVehicle posts a vehicle's base info
 * and then its operation records, with a chosen licence end date. The tests then check which
 * vehicles the warning queries list for a company, depending on the days left and the company's
 * WarningDays.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using TMS.Core.DataService;
using Xunit;

namespace TMS.Tests
{
    /// <summary>UserNotes and WarningMsg through the real controllers.</summary>
    [Collection("server")]
    public class NotesAndWarningApiTests
    {
        private readonly ApiFixture api;

        public NotesAndWarningApiTests(ApiFixture api)
        {
            this.api = api;
        }

        private JArray FindNotes(object model)
        {
            return JArray.Parse(api.Post("UserNotes/FindNotes", model));
        }

        [Fact]
        public void Notes_AddedFoundUpdatedDeleted()
        {
            // AddNotes answers with the new note's Id as a JSON string.
            string id = (string)JToken.Parse(api.Post("UserNotes/AddNotes", new { Content = "交材料", Owner = "t5user" }));
            Assert.Equal("交材料", (string)FindNotes(new { Owner = "t5user" }).Single()["Content"]);
            Assert.Equal("010", (string)JToken.Parse(api.Post("UserNotes/UpdateNotes", new { Id = id, Content = "周四交材料", Owner = "t5user" })));
            // Content is matched against part of the note's text: the updated content begins with
            // the filter value.
            Assert.Single(FindNotes(new { Owner = "t5user", Content = "周四" }));
            Assert.Equal("010", (string)JToken.Parse(api.Get("UserNotes/DeleteNotes?Id=" + id)));
            Assert.Empty(FindNotes(new { Owner = "t5user" }));
        }

        [Fact]
        public void Notes_OfAnotherOwnerAreNeitherFoundNorUpdated()
        {
            string id = (string)JToken.Parse(api.Post("UserNotes/AddNotes", new { Content = "私人便签", Owner = "t5a" }));
            Assert.Empty(FindNotes(new { Owner = "t5b" }));
            Assert.Equal("013", (string)JToken.Parse(api.Post("UserNotes/UpdateNotes", new { Id = id, Content = "x", Owner = "t5b" })));
        }

        /// <summary>A vehicle as the client adds it: base info, then licences, insurance, GPS and maintenance.</summary>
        private void AddVehicle(string owner, string number, DateTime licenceEnd)
        {
            // CreateVehicleInfo0 takes an array of two objects. CreatOperationInfo takes five, and
            // the licence end date goes in the second. The third carries a TFIEndDate 200 days
            // out, which is expected to stay clear of the warning window so that only the licence
            // warns.
            api.Post("VehicleInfo/CreateVehicleInfo0", new object[] { new { VehicleNumber = number, Name = "王师傅", Status = 1, Owner = owner }, new { VehicleNumber = number, Status = 1, Owner = owner } });
            var rest = new { VehicleNumber = number, Status = 1, Owner = owner };
            Assert.Equal("\"010\"", api.Post("VehicleInfo/CreatOperationInfo", new object[] { rest, new { VaildDateEnd = licenceEnd, Status = 1, Owner = owner }, new { TFIEndDate = DateTime.Today.AddDays(200), Status = 1, Owner = owner }, rest, rest }));
        }

        private JArray Warnings(string companyId, string number)
        {
            // The plate holds non-ASCII characters, so it is escaped for the query string. The
            // list sits under "datas".
            return (JArray)JObject.Parse(api.Get("WarningMsg/FindWaningByVnumber?companyId=" + companyId + "&vehiclenumber=" + Uri.EscapeDataString(number)))["datas"];
        }

        [Fact]
        public void Warnings_ListTheLicenceFallingDue()
        {
            AddVehicle("T5W", "陕T5W01", DateTime.Today.AddDays(10));
            var warning = Warnings("T5W", "陕T5W01").Single();
            Assert.Equal("营运证到期", (string)warning["WarningName"]);
            // Days counts down to the licence end: a licence ending 10 days from today gives 10.
            Assert.Equal(10, (int)warning["Days"]);
            // Empty dateStart and dateEnd leave the date range open. The first page of ten is
            // expected to hold this company's vehicle alone.
            var page = JObject.Parse(api.Post("WarningMsg/FindWaningByDate", new { companyId = "T5W", dateStart = "", dateEnd = "", pageNum = "1", pageSize = "10" }));
            Assert.Equal("陕T5W01", (string)page["datas"]["PageData"].Single()["VehicleNumber"]);
        }

        [Theory]
        [InlineData(null, 30, true)]
        [InlineData(null, 31, false)]
        [InlineData(5, 10, false)]
        public void Warnings_FollowTheCompanyWarningDays(int? warningDays, int dueIn, bool listed)
        {
            // The company id is built from the case values, for example T5D_30 or T5D5_10, so each
            // case writes its own company and vehicles.
            string company = "T5D" + warningDays + "_" + dueIn;
            // With WarningDays null, a licence due in 30 days is listed and one due in 31 is not.
            // With WarningDays 5, one due in 10 is not listed.
            api.Post("Company/AddCompany", new { CompanyId = company, Owner = company, Status = 1, WarningDays = warningDays });
            AddVehicle(company, "陕" + company, DateTime.Today.AddDays(dueIn));
            Assert.Equal(listed, Warnings(company, "陕" + company).Any());
        }

        [Fact]
        public void Warnings_ARenewedLicenceIsNotDue()
        {
            AddVehicle("T5N", "陕T5N01", DateTime.Today.AddDays(10));
            using (var db = new Entities())
            {
                long vehicleId = db.VehicleInfo.Single(v => v.Owner == "T5N").Id;
                // A second, later licence is inserted directly for the same vehicle. The warning
                // query is expected to use it and so list nothing.
                db.Veh_OperatLicense.Add(new Veh_OperatLicense { VehicleId = vehicleId, VaildDateEnd = DateTime.Today.AddDays(375), Status = 1, Owner = "T5N" });
                db.SaveChanges();
            }
            Assert.Empty(Warnings("T5N", "陕T5N01"));
        }
    }
}
