/*
 * Runs each record controller through add, filtered list, update, read-back and voiding, and
 * checks that an update under another owner is refused. It also pushes a GPS organisation and car,
 * reads them back and queries positions by company. Plates and ids are unique to each test because
 * the fixture's database is shared.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TMS.Tests
{
    /// <summary>The record controllers of vehicles and escorts, and the GPS push interface.</summary>
    [Collection("server")]
    public class VehRecordApiTests
    {
        private readonly ApiFixture api;

        public VehRecordApiTests(ApiFixture api)
        {
            this.api = api;
        }

        /// <summary>
        /// List filters return a bare JSON array, not a Code/Data wrapper.
        /// </summary>
        private JArray List(string path, string plate, string owner)
        {
            return JArray.Parse(api.Post(path, new { VehicleNumber = plate, Owner = owner }));
        }

        [Theory]
        [InlineData("VehService", "AddService", "GetService", "UpdateService", "GetServiceById")]
        [InlineData("InsuranceClaims", "AddClaims", "GetClaims", "UpdateClaims", "GetClaimsById")]
        [InlineData("SuperCargo", "AddSuperCargoInfo", "GetSuperCargoInfo", "UpdateSuperCargoInfo", "GetSuperCargoInfoById")]
        [InlineData("VehMaintenance", "AddMaintenance", "GetMaintenance", "UpdateMaintenance", null)]
        public void Record_AddListReadUpdateVoid(string c, string add, string list, string update, string byId)
        {
            // Putting the controller name in the plate keeps each theory row's records apart.
            string plate = "苏T-" + c, listPath = c + "/" + list;
            // Add answers with the new id as a JSON string.
            string id = (string)JToken.Parse(api.Post(c + "/" + add, new { VehicleNumber = plate, Owner = "10000", Remark = "新增" }));
            Assert.Single(List(listPath, plate, "10000"));
            // A longer plate or a different owner finds nothing, so both filters apply.
            Assert.Empty(List(listPath, plate + "X", "10000"));
            Assert.Empty(List(listPath, plate, "10001"));

            Assert.Equal(id, (string)JToken.Parse(api.Post(c + "/" + update, new { Id = long.Parse(id), VehicleNumber = plate, Owner = "10000", Remark = "修改" })));
            // VehMaintenance has no by-id read, so its record is taken from the list.
            JToken record = byId == null ? List(listPath, plate, "10000")[0] : JToken.Parse(api.Get(c + "/" + byId + "?Id=" + id));
            Assert.Equal("修改", (string)record["Remark"]);
            Assert.Equal(1, (int)record["Status"]);

            // Status 0 voids the record, and voided records drop out of the list.
            api.Post(c + "/" + update, new { Id = long.Parse(id), VehicleNumber = plate, Owner = "10000", Status = 0 });
            Assert.Empty(List(listPath, plate, "10000"));
        }

        [Fact]
        public void Update_OtherOwner_RecordNotFound()
        {
            string added = (string)JToken.Parse(api.Post("VehService/AddService", new { VehicleNumber = "苏T-own", Owner = "10000" }));
            var body = new { Id = long.Parse(added), VehicleNumber = "苏T-own", Owner = "10001", Remark = "改" };
            // The refusal comes back as a plain JSON string, and the record keeps the null Remark
            // it was added with.
            Assert.Equal("记录不存在", (string)JToken.Parse(api.Post("VehService/UpdateService", body)));
            Assert.Null((string)JToken.Parse(api.Get("VehService/GetServiceById?Id=" + added))["Remark"]);
        }

        [Fact]
        public void Gps_PushOrgAndCar_ReadBack()
        {
            Assert.Equal("1", (string)JToken.Parse(api.Post("GpsApiData/createGpsOrg", new[] { new { OrgId = 7001, OrgName = "南京车队", TMS_CompanyId = "10000" } })));
            Assert.Equal("南京车队", (string)JToken.Parse(api.Get("GpsApiData/GetOrgInfo?orgId=7001"))["OrgName"]);

            // A car push is an array of car, terminal and position objects. Pushing the same CarID
            // again replaces the plate rather than adding a car, as the later single-result list
            // shows.
            var car = new object[] { new { CarID = 7101, OrgID = 7001, PlateNo = "苏A7101", TerminalID = "T7101" }, new { EquipCode = "T7101", Model = "GT06" }, new { Speed = 60 } };
            Assert.Equal("1", (string)JToken.Parse(api.Post("GpsApiData/createGpscar", car)));
            car[0] = new { CarID = 7101, OrgID = 7001, PlateNo = "苏A7101X", TerminalID = "T7101" };
            Assert.Equal("1", (string)JToken.Parse(api.Post("GpsApiData/createGpscar", car)));

            Assert.Single(JArray.Parse(api.Get("GpsApiData/GetCarList?orgId=7001")));
            Assert.Empty(JArray.Parse(api.Get("GpsApiData/GetCarList?orgId=7002")));
            Assert.Equal("苏A7101X", (string)JToken.Parse(api.Get("GpsApiData/GetCarInfo?carId=7101"))["PlateNo"]);
            Assert.Equal("GT06", (string)JToken.Parse(api.Get("GpsApiData/GetTerminalInfo?TerminalID=T7101"))["Model"]);
            // An empty push answers "0" instead of "1".
            Assert.Equal("0", (string)JToken.Parse(api.Post("GpsApiData/createGpscar", new object[0])));

            // The organisation's TMS_CompanyId ties the car to company 10000, so another company
            // sees a total of 0.
            string gps = "VehicleInfo/GetCarGPSInfo?pageIndex=1&pageSize=10&carNum=" + System.Uri.EscapeDataString("苏A7101X") + "&companyId=";
            Assert.Equal(60, (int)JToken.Parse(api.Get(gps + "10000"))["Data"]["DataList"].Single()["Speed"]);
            Assert.Equal(0, (int)JToken.Parse(api.Get(gps + "10001"))["Data"]["Total"]);
        }
    }
}
