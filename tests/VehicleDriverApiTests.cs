/*
 * Tests vehicle loss marks, additional vehicle info, driver info, consumer credit with its
 * repayment schedule, and driver spending through the API. Each test uses its own owner code, such
 * as T-loss or T-ds, so list filters see only its rows. Writes that succeed answer 1 or a success
 * string. Missing records answer 0 or a quoted message, as the last theory checks.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TMS.Tests
{
    /// <summary>The vehicle and driver managers through their controllers.</summary>
    [Collection("server")]
    public class VehicleDriverApiTests
    {
        private readonly ApiFixture api;

        public VehicleDriverApiTests(ApiFixture api)
        {
            this.api = api;
        }

        /// <summary>
        /// POSTs the body and parses the answer as a JSON array.
        /// </summary>
        private JArray List(string path, object body)
        {
            return JArray.Parse(api.Post(path, body));
        }

        [Fact]
        public void MarkVehLoss_VehicleIsListedUnderItsLossYearAndOwner()
        {
            // The vehicle and its second record are posted as JSON strings rather than as objects.
            string id = (string)JToken.Parse(api.Post("VehicleInfo/CreateVehicleInfo0", new object[] {
                "{\"VehicleNumber\":\"LOSS1\",\"Owner\":\"T-loss\",\"Status\":1}", "{\"Owner\":\"T-loss\"}" }));
            Assert.Equal("010", (string)JToken.Parse(api.Post("VehicleInfo/MarkVehLoss",
                new { Id = long.Parse(id), LossMark = true, LossDate = "2026-03-05", LossReason = "sold" })));

            // Marked lost on 2026-03-05, the vehicle is listed only for year 2026 and owner
            // T-loss.
            Assert.Equal("LOSS1", JArray.Parse(api.Get("OperationsManagement/getLossList?year=2026&owner=T-loss"))
                .Single()["VehicleNumber"]);
            Assert.Empty(JArray.Parse(api.Get("OperationsManagement/getLossList?year=2025&owner=T-loss")));
            Assert.Empty(JArray.Parse(api.Get("OperationsManagement/getLossList?year=2026&owner=T-other")));

            // Clearing the mark removes the vehicle from the list, even when no year is given.
            api.Post("VehicleInfo/MarkVehLoss", new { Id = long.Parse(id), LossMark = false });
            Assert.Empty(JArray.Parse(api.Get("OperationsManagement/getLossList?year=&owner=T-loss")));
        }

        [Fact]
        public void AdditionalInfo_AddFindUpdateDelete()
        {
            Assert.Equal("1", api.Post("AdditionalInfo/InsertAdditionalInfo", new { VehicleNumber = "ADD1", AddPro = "trailer", Owner = "T-add", CreatedBy = "u1" }));
            api.Post("AdditionalInfo/InsertAdditionalInfo", new { VehicleNumber = "ADD2", AddPro = "tank", Owner = "T-add" });
            // DD1 matches ADD1 by part of the plate but not ADD2, so exactly one row comes back.
            JToken row = List("AdditionalInfo/FindByList", new { Owner = "T-add", VehicleNumber = "DD1" }).Single();
            Assert.Empty(List("AdditionalInfo/FindByList", new { Owner = "T-add", VehicleNumber = "XYZ" }));
            Assert.Empty(List("AdditionalInfo/FindByList", new { Owner = "T-other" }));

            // The update does not send CreatedBy, yet u1 must remain afterwards, so updating keeps
            // the creation fields.
            Assert.Equal("1", api.Post("AdditionalInfo/UpdateByModel", new { Id = (long)row["Id"], VehicleNumber = "ADD1", AddPro = "crane", Status = 1, Owner = "T-add" }));
            JObject read = JObject.Parse(api.Get("AdditionalInfo/FindById?Id=" + row["Id"]));
            Assert.Equal("crane", (string)read["AddPro"]);
            Assert.Equal("u1", (string)read["CreatedBy"]);

            // Both ways of deleting answer 1. After ADD1 is deleted, only ADD2 is left to find.
            Assert.Equal("1", api.Get("AdditionalInfo/DeleteById?Id=" + row["Id"]));
            long other = (long)List("AdditionalInfo/FindByList", new { Owner = "T-add" }).Single()["Id"];
            Assert.Equal("1", api.Post("AdditionalInfo/Delete", new { Id = other }));
            Assert.Empty(List("AdditionalInfo/FindByList", new { Owner = "T-add" }));
        }

        [Fact]
        public void DriverInfo_AddFindUpdate_InvalidStatusLeavesTheList()
        {
            Assert.Equal("1", api.Post("DriverInfo/AddDriverInfo", new { VehicleNumber = "DRV1", DriverName = "Zhao", Owner = "T-drv" }));
            // Zh matches Zhao by part of the name.
            JToken row = List("DriverInfo/GetDriverInfo", new { Owner = "T-drv", DriverName = "Zh" }).Single();
            Assert.Empty(List("DriverInfo/GetDriverInfo", new { Owner = "T-drv", DriverName = "Qian" }));
            Assert.Empty(List("DriverInfo/GetDriverInfo", new { Owner = "T-other" }));

            Assert.Equal("1", api.Post("DriverInfo/UpdateDriverInfo", new { Id = (long)row["Id"], DriverName = "Zhao", DriverPhone1 = "139", Owner = "T-drv" }));
            JObject read = JObject.Parse(api.Get("DriverInfo/GetDriverInfoById?Id=" + row["Id"]));
            Assert.Equal("139", (string)read["DriverPhone1"]);
            // CreatedDate must still be set after an update that did not send it.
            Assert.NotNull((string)read["CreatedDate"]);
            Assert.Single(List("DriverInfo/GetDriverInfo", new { Owner = "T-drv" }));

            // Status 0 hides the driver from the list.
            api.Post("DriverInfo/UpdateDriverInfo", new { Id = (long)row["Id"], DriverName = "Zhao", Status = 0, Owner = "T-drv" });
            Assert.Empty(List("DriverInfo/GetDriverInfo", new { Owner = "T-drv" }));
        }

        [Fact]
        public void ConsumerCredit_AddFindUpdate()
        {
            Assert.Equal("1", api.Post("ConsumerCredit/AddConsumerCredit", new { VehicleNumber = "CC1", CheZhuName = "Zhang", Owner = "T-cc" }));
            JToken row = List("ConsumerCredit/GetConsumerCredit", new { Owner = "T-cc", VehicleNumber = "CC" }).Single();
            Assert.Empty(List("ConsumerCredit/GetConsumerCredit", new { Owner = "T-cc", CheZhuName = "Li" }));

            Assert.Equal("1", api.Post("ConsumerCredit/UpdateConsumerCredit", new { Id = (long)row["Id"], VehicleNumber = "CC1", OwnerBank = "ICBC", Status = 1, Owner = "T-cc" }));
            Assert.Equal("ICBC", (string)JObject.Parse(api.Get("ConsumerCredit/GetConsumerCreditById?Id=" + row["Id"]))["OwnerBank"]);
        }

        [Fact]
        public void ConsumerCredit_SaveMakesTheMonthlySchedule_UnsettledDueRowsAreReported()
        {
            // The loan is 10000 x (1 - 40%) = 6000, repaid over 0.5 years in 6 monthly payments.
            // 12% a year is 1% a month.
            var credit = new { VehicleNumber = "CC2", Owner = "T-sched", VehNewPrice = 10000m, VehPayDate = "2020-01-10",
                FirstRadio = "40%", LoanYear = "0.5", YearRate = "12", MonthRePay = 1035.29m };
            Assert.Equal("成功", (string)JToken.Parse(api.Post("ConsumerCredit/SaveConsumerCreditDetail", credit)));
            long id = (long)List("ConsumerCredit/GetConsumerCredit", new { Owner = "T-sched" }).Single()["Id"];

            JArray detail = List("ConsumerCredit/GetConsumerCreditDetail", new { Id = id });
            Assert.Equal(6, detail.Count);
            Assert.Equal(60m, (decimal)detail[0]["interest"]);   // 6000 x 1 %
            // The first payment of 1035.29 covers 60 interest and 975.29 principal, so 6000 -
            // 975.29 = 5024.71 remains. Payments fall on the 10th, a month apart, starting
            // 2020-02-10.
            Assert.Equal(5024.71m, (decimal)detail[0]["balance"]);
            Assert.Equal(new System.DateTime(2020, 2, 10), (System.DateTime)detail[0]["payDate"]);
            // Rounding to cents leaves the last balance within 1 of zero.
            Assert.InRange((decimal)detail[5]["balance"], -1m, 1m);
            Assert.Equal(6, List("ConsumerCredit/FindVehConsumerCreditDetailModel", new { Owner = "T-sched", VehicleNumber = "CC2" }).Count);

            // The check answers true while any row is unpaid; every row is dated in 2020 and so
            // already due.
            Assert.True((bool)JToken.Parse(api.Post("ConsumerCredit/CheckVehConsumerCreditDetailStatus", new { Id = id })));
            foreach (JToken d in detail)
                api.Post("ConsumerCredit/UpdateVehConsumerCreditDetailStatus", new { id = (long)d["id"], status = 1, payfeeTotal = 1035.29m });
            Assert.False((bool)JToken.Parse(api.Post("ConsumerCredit/CheckVehConsumerCreditDetailStatus", new { Id = id })));
        }

        [Fact]
        public void DriverSpending_SaveListCancelRestore()
        {
            var fee = new { DriverNumber = "DS1", ItemCode = "1", StartDate = "2026-03-01", EndDate = "2026-03-31", PaymentDate = "2026-03-10",
                SpendingAmounts = 300.5m, BUUser = "u1", SpendingNumber = "00000001", Status = 1, Owner = "T-ds" };
            // Two rows saved in one call share receipt 00000001.
            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverSpending/SaveDriverSpending", new[] { fee, fee })));
            api.Post("DriverSpending/SaveDriverSpending", new[] { fee });
            JArray all = Spending("DS", 0);
            // the second save takes the owner's next spending receipt number
            Assert.Equal(new[] { "00000001", "00000001", "00000002" }, all.Select(r => (string)r["SpendingNumber"]).OrderBy(n => n));
            Assert.Empty(Spending("XX", 0));

            // The first row is cancelled with Status 0 and later restored with Status 1.
            long id = (long)all[0]["Id"];
            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverSpending/CancelDriverSpendingReocrd", new { Id = id, Status = 0, BUUser = "u2" })));
            // Filter 900 means stored status 900 - 899 = 1, so two rows remain active, while
            // filter 899 finds the cancelled row.
            Assert.Equal(2, Spending("DS", 900).Count);
            Assert.Equal(id, (long)Spending("DS", 899).Single()["Id"]);
            api.Post("DriverSpending/CancelDriverSpendingReocrd", new { Id = id, Status = 1, BUUser = "u2" });
            Assert.Equal(3, Spending("DS", 900).Count);
        }

        /// <summary>Status 0: any; otherwise the stored status is Status - 899.</summary>
        private JArray Spending(string driverNumber, int status)
        {
            return List("DriverSpending/GetDriverSpendingList", new { Owner = "T-ds", DriverNumber = driverNumber, ItemCode = "0", BUUser = "0",
                StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-01-01", UpdatedDate = "2027-01-01", Status = status });
        }

        [Theory]
        [InlineData("AdditionalInfo/UpdateByModel", "0")]
        [InlineData("AdditionalInfo/Delete", "0")]
        [InlineData("DriverInfo/UpdateDriverInfo", "0")]
        [InlineData("ConsumerCredit/UpdateConsumerCredit", "0")]
        [InlineData("ConsumerCredit/SaveConsumerCreditDetail", "\"记录不存在\"")]
        [InlineData("DriverSpending/CancelDriverSpendingReocrd", "\"记录不存在\"")]
        public void MissingRecord_IsReported(string path, string answer)
        {
            // Id 987654 is not expected to exist. The first four paths answer 0, and the last two
            // answer a JSON-quoted message.
            Assert.Equal(answer, api.Post(path, new { Id = 987654, Status = 0, Owner = "T-missing" }));
        }
    }
}
