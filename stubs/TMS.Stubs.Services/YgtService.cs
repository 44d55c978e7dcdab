// Stands in for the transport regulator platform (运管通, YGT) that YgtApiDataController calls: its REST
// methods ({ygtApiUrl}/Method?args) and the same methods over SOAP 1.1 (POST {ygtApiUrl}, WSDL at
// {ygtApiUrl}?WSDL). Each method checks the user name and password of the server's settings and filters
// the platform's records in ygt.json on the query's fields; the records come back as {"Table":[...]},
// and no match as {"Table":]}, the platform's empty answer the controller tests for.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TMS.Stubs.Services
{
    public class YgtService
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace wsdl = "http://schemas.xmlsoap.org/wsdl/";
        private static readonly XNamespace wsoap = "http://schemas.xmlsoap.org/wsdl/soap/";
        private static readonly XNamespace xs = "http://www.w3.org/2001/XMLSchema";
        private static readonly XNamespace tns = "http://tempuri.org/";

        /// <summary>The methods and their parameters, in the order of the SOAP calls.</summary>
        private static readonly Dictionary<string, string[]> methods = new Dictionary<string, string[]>
        {
            { "GetYeHu", new[] { "xukezh", "username", "pwd" } },
            { "GetYeHuGX", new[] { "xukezh", "kaishisj", "jiezhisj", "username", "pwd" } },
            { "GetCheLiangXX", new[] { "CheLiangDLYSZH", "YeHuBH", "username", "pwd" } },
            { "GetCheLiangXXByCP", new[] { "ChePaiHM", "ChePaiYS", "username", "pwd" } },
            { "GetCheLiangXXGX", new[] { "CheLiangDLYSZH", "xukezh", "kaishisj", "jiezhisj", "username", "pwd" } },
            { "GetCheLiangXXPL", new[] { "ChePaiHM", "ChePaiYS", "username", "pwd" } },
            { "GetCheLiangTBByBH", new[] { "bianhao", "username", "pwd" } },
            { "GetCheLiangEBByBH", new[] { "bianhao", "username", "pwd" } },
            { "GetCheLiangXNJCByBH", new[] { "bianhao", "username", "pwd" } },
        };

        private readonly string url, userName, password;
        private readonly JObject data;

        public YgtService(string url, string userName, string password)
        {
            this.url = url;
            this.userName = userName ?? "";
            this.password = password ?? "";
            using (var reader = new JsonTextReader(File.OpenText(Path.Combine(StubHost.DataDir, "ygt.json"))) { DateParseHandling = DateParseHandling.None })
                data = JObject.Load(reader);
        }

        public void Handle(HttpListenerContext context, string method)
        {
            var request = context.Request;
            if (request.HttpMethod == "GET" && method == "" && request.Url.Query.Equals("?wsdl", StringComparison.OrdinalIgnoreCase))
            {
                StubHost.Answer(context, 200, "text/xml", Wsdl().ToString());
            }
            else if (request.HttpMethod == "GET" && methods.ContainsKey(method))
            {
                try { StubHost.Answer(context, 200, "application/json", Query(method, StubHost.Query(request))); }
                catch (UnauthorizedAccessException ex) { StubHost.Answer(context, 401, "text/plain", ex.Message); }
            }
            else if (request.HttpMethod == "POST" && method == "")
            {
                Soap(context);
            }
            else
            {
                StubHost.Answer(context, 404, "text/plain", "no method " + method);
            }
        }

        private void Soap(HttpListenerContext context)
        {
            var call = XDocument.Load(context.Request.InputStream).Descendants(soap + "Body").Elements().First();
            string method = call.Name.LocalName;
            var args = new NameValueCollection();
            foreach (var arg in call.Elements())
                args[arg.Name.LocalName] = arg.Value;
            XElement body;
            int status = 200;
            try
            {
                if (!methods.ContainsKey(method))
                    throw new ArgumentException("no method " + method);
                body = new XElement(tns + (method + "Response"), new XElement(tns + (method + "Result"), Query(method, args)));
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                status = 500;
                body = new XElement(soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", ex.Message));
            }
            var envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", body));
            StubHost.Answer(context, status, "text/xml", envelope.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>The records of the method that match the arguments, as the platform's JSON table.</summary>
        private string Query(string method, NameValueCollection a)
        {
            if (a["username"] != userName || a["pwd"] != password)
                throw new UnauthorizedAccessException("用户名或密码错误");
            IEnumerable<JObject> rows;
            switch (method)
            {
                case "GetYeHu":
                    rows = Table("YeHu").Where(r => Eq(r, "XuKeZhengHao", a["xukezh"]));
                    break;
                case "GetYeHuGX":
                    rows = Table("YeHu").Where(r => Eq(r, "XuKeZhengHao", a["xukezh"]) && Between(r, "GengXinSJ", a["kaishisj"], a["jiezhisj"]));
                    break;
                case "GetCheLiangXX":
                    //运输证号和业务编号至少有一个不能为空，为空的一项不作条件
                    rows = Table("CheLiang").Where(r => (Eq(r, "CHELIANGDLYSZH", a["CheLiangDLYSZH"]) || Eq(r, "YEHUBH", a["YeHuBH"]))
                        && (string.IsNullOrEmpty(a["CheLiangDLYSZH"]) || Eq(r, "CHELIANGDLYSZH", a["CheLiangDLYSZH"]))
                        && (string.IsNullOrEmpty(a["YeHuBH"]) || Eq(r, "YEHUBH", a["YeHuBH"])));
                    break;
                case "GetCheLiangXXByCP":
                    rows = Table("CheLiang").Where(r => Eq(r, "CHEPAIHM", a["ChePaiHM"]) && Eq(r, "CHEPAIYS", a["ChePaiYS"]));
                    break;
                case "GetCheLiangXXGX":
                    //道路运输证号为空时为业户的全部车辆
                    rows = Table("CheLiang").Where(r => Eq(r, "XUKEZHENGHAO", a["xukezh"])
                        && (string.IsNullOrEmpty(a["CheLiangDLYSZH"]) || Eq(r, "CHELIANGDLYSZH", a["CheLiangDLYSZH"]))
                        && Between(r, "SYSTEMDATE", a["kaishisj"], a["jiezhisj"]));
                    break;
                case "GetCheLiangXXPL":
                    //车牌号以逗号分隔
                    var plates = (a["ChePaiHM"] ?? "").Split(',');
                    rows = Table("CheLiang").Where(r => plates.Contains((string)r["CHEPAIHM"]) && Eq(r, "CHEPAIYS", a["ChePaiYS"]));
                    break;
                default:
                    //GetCheLiangTBByBH, GetCheLiangEBByBH, GetCheLiangXNJCByBH: 按车辆编号
                    rows = Table(method.Substring(3, method.Length - 7)).Where(r => Eq(r, "bianhao", a["bianhao"]));
                    break;
            }
            var list = rows.ToList();
            return list.Count == 0 ? "{\"Table\":]}" : "{\"Table\":" + new JArray(list).ToString(Formatting.None) + "}";
        }

        private IEnumerable<JObject> Table(string name)
        {
            return ((JArray)data[name]).Cast<JObject>();
        }

        private static bool Eq(JObject row, string field, string value)
        {
            return !string.IsNullOrEmpty(value) && (string)row[field] == value;
        }

        private static bool Between(JObject row, string field, string from, string to)
        {
            DateTime d, f, t;
            return DateTime.TryParse((string)row[field], out d) && DateTime.TryParse(from, out f) && DateTime.TryParse(to, out t)
                && f <= d && d <= t;
        }

        /// <summary>The service description of the SOAP methods (document/literal, string parameters).</summary>
        private XDocument Wsdl()
        {
            Func<string, IEnumerable<string>, XElement> element = (name, fields) =>
                new XElement(xs + "element", new XAttribute("name", name),
                    new XElement(xs + "complexType", new XElement(xs + "sequence", fields.Select(f =>
                        new XElement(xs + "element", new XAttribute("minOccurs", 0), new XAttribute("maxOccurs", 1), new XAttribute("name", f), new XAttribute("type", "s:string"))))));
            Func<string, XElement> literal = io => new XElement(wsdl + io, new XElement(wsoap + "body", new XAttribute("use", "literal")));
            var names = methods.Keys;
            return new XDocument(new XElement(wsdl + "definitions",
                new XAttribute(XNamespace.Xmlns + "wsdl", wsdl), new XAttribute(XNamespace.Xmlns + "soap", wsoap),
                new XAttribute(XNamespace.Xmlns + "s", xs), new XAttribute(XNamespace.Xmlns + "tns", tns), new XAttribute("targetNamespace", tns),
                new XElement(wsdl + "types", new XElement(xs + "schema", new XAttribute("elementFormDefault", "qualified"), new XAttribute("targetNamespace", tns),
                    names.SelectMany(m => new[] { element(m, methods[m]), element(m + "Response", new[] { m + "Result" }) }))),
                names.SelectMany(m => new[]
                {
                    new XElement(wsdl + "message", new XAttribute("name", m + "SoapIn"), new XElement(wsdl + "part", new XAttribute("name", "parameters"), new XAttribute("element", "tns:" + m))),
                    new XElement(wsdl + "message", new XAttribute("name", m + "SoapOut"), new XElement(wsdl + "part", new XAttribute("name", "parameters"), new XAttribute("element", "tns:" + m + "Response"))),
                }),
                new XElement(wsdl + "portType", new XAttribute("name", "YgtServiceSoap"), names.Select(m =>
                    new XElement(wsdl + "operation", new XAttribute("name", m),
                        new XElement(wsdl + "input", new XAttribute("message", "tns:" + m + "SoapIn")),
                        new XElement(wsdl + "output", new XAttribute("message", "tns:" + m + "SoapOut"))))),
                new XElement(wsdl + "binding", new XAttribute("name", "YgtServiceSoap"), new XAttribute("type", "tns:YgtServiceSoap"),
                    new XElement(wsoap + "binding", new XAttribute("transport", "http://schemas.xmlsoap.org/soap/http")),
                    names.Select(m => new XElement(wsdl + "operation", new XAttribute("name", m),
                        new XElement(wsoap + "operation", new XAttribute("soapAction", tns.NamespaceName + m), new XAttribute("style", "document")),
                        literal("input"), literal("output")))),
                new XElement(wsdl + "service", new XAttribute("name", "YgtService"),
                    new XElement(wsdl + "port", new XAttribute("name", "YgtServiceSoap"), new XAttribute("binding", "tns:YgtServiceSoap"),
                        new XElement(wsoap + "address", new XAttribute("location", url))))));
        }
    }
}
