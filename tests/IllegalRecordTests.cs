/*
 * Queries the phone service's illegal-record lookup by plate, engine and frame number through the
 * shared ApiFixture. The answers come from a local service that OutsideServices starts with canned
 * records.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace TMS.Tests
{
    [Collection("server")]
    public class IllegalRecordTests
    {
        private readonly ApiFixture api;

        public IllegalRecordTests(ApiFixture api)
        {
            this.api = api;
            // The host is held in a Lazy, so only the first construction starts it; later test
            // instances reuse the running host.
            OutsideServices.Start();
        }

        // the lookup's vehicle with two records (stubs/TMS.Stubs.Services/illegal.json), and its plate with an engine number the lookup does not hold
        [Theory]
        [InlineData("陕A12345", "F123456", "LGCE4P419D6097643", "0", 2)]
        [InlineData("陕A12345", "F000000", "LGCE4P419D6097643", "-1", 0)]
        public void GetIllegalRecord_AnswersByPlateFrameAndEngineNumber(string plate, string engineNo, string frameNo, string code, int records)
        {
            var result = JObject.Parse(api.Get("TMSPhoneService/GetIllegalRecord?vehicleNum=" + plate + "&vehicleType=02&engineNo=" + engineNo + "&frameNo=" + frameNo));
            Assert.Equal(code, (string)result["code"]);
            Assert.Equal(records, ((JArray)result["datas"]).Count);
        }
    }
}
