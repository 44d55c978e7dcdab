/*
 * Tests the vehicle, income, arrears, spending and driver income endpoints for company 10000.
 * Helpers create a vehicle, add its licence and insurance dates, and record a fee of 500 due with
 * 300 paid, which leaves 200 owed. The tests then pay, list, cancel and void records and check the
 * amounts the API reports. Plates and receipt numbers carry Unique suffixes and driver ids come
 * from the clock, so rows from other tests do not match the filters.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using TMS.Core.DataService;
using Xunit;

namespace TMS.Tests
{
    [Collection("server")]
    public class VehicleApiTests
    {
        private readonly ApiFixture api;

        public VehicleApiTests(ApiFixture api)
        {
            this.api = api;
        }

        private static string Unique()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Posts the vehicle and its second record in one array. The answer is a JSON string
        /// holding either the new Id or a code, such as 012 for a plate already saved.
        /// </summary>
        private string CreateVehicle(string plate)
        {
            return (string)JToken.Parse(api.Post("VehicleInfo/CreateVehicleInfo0", new object[]
            {
                new { VehicleNumber = plate, Name = "张三", Status = 1, LossMark = false, Owner = "10000" },
                new { VehicleNumber = plate, PropertyNumber = "P1", Status = 1, Owner = "10000" }
            }));
        }

        /// <summary>一笔服务费: 应收 500, 实收 300, 欠 200; 返回车辆 Id</summary>
        private long SaveIncome(string plate)
        {
            // The vehicle Id from CreateVehicle ties the income, and later its arrears, to this
            // vehicle.
            long vehicleId = long.Parse(CreateVehicle(plate));
            var fee = new { VehicleId = vehicleId, VehicleNumber = plate, ItemCode = "01", ItemName = "服务费", StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-12-14", ShouldAmounts = 500, RealAmounts = 300, ArrearsAmounts = 200, IsArrears = true, BUUser = "admin", ReceiptNumber = "00000001", Status = 1, Owner = "10000" };
            // The second array carries the prepaid amounts, which are zero here. The save answers
            // with a JSON string.
            Assert.Equal("成功", (string)JToken.Parse(api.Post("VehicleIncome/SaveVehicleIncomeFee", new object[] { new[] { fee }, new[] { new { PreStoreAmounts = 0, LeftAmounts = 0 } } })));
            return vehicleId;
        }

        /// <summary>驾驶证、运营证、保险、GPS 均到期于 end</summary>
        private void AddOperationInfo(string plate, string end)
        {
            // One object fills all five posted records, carrying every date field with the same
            // value, so each end date equals end.
            var licence = new { VehicleNumber = plate, ValidityDate = end, VaildDateEnd = end, TFIEndDate = end, EndDate = end, Status = 1, Owner = "10000" };
            Assert.Equal("010", (string)JToken.Parse(api.Post("VehicleInfo/CreatOperationInfo", new object[] { licence, licence, licence, licence, licence })));
        }

        private JArray ArrearsList(string receiptNumber)
        {
            // The receipt number is the filter that picks out a test's rows; the dates span 2020
            // to 2030.
            return JArray.Parse(api.Post("VehicleArrears/GetVehicleArrearsList", new { VehicleId = 1, Owner = "10000", ItemCode = "0", BUUser = "0", ReceiptNumber = receiptNumber, StartDate = "2020-01-01", EndDate = "2030-01-01", PaymentDate = "2020-01-01", UpdatedDate = "2030-01-01", Status = 0 }));
        }

        [Fact]
        public void CreateVehicleInfo0_ThenGetVehicleInfoByNum_SamePlateRefused()
        {
            string plate = "鲁A" + Unique();
            string id = CreateVehicle(plate);

            // The plate is escaped for the query string because it begins with a Chinese
            // character.
            var found = JArray.Parse(api.Get("VehicleInfo/GetVehicleInfoByNum?num=" + Uri.EscapeDataString(plate) + "&owner=10000"));
            Assert.Equal(long.Parse(id), (long)found.Single()["Id"]);
            // A second save with the same plate answers 012 instead of a new Id.
            Assert.Equal("012", CreateVehicle(plate));
        }

        [Fact]
        public void GetHistory_ListsTheLicencesAndInsuranceEndingInTheYear()
        {
            string plate = "鲁H" + Unique();
            CreateVehicle(plate);
            AddOperationInfo(plate, "2028-06-01");

            // For 2028, each list in the answer must hold exactly one record, the one ending that
            // year.
            Assert.All(JArray.Parse(api.Get("VehicleInfo/GetHistory?num=" + Uri.EscapeDataString(plate) + "&year=2028")), list => Assert.Single(list));
            // For 2027, every list after the first must be empty; the first list is not checked.
            Assert.All(JArray.Parse(api.Get("VehicleInfo/GetHistory?num=" + Uri.EscapeDataString(plate) + "&year=2027")).Skip(1), list => Assert.Empty(list));
        }

        [Fact]
        public void GetVehicleInfoSelColumns_FindsASavedVehicleByPlateAndInsuranceEnd()
        {
            string plate = "鲁S" + Unique();
            string id = CreateVehicle(plate);
            AddOperationInfo(plate, "2031-06-01");

            // Each filter is a field_type|value string. An insurance end of 2031-06-01 falls after
            // the 2031-01-01 start, so the vehicle is found.
            var found = JArray.Parse(api.Post("VehicleInfo/GetVehicleInfoSelColumns", new[] { "VehicleNumber_str1|" + plate, "TFIEndDate1Start_date|2031-01-01" }));
            Assert.Equal(long.Parse(id), (long)found.Single()["Id"]);
        }

        [Fact]
        public void SaveVehicleSpending_ThenListedForAListOfUsers()
        {
            string plate = "鲁P" + Unique();
            // VehicleId is fixed at 1; the unique plate is what the list filters on.
            var fee = new { VehicleId = 1, VehicleNumber = plate, ItemCode = "01", SpendingNumber = "00000001", StartDate = "2026-01-01", EndDate = "2026-06-01", PaymentDate = "2026-12-01", BUUser = "2", Status = 1, Owner = "10000" };
            Assert.Equal("成功", (string)JToken.Parse(api.Post("VehicleSpending/SaveVehicleSpending", new[] { fee })));

            // BUUser 1,2 is a list of users, and the saved BUUser 2 is one of them, so the row is
            // listed.
            var list = JArray.Parse(api.Post("VehicleSpending/GetVehicleSpendingList", new { Owner = "10000", VehicleNumber = plate, ItemCode = "0", BUUser = "1,2", StartDate = "2020-01-01", EndDate = "2030-01-01", PaymentDate = "2020-01-01", UpdatedDate = "2030-01-01", Status = 0 }));
            Assert.Single(list);
        }

        [Fact]
        public void SaveVehicleIncomeFee_ThenListedByPlate_WithItsArrears()
        {
            string plate = "鲁B" + Unique();
            long vehicleId = SaveIncome(plate);

            var list = JArray.Parse(api.Post("VehicleIncome/GetVehicleIncomeByVehicleNumber", new { VehicleNumber = plate, Owner = "10000" }));
            // Of the 500 due, 300 was paid, and the remaining 200 is what the vehicle owes.
            Assert.Equal(300m, (decimal)list.Single()["RealAmounts"]);
            Assert.Equal(200m, (decimal)JToken.Parse(api.Post("VehicleArrears/GetArrearByVehicleId", new { VehicleId = vehicleId })));
        }

        [Fact]
        public void SaveVehicleArrears_ThenListedWithTheRestOwed()
        {
            string plate = "鲁C" + Unique(), receipt = "R" + Unique();
            long vehicleId = SaveIncome(plate);
            // GetVehicleArrears returns the income row that carries the debt; its Id links the
            // payment to it.
            long incomeId = (long)JArray.Parse(api.Post("VehicleArrears/GetVehicleArrears", new { VehicleId = vehicleId, Owner = "10000" })).Single()["Id"];

            Assert.Equal("成功", (string)JToken.Parse(api.Post("VehicleArrears/SaveVehicleArrears", new[] { new { VehicleId = vehicleId, VehicleIncomeId = incomeId, VehicleNumber = plate, ItemCode = "01", StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-12-14", ArrearsAmounts = 200, PaymentArrears = 150, ArrearsNumber = "00000001", ReceiptNumber = receipt, BUUser = "admin", Status = 1, Owner = "10000" } })));

            // Paying 150 of the 200 owed leaves 50, both on the arrears row and in the vehicle's
            // total.
            Assert.Equal(50m, (decimal)ArrearsList(receipt).Single()["ArrearsAmounts"]);
            Assert.Equal(50m, (decimal)JToken.Parse(api.Post("VehicleArrears/GetArrearByVehicleId", new { VehicleId = vehicleId })));
        }

        [Fact]
        public void SaveVehicleArrears_UnknownIncome_KeepsNothing()
        {
            string receipt = "R" + Unique();
            // Income 999999 is not expected to exist, so the save must not succeed and no row may
            // carry the receipt.
            string answer = (string)JToken.Parse(api.Post("VehicleArrears/SaveVehicleArrears", new[] { new { VehicleId = 1, VehicleIncomeId = 999999, ItemCode = "01", StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-12-14", PaymentArrears = 10, ArrearsNumber = "00000001", ReceiptNumber = receipt, BUUser = "admin", Status = 1, Owner = "10000" } }));

            Assert.NotEqual("成功", answer);
            Assert.Empty(ArrearsList(receipt));
        }

        /// <summary>
        /// BUUser 0 matches any user, and x,admin matches through its admin entry. adm matches
        /// nothing, so a user name is not matched by part.
        /// </summary>
        [Theory]
        [InlineData("0", 1)]
        [InlineData("x,admin", 1)]
        [InlineData("adm", 0)]
        public void SaveDriverIncomeFee_ThenGetDriverIncomeList_ByBusinessUser(string buUser, int count)
        {
            string driver = "D" + Unique();
            var fee = new { DriverId = 7, DriverNumber = driver, ItemCode = "01", ItemName = "服务费", StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-12-14", ShouldAmounts = 400, RealAmounts = 400, ArrearsAmounts = 0, BUUser = "admin", ReceiptNumber = "00000001", Status = 1, Owner = "10000" };
            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverIncome/SaveDriverIncomeFee", new object[] { new[] { fee } })));

            var list = JArray.Parse(api.Post("DriverIncome/GetDriverIncomeList", new { Owner = "10000", DriverNumber = driver, ItemCode = "0", BUUser = buUser, StartDate = "2020-01-01", EndDate = "2030-01-01", PaymentDate = "2020-01-01", UpdatedDate = "2030-01-01", Status = 900 }));
            Assert.Equal(count, list.Count);
        }

        [Fact]
        public void CancelVehicleIncomeReocrd_AlsoVoidsItsPrepaidBalance()
        {
            string plate = "鲁L" + Unique();
            long vehicleId = long.Parse(CreateVehicle(plate));
            // Paying 600 against 500 due leaves 100, which is passed as the prepaid balance.
            var fee = new { VehicleId = vehicleId, VehicleNumber = plate, ItemCode = "01", ItemName = "服务费", StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-12-14", ShouldAmounts = 500, RealAmounts = 600, ArrearsAmounts = 0, BUUser = "admin", ReceiptNumber = "00000001", Status = 1, Owner = "10000" };
            Assert.Equal("成功", (string)JToken.Parse(api.Post("VehicleIncome/SaveVehicleIncomeFee", new object[] { new[] { fee }, new[] { new { PreStoreAmounts = 100, LeftAmounts = 100 } } })));
            var left = new { VehicleId = vehicleId, Owner = "10000" };
            Assert.Equal(100m, (decimal)JObject.Parse(api.Post("VehicleIncome/GetVehicleLeftFeeByVehicleNumber", left))["LeftAmounts"]);
            long incomeId = (long)JArray.Parse(api.Post("VehicleIncome/GetVehicleIncomeByVehicleNumber", new { VehicleNumber = plate, Owner = "10000" })).Single()["Id"];

            Assert.Equal("成功", (string)JToken.Parse(api.Post("VehicleIncome/CancelVehicleIncomeReocrd", new { Id = incomeId, Status = 0, BUUser = "admin" })));
            // After the income is cancelled, the left-fee endpoint answers the JSON literal null,
            // so the prepaid balance went with it.
            Assert.Equal("null", api.Post("VehicleIncome/GetVehicleLeftFeeByVehicleNumber", left));
        }

        [Fact]
        public void CancelDriverIncomeReocrd_AlsoVoidsItsPrepaidBalance()
        {
            string driver = "D" + Unique();
            // Clock ticks give a driver id that earlier runs have not used.
            long driverId = DateTime.Now.Ticks;
            var fee = new { DriverId = driverId, DriverNumber = driver, ItemCode = "01", ItemName = "服务费", StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-12-14", ShouldAmounts = 400, RealAmounts = 500, ArrearsAmounts = 0, BUUser = "admin", ReceiptNumber = "00000001", Status = 1, Owner = "10000" };
            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverIncome/SaveDriverIncomeFee", new object[] { new[] { fee }, new[] { new { PreStoreAmounts = 100, LeftAmounts = 100 } } })));
            var left = new { DriverId = driverId, Owner = "10000" };
            Assert.Equal(100m, (decimal)JObject.Parse(api.Post("DriverIncome/GetDriverLeftFeeByDriverNumber", left))["LeftAmounts"]);
            long incomeId = (long)JArray.Parse(api.Post("DriverIncome/GetDriverIncomeByDriverNumber", new { DriverNumber = driver, Owner = "10000" })).Single()["Id"];

            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverIncome/CancelDriverIncomeReocrd", new { Id = incomeId, Status = 0, BUUser = "admin" })));
            Assert.Equal("null", api.Post("DriverIncome/GetDriverLeftFeeByDriverNumber", left));
        }

        [Fact]
        public void CancelDriverArrearsReocrd_VoidedTwice_OwesThePaymentOnce()
        {
            string driver = "D" + Unique();
            long driverId = DateTime.Now.Ticks;
            var fee = new { DriverId = driverId, DriverNumber = driver, ItemCode = "01", ItemName = "服务费", StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-12-14", ShouldAmounts = 400, RealAmounts = 200, ArrearsAmounts = 200, IsArrears = true, BUUser = "admin", ReceiptNumber = "00000001", Status = 1, Owner = "10000" };
            // 400 due and 200 paid leaves 200 owed.
            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverIncome/SaveDriverIncomeFee", new object[] { new[] { fee } })));
            var owed = new { DriverId = driverId, Owner = "10000" };
            long incomeId = (long)JArray.Parse(api.Post("DriverArrears/GetDriverArrears", owed)).Single()["Id"];
            var payment = new { DriverId = driverId, DriverIncomeId = incomeId, DriverNumber = driver, ItemCode = "01", StartDate = "2026-01-01", EndDate = "2027-01-01", PaymentDate = "2026-12-14", ArrearsAmounts = 200, PaymentArrears = 150, ArrearsNumber = "00000001", BUUser = "admin", Status = 1, Owner = "10000" };
            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverArrears/SaveDriverArrears", new[] { payment })));
            // Paying 150 of the 200 owed leaves 50.
            Assert.Equal(50m, (decimal)JArray.Parse(api.Post("DriverArrears/GetDriverArrears", owed)).Single()["ArrearsAmounts"]);
            long paymentId;
            using (var db = new Entities())
            {
                // The payment's own Id is read from the database, since none of the API calls here
                // return it.
                paymentId = db.Drv_Arrears.Single(a => a.DriverIncomeId == incomeId && a.PaymentArrears == 150).Id;
            }

            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverArrears/CancelDriverArrearsReocrd", new { Id = paymentId, Status = 2, BUUser = "admin" })));
            // Cancelling a second time must not add the 150 back again, so the debt returns to
            // 200, not 350.
            Assert.Equal("成功", (string)JToken.Parse(api.Post("DriverArrears/CancelDriverArrearsReocrd", new { Id = paymentId, Status = 2, BUUser = "admin" })));
            Assert.Equal(200m, (decimal)JArray.Parse(api.Post("DriverArrears/GetDriverArrears", owed)).Single()["ArrearsAmounts"]);
        }
    }
}
