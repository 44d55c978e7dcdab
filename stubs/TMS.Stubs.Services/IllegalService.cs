// Stands in for the violation lookup service (违章查询, GET {illegalApiUrl}?appkey=&carorg=&lsprefix=&lsnum=
// &lstype=&frameno=&engineno=&iscity=) that TMSPhoneServiceController.GetIllegalRecord calls. It answers
// from illegal.json by plate (lsprefix + lsnum), frame number and engine number: a vehicle found there
// comes back with msg "" and its records (an empty list when it has none); any other with a message.
using System;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TMS.Stubs.Services
{
    public class IllegalService
    {
        private readonly JArray vehicles;

        public IllegalService()
        {
            using (var reader = new JsonTextReader(File.OpenText(Path.Combine(StubHost.DataDir, "illegal.json"))) { DateParseHandling = DateParseHandling.None })
                vehicles = JArray.Load(reader);
        }

        public void Handle(HttpListenerContext context, string rest)
        {
            var q = StubHost.Query(context.Request);
            var vehicle = vehicles.Cast<JObject>().FirstOrDefault(v =>
                Same(v, "lsprefix", q["lsprefix"]) && Same(v, "lsnum", q["lsnum"]) && Same(v, "frameno", q["frameno"]) && Same(v, "engineno", q["engineno"]));
            var answer = vehicle == null
                ? new JObject { { "status", 201 }, { "msg", "没有查询到该车辆, 请核对车牌号、车架号和发动机号" }, { "result", null } }
                : new JObject
                {
                    { "status", 0 },
                    { "msg", "" },
                    { "result", new JObject
                        {
                            { "lsprefix", vehicle["lsprefix"] },
                            { "lsnum", vehicle["lsnum"] },
                            { "carorg", q["carorg"] },
                            { "usercarid", "" },
                            { "list", vehicle["list"] },
                        }
                    },
                };
            StubHost.Answer(context, 200, "application/json", answer.ToString(Formatting.None));
        }

        private static bool Same(JObject vehicle, string field, string value)
        {
            return !string.IsNullOrEmpty(value) && string.Equals((string)vehicle[field], value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
