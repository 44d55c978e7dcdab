/*
 * Exposes Web API actions that relay operator and vehicle lookups to an external service whose
 * address and credentials come from app settings. The first region's async actions build a GET
 * address from the base URL and await RequestJsonGetMethod; the second region's actions call
 * WSHelper.InvokeWebService synchronously with positional arguments. Each lookup then follows the
 * same path: test the raw result against empty text or the literal {"Table":]}, pull the "Table"
 * member out through GetTableJson, and deserialize it into the model's Table list, with StatusCode
 * "1", "2" or "0" telling the caller which branch ran. The remaining actions skip the relay and
 * delegate to one XCIYGTManage instance held by the controller, for updates, local queries,
 * synchronization and company mapping.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using log4net;
using Newtonsoft.Json.Linq;
using TMS.Core.DataService;
using TMS.Core.Model;
using TMS.Core.Server.Manage;
using TMS.Core.Utility;
using System.Configuration;
using TMS.Server.Common;

namespace TMS.Server.Controllers
{
    /// <summary>
    /// Every public method is an HTTP action. Those in the first lookup region are async and await
    /// the HTTP relay. Those in the web service region block on WSHelper. Those that only wrap the
    /// manager return its result directly or inside Ok.
    /// </summary>
    public class YgtApiDataController : ApiController
    {
        /// <summary>
        /// Base address shared by both relay styles: the GET actions append "/MethodName?query" to
        /// it, and WSHelper receives it unchanged as the service location. Most lookup actions
        /// declare a local variable with this same name, so inside them the field has to be reached
        /// as this.WebApiUrl.
        /// </summary>
        string WebApiUrl = ConfigurationManager.AppSettings["ygtApiUrl"];
        /// <summary>
        /// Sent with every relayed lookup, as the username query parameter in the GET actions and
        /// as the second-to-last positional argument in the web service actions; GetWSString does
        /// not add it.
        /// </summary>
        string userName = ConfigurationManager.AppSettings["ygtUserName"];
        /// <summary>
        /// Sent as the pwd query parameter or as the last positional argument; the addresses
        /// written to the log in GetYeHu and GetCheLiangXXGX are built separately without it.
        /// </summary>
        string userPwd = ConfigurationManager.AppSettings["ygtPwd"];
        /// <summary>
        /// Shared by every action that does not relay. Each action handles the manager's exceptions
        /// differently: logging and returning null, returning the message text, or letting the
        /// exception escape.
        /// </summary>
        XCIYGTManage manage = new XCIYGTManage();
        /// <summary>
        /// Static, so one logger serves all controller instances; the lookup actions also write
        /// request addresses and raw responses through it at Error level.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Turns a raw relay response into the JSON text of its "Table" member, the form
        /// JsonUtils.DeserializeJsonToList expects. It returns null after logging whenever anything
        /// in the block throws, including a null input or text that is not a JSON object. If the
        /// object has no "Table" member, json["Table"] is null and Convert.ToString gives an empty
        /// string instead.
        /// </summary>
        private string GetTableJson(string result)
        {
            try
            {
                // The calls run left to right, and the last one deletes every backslash, including
                // those the earlier calls inserted. So control characters and quotes come through
                // unchanged and only backslashes already in the response are lost. For example, a
                // value written as a\/b reaches the parser as a/b.
                result = result.Replace("\b", "\\\b").Replace("\t", "\\\t").Replace("\n", "\\\n").Replace("\f", "\\\f").Replace("\r", "\\\r").Replace("\"", "\\\"").Replace("\\", "");
                // Throws for anything that is not a single JSON object, such as plain error text
                // or a top-level array, which sends control to the catch below.
                JObject json = JObject.Parse(result);
                var tObject = json["Table"];
                // Convert.ToString on the JToken re-serializes the member, so the caller gets a
                // JSON array string and not a .NET object.
                var jsonTable = Convert.ToString(tObject);
                return jsonTable;
            }
            catch (Exception ex)
            {
                // Logs the text as it stood after the replacements, not the original response.
                log.Error(result, ex);
                return null;
            }
        }

        #region 调用云联网WCF方法
        /// <summary>
        /// 根据许可证查询业户信息(调用云联网WCF方法)
        /// </summary>
        /// <param name="xukezh"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<YeHuModel> GetYeHu(string xukezh)
        {
            // The model starts empty, and exactly one branch below sets StatusCode: "1" with a
            // deserialized table, "2" when the response is null, empty or the empty-table literal,
            // and "0" with the exception message when anything throws. Callers have to test
            // StatusCode, because no error status is sent over HTTP.
            YeHuModel yeHuModel = new YeHuModel();
            try
            {
                // Shadows the field with the full request address. With base B, xukezh 123, user u
                // and password p, it becomes B/GetYeHu?xukezh=123&username=u&pwd=p; arguments are
                // inserted exactly as received.
                string WebApiUrl = string.Format(@"{0}/GetYeHu?xukezh={1}&username={2}&pwd={3}", this.WebApiUrl, xukezh, userName, userPwd);
                // Same address without the pwd parameter, so the password is not written to the
                // log.
                log.Error(string.Format(@"{0}/GetYeHu?xukezh={1}&username={2}", this.WebApiUrl, xukezh, userName));
                string result = await WebApiUrl.RequestJsonGetMethod();
                log.Error(result);
                // Any other text passes this test, even text that is not JSON. GetTableJson then
                // returns null, yet StatusCode is still set to "1", so a success status does not
                // guarantee that Table was filled from valid data.
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    yeHuModel.StatusCode = "1";
                    yeHuModel.ErrorMessage = "";
                    yeHuModel.Table = JsonUtils.DeserializeJsonToList<IData_XCI_YeHu>(this.GetTableJson(Convert.ToString(result)));
                }
                else
                {
                    yeHuModel.StatusCode = "2";
                    yeHuModel.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                // This catch covers relay failures as well as deserialization errors. The log text
                // is the same in every lookup action, so the exception it carries is what tells
                // them apart.
                log.Error("用户登录出错，错误信息：", e);
                yeHuModel.StatusCode = "0";
                yeHuModel.ErrorMessage = e.Message;
            }
            return yeHuModel;
        }
        /// <summary>
        /// 根据车辆道路运输证号和业户编号（调用云联网WCF方法)
        /// </summary>
        /// <param name="CheLiangDLYSZH"></param>
        /// <param name="YeHuBH"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<CheLiangModel> GetCheLiangXX(string CheLiangDLYSZH, string YeHuBH)
        {
            // Follows the GetYeHu flow with the two keys as query parameters, returning vehicle
            // rows deserialized as IData_XCI_CheLiang.
            CheLiangModel xpsModel = new CheLiangModel();
            try
            {
                string WebApiUrl = string.Format(@"{0}/GetCheLiangXX?CheLiangDLYSZH={1}&YeHuBH={2}&username={3}&pwd={4}",
                    this.WebApiUrl, CheLiangDLYSZH, YeHuBH, userName, userPwd);
                string result = await WebApiUrl.RequestJsonGetMethod();
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    xpsModel.StatusCode = "1";
                    xpsModel.ErrorMessage = "";
                    xpsModel.Table = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(this.GetTableJson(Convert.ToString(result)));
                }
                else
                {
                    xpsModel.StatusCode = "2";
                    xpsModel.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                xpsModel.StatusCode = "0";
                xpsModel.ErrorMessage = e.Message;
            }
            return xpsModel;
        }

        /// <summary>
        /// 根据车牌号码牌照颜色（调用云联网WCF方法)
        /// </summary>
        /// <param name="ChePaiHM"></param>
        /// <param name="ChePaiYS"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<CheLiangModel> GetCheLiangXXByCP(string ChePaiHM, string ChePaiYS)
        {
            // Same flow as GetCheLiangXX, keyed by plate number and plate colour, with one more
            // failure case described below.
            CheLiangModel xpsModel = new CheLiangModel();
            try
            {
                string WebApiUrl = string.Format(@"{0}/GetCheLiangXXByCP?ChePaiHM={1}&ChePaiYS={2}&username={3}&pwd={4}",
                    this.WebApiUrl, ChePaiHM, ChePaiYS, userName, userPwd);
                string result = await WebApiUrl.RequestJsonGetMethod();
                // Besides empty text and the empty-table literal, this also treats the literal
                // relay error text "An error occurred while sending the request." as no data. That
                // text goes to status "2" rather than to JSON parsing.
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}" && Convert.ToString(result) != "An error occurred while sending the request.")
                {
                    xpsModel.StatusCode = "1";
                    xpsModel.ErrorMessage = "";
                    xpsModel.Table = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(this.GetTableJson(Convert.ToString(result)));
                }
                else
                {
                    xpsModel.StatusCode = "2";
                    // Appends the raw response so the caller can see what the relay returned; for
                    // a null or empty response the message is just the fixed text.
                    xpsModel.ErrorMessage = "未能获取到有效数据" + result;
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                xpsModel.StatusCode = "0";
                xpsModel.ErrorMessage = e.Message;
            }
            return xpsModel;
        }

        /// <summary>
        /// 备案车辆-业户列表信息(调用云联网WCF方法)
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<YeHuModel> GetYeHuGX(string xukezh, string kaishisj, string jiezhisj)
        {
            // The time range values go into the query as plain strings; nothing here parses or
            // checks them, so their format is whatever the remote service accepts.
            YeHuModel yeHuModel = new YeHuModel();
            try
            {
                string WebApiUrl = string.Format(@"{0}/GetYeHuGX?xukezh={1}&kaishisj={2}&jiezhisj={3}&username={4}&pwd={5}", this.WebApiUrl, xukezh, kaishisj, jiezhisj, userName, userPwd);
                string result = await WebApiUrl.RequestJsonGetMethod();
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    yeHuModel.StatusCode = "1";
                    yeHuModel.ErrorMessage = "";
                    yeHuModel.Table = JsonUtils.DeserializeJsonToList<IData_XCI_YeHu>(this.GetTableJson(Convert.ToString(result)));
                }
                else
                {
                    yeHuModel.StatusCode = "2";
                    yeHuModel.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                yeHuModel.StatusCode = "0";
                yeHuModel.ErrorMessage = e.Message;
            }
            return yeHuModel;
        }

        /// <summary>
        /// 备案车辆-车辆列表信息(调用云联网WCF方法)
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public async Task<CheLiangModel> GetCheLiangXXGX([FromBody] string[] paras)
        {
            // The body array must hold at least four values, in order CheLiangDLYSZH, xukezh,
            // kaishisj, jiezhisj. A shorter array throws IndexOutOfRangeException and a null body
            // throws NullReferenceException, and both come back as status "0".
            CheLiangModel model = new CheLiangModel();
            try
            {
                string WebApiUrl = string.Format(@"{0}/GetCheLiangXXGX?CheLiangDLYSZH={1}&xukezh={2}&kaishisj={3}&jiezhisj={4}&username={5}&pwd={6}", this.WebApiUrl, paras[0], paras[1], paras[2], paras[3], userName, userPwd);
                // Rebuilds the address without pwd for logging; the raw response is logged on the
                // next step as well.
                log.Error(string.Format(@"{0}/GetCheLiangXXGX?CheLiangDLYSZH={1}&xukezh={2}&kaishisj={3}&jiezhisj={4}&username={5}", this.WebApiUrl, paras[0], paras[1], paras[2], paras[3], userName));
                string result = await WebApiUrl.RequestJsonGetMethod();
                log.Error(result);
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 获取车辆说明书(调用云联网WCF方法)
        /// </summary>
        /// <param name="bianhao"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<CheLiangTBModel> GetCheLiangTBByBH(string bianhao)
        {
            // Same relay flow against GetCheLiangTBByBH, with rows deserialized into CheLiangTB
            // instead of the shared vehicle type.
            CheLiangTBModel model = new CheLiangTBModel();
            try
            {
                string WebApiUrl = string.Format(@"{0}/GetCheLiangTBByBH?bianhao={1}&username={2}&pwd={3}", this.WebApiUrl, bianhao, userName, userPwd);
                string result = await WebApiUrl.RequestJsonGetMethod();
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<CheLiangTB>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 获取车辆检验信息(调用云联网WCF方法)
        /// </summary>
        /// <param name="bianhao"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<CheLiangEBModel> GetCheLiangEBByBH(string bianhao)
        {
            // Same relay flow against GetCheLiangEBByBH, with rows deserialized into CheLiangEB.
            CheLiangEBModel model = new CheLiangEBModel();
            try
            {
                string WebApiUrl = string.Format(@"{0}/GetCheLiangEBByBH?bianhao={1}&username={2}&pwd={3}", this.WebApiUrl, bianhao, userName, userPwd);
                string result = await WebApiUrl.RequestJsonGetMethod();
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<CheLiangEB>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 获取车辆性能检测
        /// </summary>
        /// <param name="bianhao"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<CheLiangXingNengJianCeModel> GetCheLiangXNJCByBH(string bianhao)
        {
            // Same relay flow against GetCheLiangXNJCByBH, with rows deserialized into
            // CheLiangXingNengJianCe.
            CheLiangXingNengJianCeModel model = new CheLiangXingNengJianCeModel();
            try
            {
                string WebApiUrl = string.Format(@"{0}/GetCheLiangXNJCByBH?bianhao={1}&username={2}&pwd={3}", this.WebApiUrl, bianhao, userName, userPwd);
                string result = await WebApiUrl.RequestJsonGetMethod();
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<CheLiangXingNengJianCe>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 获取车辆备案信息根据车牌号
        /// </summary>
        /// <param name="chepaiList"></param>
        /// <param name="chepaiys"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<CheLiangModel> GetCheLiangXXPL(string chepaiList, string chepaiys)
        {
            // chepaiList is forwarded as one ChePaiHM value without splitting, so any list format
            // is left to the remote service to interpret.
            CheLiangModel model = new CheLiangModel();
            try
            {
                string WebApiUrl = string.Format(@"{0}/GetCheLiangXXPL?ChePaiHM={1}&ChePaiYS={2}&username={3}&pwd={4}", this.WebApiUrl, chepaiList, chepaiys, userName, userPwd);
                string result = await WebApiUrl.RequestJsonGetMethod();
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 修改业户信息
        /// </summary>
        /// <param name="yList"></param>
        /// <returns></returns>
        [HttpPost]
        public string UpdateYeHuInfo(List<IData_XCI_YeHu> yList)
        {
            // Returns the manager's own string on success and the exception message on failure, so
            // the caller gets text in both cases and has to tell them apart by content.
            try
            {
                return manage.UpdateYeHuInfo(yList);
            }
            catch (Exception ex)
            {
                log.Error("更新业户信息异常在controller中", ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 更新车辆信息
        /// </summary>
        /// <param name="pList">0 IData_XCI_CheLiang对应的数组, 1 companyId, 2 userId </param>
        [HttpPost]
        public void UpdateCarinfo(List<object> pList)
        {
            // pList must hold three items: index 0 is converted to a string and parsed as a JSON
            // array of vehicles, and indexes 1 and 2 are the company and user ids passed to the
            // manager in that order. Too few items throw ArgumentOutOfRangeException from the list
            // indexer.
            try
            {
                var carList = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(Convert.ToString(pList[0]));
                var companyId = Convert.ToString(pList[1]);
                var userId = Convert.ToString(pList[2]);
                manage.UpdateYGTCarInfo(carList, companyId, userId);
            }
            catch (Exception ex)
            {
                // Unlike the other actions, failures are not turned into a status or a message;
                // they leave the action and reach the Web API pipeline.
                throw ex;
            }
        }

        /// <summary>
        /// 查询单辆车
        /// </summary>
        /// <param name="VNum">车辆的VIN</param>
        /// <param name="Owner">用户编号</param>
        /// <returns></returns>
        [HttpGet]
        public IData_XCI_CheLiang GetCheLiangforVehicleNumber(string VNum, string Owner)
        {
            // Returns whatever the manager returns, or null after logging if it throws, so a null
            // result may mean an error.
            try
            {
                return manage.GetCheLiangforVehicleNumber(VNum, Owner);

            }
            catch (Exception ex)
            {
                log.Error("查询车辆信息出错，错误信息：", ex);
                return null;
            }
        }
        
        /// <summary>
        /// 查询单辆车 增加review模式
        /// </summary>
        /// <param name="VNum">车辆的VIN</param>
        /// <param name="Owner">用户编号</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetCheLiangListforVehicleNumber(string VNum, string Owner)
        {
            try
            {
                // A successful lookup is wrapped in a 200 response through Ok.
                return Ok(manage.GetCheLiangListforVehicleNumber(VNum, Owner));
            }
            catch (Exception ex)
            {
                log.Error("查询车辆信息出错，错误信息：", ex);
                // On an exception the action returns null and not an IHttpActionResult, after
                // logging the error.
                return null;
            }
        }

        /// <summary>
        /// 车辆基础信息同步
        /// </summary>
        /// <param name="companyId">公司id</param>
        /// <param name="userId">用户id</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult SetYGTCarListToTMS(string companyId, string userId)
        {
            try
            {
                // Both success and failure produce a 200 response; on failure its body is the
                // exception message, so callers have to inspect the content.
                return Ok(manage.SetYGTCarListToTMS(companyId, userId));
            }
            catch (Exception ex)
            {
                return Ok(ex.Message);
            }
        }

        /// <summary>
        /// POST form of the same synchronization, with paras[0] as companyId and paras[1] as
        /// userId; an array with fewer than two values throws inside the try and comes back as Ok
        /// with the message.
        /// </summary>
        [HttpPost]
        public IHttpActionResult SetYGTCarListToTMS(string[] paras)
        {
            try
            {
                return Ok(manage.SetYGTCarListToTMS(paras[0], paras[1]));
            }
            catch (Exception ex)
            {
                return Ok(ex.Message);
            }
        }

        /// <summary>
        /// 获取业户设计注册地联系人和电话
        /// </summary>
        /// <param name="companyId">公司id</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetSys_CompanyMapping(string companyId)
        {
            try
            {
                // Follows the SetYGTCarListToTMS pattern, except that this action also logs the
                // exception before returning its message inside Ok.
                return Ok(manage.GetSys_CompanyMapping(companyId));
            }
            catch (Exception ex)
            {
                log.Error("读取map异常", ex);
                return Ok(ex.Message);
            }
        }




        #endregion

        #region 调用云联网Web服务方法 2015.12.02
        /// <summary>
        /// 根据许可证查询业户信息(调用云联网Web服务方法) 2015.12.02
        /// </summary>
        /// <param name="list">web方法名，web方法参数List数组</param>
        /// <returns></returns>
        [HttpPost]
        public string GetWSString(List<object> list)
        {
            // Generic pass-through: list[0] is the remote method name, and list[1] is converted to
            // a string and parsed as a JSON string array of positional arguments. The configured
            // credentials are not appended here, so the caller has to supply every argument the
            // remote method takes. A null result becomes an empty string, and any exception
            // becomes its message text.
            try
            {
                string methodName = Convert.ToString(list[0]);
                string[] args = JsonUtils.DeserializeJsonToObject<string[]>(Convert.ToString(list[1]));
                // Uses the configuration field directly, since this method declares no local
                // address variable.
                object result = WSHelper.InvokeWebService(WebApiUrl, methodName, args);
                if (result != null)
                {
                    return Convert.ToString(result);
                }
                return "";
            }
            catch (Exception e)
            {
                log.Error("ygt接口异常", e);
                return e.Message;
            }
        }
        /// <summary>
        /// 根据许可证查询业户信息(调用云联网web服务方法) 2015.12.02
        /// </summary>
        /// <param name="xukezh"></param>
        /// <returns></returns>
        [HttpGet]
        public YeHuModel GetYeHuWebService(string xukezh)
        {
            // Same contract and status codes as GetYeHu, but synchronous through WSHelper. The
            // argument array must match the remote method's parameter order: license number, then
            // user name, then password.
            YeHuModel yeHuModel = new YeHuModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetYeHu", new[]{
                   xukezh,userName,userPwd
                });
                // The result object is converted to text before the checks, so a null result
                // becomes an empty string and goes to status "2".
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    yeHuModel.StatusCode = "1";
                    yeHuModel.ErrorMessage = "";
                    yeHuModel.Table = JsonUtils.DeserializeJsonToList<IData_XCI_YeHu>(this.GetTableJson(Convert.ToString(result)));
                }
                else
                {
                    yeHuModel.StatusCode = "2";
                    yeHuModel.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                yeHuModel.StatusCode = "0";
                yeHuModel.ErrorMessage = e.Message;
            }
            return yeHuModel;
        }
        /// <summary>
        /// 根据车辆道路运输证号和业户编号（调用云联网web服务方法） 2015.12.02
        /// </summary>
        /// <param name="CheLiangDLYSZH"></param>
        /// <param name="YeHuBH"></param>
        /// <returns></returns>
        [HttpGet]
        public CheLiangModel GetCheLiangXXWebService(string CheLiangDLYSZH, string YeHuBH)
        {
            // Web service form of GetCheLiangXX; positional order is CheLiangDLYSZH, YeHuBH, user
            // name, password.
            CheLiangModel xpsModel = new CheLiangModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetCheLiangXX", new[]
                {
                    CheLiangDLYSZH,YeHuBH,userName,userPwd
                });
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    xpsModel.StatusCode = "1";
                    xpsModel.ErrorMessage = "";
                    xpsModel.Table = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(this.GetTableJson(Convert.ToString(result)));
                }
                else
                {
                    xpsModel.StatusCode = "2";
                    xpsModel.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                xpsModel.StatusCode = "0";
                xpsModel.ErrorMessage = e.Message;
            }
            return xpsModel;
        }

        /// <summary>
        /// 根据车牌号码牌照颜色（调用云联网WEB服务方法） 2015.12.02
        /// </summary>
        /// <param name="ChePaiHM"></param>
        /// <param name="ChePaiYS"></param>
        /// <returns></returns>
        [HttpGet]
        public CheLiangModel GetCheLiangXXByCPWebService(string ChePaiHM, string ChePaiYS)
        {
            // Web service form of GetCheLiangXXByCP. Unlike the async action, it applies only the
            // empty and empty-table checks, and its status "2" message does not include the raw
            // result.
            CheLiangModel xpsModel = new CheLiangModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetCheLiangXXByCP", new[]
                {
                    ChePaiHM,ChePaiYS,userName,userPwd
                });

                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    xpsModel.StatusCode = "1";
                    xpsModel.ErrorMessage = "";
                    xpsModel.Table = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(this.GetTableJson(Convert.ToString(result)));
                }
                else
                {
                    xpsModel.StatusCode = "2";
                    xpsModel.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                xpsModel.StatusCode = "0";
                xpsModel.ErrorMessage = e.Message;
            }
            return xpsModel;
        }

        /// <summary>
        /// 备案车辆-业户列表信息(调用云联网web服务方法） 2015.12.02
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public YeHuModel GetYeHuGXWebService([FromBody] string[] paras)
        {
            // The body array needs at least three values, passed in the same order as GetYeHuGX's
            // parameters before the credentials; fewer values give status "0".
            YeHuModel yeHuModel = new YeHuModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetYeHuGX", new[]
                {
                    paras[0],paras[1],paras[2],userName,userPwd
                });
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    yeHuModel.StatusCode = "1";
                    yeHuModel.ErrorMessage = "";
                    yeHuModel.Table = JsonUtils.DeserializeJsonToList<IData_XCI_YeHu>(this.GetTableJson(Convert.ToString(result)));
                }
                else
                {
                    yeHuModel.StatusCode = "2";
                    yeHuModel.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                yeHuModel.StatusCode = "0";
                yeHuModel.ErrorMessage = e.Message;
            }
            return yeHuModel;
        }

        /// <summary>
        /// 备案车辆-车辆列表信息(调用云联网web服务方法）
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public CheLiangModel GetCheLiangXXGXWebService([FromBody] string[] paras)
        {
            // The body array needs at least four values, in the order GetCheLiangXXGX puts in its
            // query, followed by the credentials; nothing is logged on the success path here.
            CheLiangModel model = new CheLiangModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetCheLiangXXGX", new[]
                {
                    paras[0],paras[1],paras[2],paras[3],userName,userPwd
                });
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(jsonStr);
                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 获取车辆说明书(调用云联网web服务方法）
        /// </summary>
        /// <param name="bianhao"></param>
        /// <returns></returns>
        [HttpGet]
        public CheLiangTBModel GetCheLiangTBByBHWebService(string bianhao)
        {
            // Web service form of GetCheLiangTBByBH; the single number is followed by user name
            // and password.
            CheLiangTBModel model = new CheLiangTBModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetCheLiangTBByBH", new[]
                {
                    bianhao,userName,userPwd
                });
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<CheLiangTB>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 获取车辆检验信息(调用云联网web服务方法）
        /// </summary>
        /// <param name="bianhao"></param>
        /// <returns></returns>
        [HttpGet]
        public CheLiangEBModel GetCheLiangEBByBHWebService(string bianhao)
        {
            // Web service form of GetCheLiangEBByBH, with the same argument order and status
            // handling.
            CheLiangEBModel model = new CheLiangEBModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetCheLiangEBByBH", new[]
                {
                    bianhao,userName,userPwd
                });
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<CheLiangEB>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 获取车辆性能检测(调用云联网web服务方法）
        /// </summary>
        /// <param name="bianhao"></param>
        /// <returns></returns>
        [HttpGet]
        public CheLiangXingNengJianCeModel GetCheLiangXNJCByBHWebService(string bianhao)
        {
            // Web service form of GetCheLiangXNJCByBH, with the same argument order and status
            // handling.
            CheLiangXingNengJianCeModel model = new CheLiangXingNengJianCeModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetCheLiangXNJCByBH", new[]
                {
                    bianhao,userName,userPwd
                });
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<CheLiangXingNengJianCe>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// 获取车辆备案信息根据车牌号
        /// </summary>
        /// <param name="argList">0 车牌号, 1 车牌颜色</param>
        /// <returns></returns>
        [HttpPost] //2015.12.02 改httppost
        public CheLiangModel GetCheLiangXXPLWebService(List<string> argList)
        {
            // argList[0] is the plate number value and argList[1] the plate colour. A list with
            // fewer than two items throws ArgumentOutOfRangeException from the List indexer, which
            // is caught and reported as status "0".
            CheLiangModel model = new CheLiangModel();
            try
            {
                object result = WSHelper.InvokeWebService(WebApiUrl, "GetCheLiangXXPL",
                    new[] { argList[0], argList[1], userName, userPwd });
                if (!string.IsNullOrEmpty(Convert.ToString(result)) && Convert.ToString(result) != "{\"Table\":]}")
                {
                    model.StatusCode = "1";
                    model.ErrorMessage = "";
                    var jsonStr = this.GetTableJson(Convert.ToString(result));
                    model.Table = JsonUtils.DeserializeJsonToList<IData_XCI_CheLiang>(jsonStr);

                }
                else
                {
                    model.StatusCode = "2";
                    model.ErrorMessage = "未能获取到有效数据";
                }
            }
            catch (Exception e)
            {
                log.Error("用户登录出错，错误信息：", e);
                model.StatusCode = "0";
                model.ErrorMessage = e.Message;
            }
            return model;
        }
        /// <summary>
        /// Looks up an operator through the manager by license number and name, with no relay
        /// involved. It returns the manager's result, or null after logging if the manager throws.
        /// </summary>
        [HttpGet]
        /// <summary>
        /// 业户个数判断需要
        /// </summary>
        /// <param name="XuKeZheng"></param>
        /// <param name="YeHuName"></param>
        /// <returns></returns>
        public IData_XCI_YeHu GetYeHuInfo(string XuKeZheng, string YeHuName)
        {
            try
            {
                var model = manage.GetYeHuInfo(XuKeZheng, YeHuName);
                return model;
            }
            catch (Exception ex)
            {
                log.Error("查询yehu信息出错，错误信息：", ex);
                return null;
            }
        }
        #endregion
    }

}
