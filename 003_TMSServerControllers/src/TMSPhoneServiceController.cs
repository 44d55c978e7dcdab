/*
 * Serves the phone client's HTTP API under /api/TMSPhoneService/[action]. Each action passes its
 * query or body arguments to one of the manager objects held in fields, then wraps the result in a
 * response envelope: code "0" on success or "-1" on failure, a message, and a data or datas
 * payload. Most actions catch exceptions themselves and turn them into a "-1" envelope carrying
 * the exception text, so the client usually gets HTTP 200 either way. Paged actions load the full
 * list, compute totals with GetPages, then sort and cut out one page with Skip and Take. One
 * action calls an outside traffic-violation service using configuration settings, and another
 * reads a dictionary table directly and logs failures through the static log field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Reflection;
using System.Configuration;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using log4net;
using TMS.Core.DataService;
using TMS.Core.Model;
using TMS.Core.Common;
using TMS.Core.Server.Manage;
using System.Linq;
using TMS.Core.Server.WebAPI;
using TMS.Core.Utility;

namespace TMS.Server.Controllers
{
    /// <summary>
    /// Web API routes by action name here, so each public method below is an endpoint. Its HTTP
    /// verb comes from its attribute or, where there is none, from a leading Get in the method
    /// name.
    /// </summary>
    public class TMSPhoneServiceController : ApiController
    {
        #region 对象定义
        /// <summary>
        /// Every manager below is created along with the controller. Web API builds a new
        /// controller for each request by default, so each request gets its own set of these
        /// instances.
        /// </summary>
        private AccountManage _manage = new AccountManage();
        private SystemManagement _SystemManagement = new SystemManagement();
        private VehicleInfoManage _VehicleInfoManage = new VehicleInfoManage();
        private NewVehAdd _NewVehAdd = new NewVehAdd();
        private VehLossManagement _VehLossManagement = new VehLossManagement();
        private VehicleIncomeManage _VehicleIncome = new VehicleIncomeManage();
        private InsuranceMagement _InsuranceMagement = new InsuranceMagement();
        private CheckVehManagement _CheckVehManagement = new CheckVehManagement();
        private OperationsManagement _OperationsManagement = new OperationsManagement();
        private UserMessageManage _MessageManage = new UserMessageManage();
        #endregion

        /// <summary>
        /// Builds a DataTable with one column per public property of the first element's runtime
        /// type, then one row per element with the values in the same property order. A list of two
        /// objects with properties Id and Name gives columns Id and Name and two rows.
        /// </summary>
        public DataTable ToDataTable<T>(List<T> list)
        {
            DataTable dt = new DataTable();
            // An empty list returns a table with no columns and no rows.
            if (list.Count > 0)
            {
                // Columns are taken only from element zero. Every later element is read through
                // these same PropertyInfo objects, so all elements must share that type.
                var columns = list[0].GetType().GetProperties();
                foreach (var col in columns)
                {
                    dt.Columns.Add(col.Name, col.PropertyType);
                }
                for (int i = 0; i < list.Count; i++)
                {
                    ArrayList tempList = new ArrayList();
                    foreach (var col in columns)
                    {
                        // The values are gathered in the same order as the columns were added,
                        // which is the positional order that LoadDataRow expects.
                        object obj = col.GetValue(list[i], null);
                        tempList.Add(obj);
                    }
                    object[] array = tempList.ToArray();
                    // Passing true accepts the changes at once, so the loaded rows are in the
                    // Unchanged state rather than Added.
                    dt.LoadDataRow(array, true);
                }
            }
            return dt;
        }


        #region 　接口（/api/TMSPhoneService/[action]）
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="loginM"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UserLogin([FromBody]LoginModel loginM)
        {
            ApiModel<Sys_User> apiModel = new ApiModel<Sys_User>();
            try
            {
                // A null body makes the ToString call throw. That lands in the catch block, which
                // returns code "-1" with the exception text.
                if (!string.IsNullOrEmpty(loginM.ToString()))
                {
                    // The account manager returns null when the user name and password do not
                    // match, which is the only case reported as a login failure.
                    var sysUser = _manage.Login(loginM.UserName, loginM.password);
                    if (sysUser == null)
                    {
                        apiModel.code = "-1";
                        apiModel.message = "用户名或密码错误！";
                        // An empty object rather than null keeps a data field present in the JSON,
                        // so clients can always read it.
                        apiModel.data = new object();
                    }
                    else
                    {
                        apiModel.code = "0";
                        apiModel.message = "登陆成功！";
                        apiModel.data = sysUser;
                    }
                }
                else
                {
                    apiModel.code = "-1";
                    apiModel.message = "没有接收到客户端传来的信息，请确保参数名正确！";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return Ok(apiModel);
        }
        [HttpPost]
        public ApiModel<Sys_User> ChanagePassword([FromBody] Sys_User passwordM)
        {
            ApiModel<Sys_User> apiModel = new ApiModel<Sys_User>();
            try
            {
                if (!string.IsNullOrEmpty(passwordM.ToString()))
                {
                    // UserId, Password and Remark are taken from the posted Sys_User. The
                    // manager's returned text becomes the message as it is, and the code is "0"
                    // whenever no exception occurs, so clients must read the message to learn the
                    // outcome.
                    var sysUser = _manage.ChangePassword(passwordM.UserId, passwordM.Password, passwordM.Remark);
                    apiModel.code = "0";
                    apiModel.message = sysUser;
                    apiModel.data = new object();
                }
                else
                {
                    apiModel.code = "-1";
                    apiModel.message = "没有接收到客户端传来的信息，请确保参数名正确！";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<Sys_User> GetUserInfo(string userSign, int type)
        {
            ApiModel<Sys_User> apiModel = new ApiModel<Sys_User>();
            try
            {
                // userSign and type pass through unchanged. Any non-null result is returned as the
                // data.
                var users = _manage.getUserInfoByUserNameOrPhone(userSign, type);
                if (users != null)
                {
                    apiModel.code = "0";
                    apiModel.message = "获取成功";
                    apiModel.data = users;
                }
                else
                {
                    // A failed lookup is still reported with code "0". Clients must tell found
                    // from not found by the data payload or the message, not by the code.
                    apiModel.code = "0";
                    apiModel.message = "未获取到数据，可能的原因是查找条件不符合或者请求的type的格式不正确";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message; ;
                apiModel.data = new object();
            }
            return apiModel;
        }

        /// <summary>
        /// 获取车辆信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="vehicleNum"></param>
        /// <param name="phone"></param>
        /// <param name="fullName"></param>
        /// <param name="others"></param>
        /// <returns></returns>
        [HttpGet]
        public apiListModel<VehServerModel> GetVehicleInfo(string companyId, string vehicleNum, string phone, string fullName, string others)
        {
            apiListModel<VehServerModel> apiModel = new apiListModel<VehServerModel>();
            try
            {
                // All five filters are passed to the vehicle manager exactly as received from the
                // query string, including nulls for omitted parameters.
                var veh = _VehicleInfoManage.getDataByData(companyId, vehicleNum, phone, fullName, others);
                if (veh.Count() > 0)
                {
                    apiModel.code = "0";
                    apiModel.message = "获取成功,获取数量：" + veh.Count();
                    // The datas payload holds a list of object, so each VehServerModel is copied
                    // into a new list instead of assigning the result directly.
                    IList<object> list = new List<object>();
                    foreach (var item in veh)
                    {
                        list.Add(item);
                    }
                    apiModel.datas = list;
                }
                else
                {
                    // An empty result is a success with an empty datas list, not an error.
                    apiModel.code = "0";
                    apiModel.message = "获取成功";
                    apiModel.datas = new List<object>();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.datas = new List<object>();
            }
            return apiModel;
        }

        /// <summary>
        /// 获取公司名称
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<Sys_Company> GetCompanyInfo(string companyId)
        {
            ApiModel<Sys_Company> apiModel = new ApiModel<Sys_Company>();
            try
            {
                // A null result means no company matched the id. That is still answered with code
                // "0" and an empty data object.
                var comInfo = _manage.getCompanyInfoByCompanyId(companyId);
                if (comInfo != null)
                {
                    apiModel.code = "0";
                    apiModel.message = "获取成功";
                    apiModel.data = comInfo;
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "获取成功,但未获取到任何数据";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }


        /// <summary>
        /// 获取角色对应的赞助车辆公司
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [HttpGet]
        public apiListModel<Sys_Company> GetUnionCompanyByUser(string userId)
        {
            apiListModel<Sys_Company> apiModel = new apiListModel<Sys_Company>();
            IList<Sys_Company> list = new List<Sys_Company>();
            try
            {
                // The manager's sequence is materialized once with ToList, so the count check and
                // the copy loop work on the same items.
                list = _manage.getCorrelationCompany(userId).ToList();
                if (list.Count() > 0)
                {
                    apiModel.code = "0";
                    apiModel.message = "获取数据成功";
                    IList<object> obj = new List<object>();
                    foreach (var item in list)
                    {
                        obj.Add(item);
                    }
                    apiModel.datas = obj;
                }
                else
                {
                    // Unlike the vehicle lookup, an empty result here is reported as failure code
                    // "-1".
                    apiModel.code = "-1";
                    apiModel.message = "未获取到任何数据";
                    apiModel.datas = new List<object>();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.datas = new List<object>();
            }
            return apiModel;
        }

        /// <summary>
        /// 获取车辆类型
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public JsonResult<JsonResultData> GetIllegalVehicleType()
        {
            try
            {
                // Opens a new Entities context for this call and keeps only rows that match every
                // condition: dictionary type "1", code VehicleType, owner "7", status 1 and a null
                // Remark.
                var dataObj = new Entities().Sys_Dictionary.Where(o => o.DictType == "1" && o.DictCode == "VehicleType" && o.Owner == "7" && o.Status == 1 && o.Remark == null).ToList();
                var ja = new Newtonsoft.Json.Linq.JArray();
                if (dataObj != null)
                {
                    foreach (var item in dataObj)
                    {
                        var jo = new Newtonsoft.Json.Linq.JObject();
                        // Each row becomes a value/text pair (ItemCode, ItemName), a shape suited
                        // to filling a drop-down list on the client.
                        jo.Add("value", item.ItemCode);
                        jo.Add("text", item.ItemName);
                        ja.Add(jo);
                    }
                }

                // The JArray goes through JsonResultHelper, so this action answers in the
                // JsonResultData shape rather than the ApiModel envelope used elsewhere.
                return Json<JsonResultData>(JsonResultHelper.GetSuccessResult("获取车辆类型成功！", ja));
            }
            catch (Exception ex)
            {
                // This is the only action that writes to the log. The client receives a fixed
                // failure message instead of the exception text.
                log.Error("查询车辆类型异常", ex);
                return Json<JsonResultData>(JsonResultHelper.GetFailureResult("查询车辆类型异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 获取车辆详情信息
        /// </summary>
        /// <param name="vehicleNum"></param>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<VehServerModel> GetVehicleInfoByNum(string vehicleNum)
        {
            ApiModel<VehServerModel> apiModel = new ApiModel<VehServerModel>();
            try
            {
                // Looks up a single vehicle by its number. Null means none matched, and that is
                // answered with code "0" and an empty object.
                var veh = _VehicleInfoManage.getDataByVehNum(vehicleNum);
                if (veh != null)
                {
                    apiModel.code = "0";
                    apiModel.message = "获取成功";
                    apiModel.data = veh;
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "获取成功,但未获取到任何数据";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }

        /// <summary>
        /// 违章记录
        /// </summary>
        /// <param name="vehicleNum"></param>
        /// <param name="vehicleType"></param>
        /// <param name="engineNo"></param>
        /// <param name="frameNo"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<apiListModel<PeccancyDetailModel>> GetIllegalRecord(string vehicleNum, string vehicleType, string engineNo, string frameNo)
        {
            apiListModel<PeccancyDetailModel> apiModel = new apiListModel<PeccancyDetailModel>();
            try
            {
                // A new HttpClient is created for each call. The app key and the base URL are read
                // from the apiID and illegalApiUrl application settings.
                var httpClient = new HttpClient();
                var appKey = ConfigurationManager.AppSettings["apiID"];
                // The plate is split into its first character and the rest. For "X1234", lsprefix
                // is "X" and lsnum is "1234". A null or empty vehicleNum makes Substring throw,
                // which the catch block turns into a "-1" reply. lstype is sent empty.
                var requestUrl = string.Format(ConfigurationManager.AppSettings["illegalApiUrl"] + "?appkey={0}&carorg=xian&lsprefix={1}&lsnum={2}&lstype=&frameno={3}&engineno={4}&iscity=1",
                    appKey, vehicleNum.Substring(0, 1), vehicleNum.Substring(1, vehicleNum.Length - 1), frameNo, engineNo);
                // A non-success HTTP status from the remote service makes GetStringAsync throw,
                // which also ends in the catch block.
                var responseString = await httpClient.GetStringAsync(requestUrl);
                var ipResult = JsonUtils.DeserializeJsonToObject<PeccancyModel>(responseString);
                // Any msg other than the empty string is treated as an error and passed on to the
                // client, and that includes a null msg.
                if (ipResult.msg != "")//如果出错
                {
                    apiModel.code = "-1";
                    apiModel.message = "服务器返回错误：" + ipResult.msg;
                    apiModel.datas = new List<object>();
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功：" + ipResult.msg;
                    IList<object> list = new List<object>();
                    // On success, each entry of result.list is copied into the datas list in the
                    // order the remote service returned it.
                    foreach (var item in ipResult.result.list)
                    {
                        list.Add(item);
                    }
                    apiModel.datas = list;

                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.datas = new List<object>();
            }
            return apiModel;
        }

        /// <summary>
        /// 更新车辆牌照变更
        /// </summary>
        /// <param name="vehicleNum"></param>
        /// <param name="engineNo"></param>
        /// <param name="frameNo"></param>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<Veh_PropertyLicense> UpdateVehicleEFNo(string vehicleNum, string engineNo, string frameNo)
        {
            ApiModel<Veh_PropertyLicense> apiModel = new ApiModel<Veh_PropertyLicense>();
            try
            {
                // The manager returns the updated license record, or null when no vehicle matches
                // vehicleNum. Only null is reported as failure here.
                var veh = _VehicleInfoManage.UpdateVehicleEFNo(vehicleNum, engineNo, frameNo);
                if (veh != null)
                {
                    apiModel.code = "0";
                    apiModel.message = "修改成功";
                    apiModel.data = veh;
                }
                else
                {
                    apiModel.code = "-1";
                    apiModel.message = "未找到需要修改的车辆信息";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }

        /// <summary>
        /// 获取通知公告
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ApiModel<Sys_Notice> GetNotice(string userId)
        {
            ApiModel<Sys_Notice> apiModel = new ApiModel<Sys_Notice>();
            try
            {
                // Fetches the notice for the given user. A null result is still reported with code
                // "0" and an empty data object.
                var notice = _manage.getNoticeByUserid(userId);
                if (notice != null)
                {
                    apiModel.code = "0";
                    apiModel.message = "获取成功";
                    apiModel.data = notice;
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "获取成功,但未获取到任何数据";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }

        /// <summary>
        /// 添加建议
        /// </summary>
        /// <param name="advice"></param>
        /// <returns></returns>
        [HttpPost]
        public ApiModel<Sys_AdviceFeedback> AddAdvice([FromBody]Sys_AdviceFeedback advice)
        {
            ApiModel<Sys_AdviceFeedback> apiModel = new ApiModel<Sys_AdviceFeedback>();
            try
            {
                if (!string.IsNullOrEmpty(advice.ToString()))
                {
                    // Only UserId and UserAdvice are taken from the posted feedback record. The
                    // manager's returned text becomes the message, and the code is "0".
                    var advices = _manage.AddAdvice(advice.UserId, advice.UserAdvice);
                    apiModel.code = "0";
                    apiModel.message = advices;
                    apiModel.data = new object();
                }
                else
                {
                    apiModel.code = "-1";
                    apiModel.message = "没有接收到客户端传来的信息，请确保参数名正确！";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }

        /// <summary>
        /// 车辆新增
        /// </summary>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<MonthModel> GetXinCheGuaPaiByPage(string companyId, int pageNum, int pageSize)
        {
            MonthModel pageData = new MonthModel();
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // An empty name filter is passed, so the whole list for companyId is loaded before
                // any paging is done.
                var list = _NewVehAdd.getDataByName("", companyId);
                if (list.Count() > 0)
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功";
                    pageData.PageNum = pageNum;
                    pageData.PageSize = pageSize;
                    // 25 records with pageSize 10 give TotalPage 3, while TotalCount is 25.
                    pageData.TotalPage = GetPages(list.Count(), pageSize);
                    pageData.TotalCount = list.Count();
                    IList<object> tempResult = new List<object>();
                    // Sorting by Id keeps the page boundaries stable between calls. pageNum 2 with
                    // pageSize 10 skips 10 items and takes the next 10. A pageNum past the last
                    // page returns an empty page with the totals still filled in.
                    var temp = list.OrderBy(m => m.Id).Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();
                    foreach (var item in temp)
                    {
                        tempResult.Add(item);
                    }
                    pageData.PageData = tempResult;
                    apiModel.data = pageData;
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功,但未接收到数据";
                    // The empty case echoes the requested page number and size back to the client.
                    pageData.PageNum = pageNum;
                    pageData.PageSize = pageSize;
                    pageData.TotalPage = 0;
                    pageData.TotalCount = 0;
                    pageData.PageData = new List<object>();
                    apiModel.data = pageData;
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                // On an exception, data becomes an empty list rather than a MonthModel.
                apiModel.data = new List<object>();
            }
            return apiModel;
        }

        /// <summary>
        /// 报损车辆
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<MonthModel> GetLossVehicleByPage(string companyId, int pageNum, int pageSize)
        {
            MonthModel pageData = new MonthModel();
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // Loads every loss record for the company with an empty name filter. Paging then
                // follows the same Id-ordered Skip and Take used for new vehicles.
                var manage = _VehLossManagement.getLossList("", companyId);
                if (manage.Count() > 0)
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功";
                    pageData.PageNum = pageNum;
                    pageData.PageSize = pageSize;
                    pageData.TotalPage = GetPages(manage.Count(), pageSize);
                    pageData.TotalCount = manage.Count();
                    IList<object> tempResult = new List<object>();
                    var temp = manage.OrderBy(m => m.Id).Skip((pageNum - 1) * pageSize).Take(pageSize).ToList();
                    foreach (var item in temp)
                    {
                        tempResult.Add(item);
                    }
                    pageData.PageData = tempResult;
                    apiModel.data = pageData;
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功,但未接收到数据";
                    // Unlike the new-vehicle listing, the empty case sets PageNum and PageSize to
                    // 0 instead of echoing the request.
                    pageData.PageNum = 0;
                    pageData.PageSize = 0;
                    pageData.TotalPage = 0;
                    pageData.TotalCount = 0;
                    pageData.PageData = new List<object>();
                    apiModel.data = pageData;
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new List<object>();
            }
            return apiModel;
        }

        /// <summary>
        /// 广告图片
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public apiListModel<ADPicture> GetADPicture()
        {
            apiListModel<ADPicture> apiModel = new apiListModel<ADPicture>();
            try
            {
                // Takes no parameters. All advertisement pictures the system manager returns are
                // sent back in its order.
                var ad = _SystemManagement.getAdPicture();
                if (ad.Count() > 0)
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功";
                    IList<object> ads = new List<object>();
                    foreach (var item in ad)
                    {
                        ads.Add(item);
                    }
                    apiModel.datas = ads;
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功,但未接收到数据";
                    apiModel.datas = new List<object>();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.datas = new List<object>();
            }
            return apiModel;
        }

        [HttpPost]
        public IHttpActionResult SaveUserSetting([FromBody] SetModel model)
        {
            ApiModel<User_Setting> apiModel = new ApiModel<User_Setting>();
            try
            {
                // The posted SetModel goes to the system manager as it is. A null result is
                // reported as "新增失败" with code "-1".
                var res = _SystemManagement.createUserSetting(model);
                if (res != null)
                {
                    apiModel.code = "0";
                    apiModel.message = "新增成功";
                    apiModel.data = res;
                }
                else
                {
                    apiModel.code = "-1";
                    apiModel.message = "新增失败";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return Ok(apiModel);
        }

        /// <summary>
        /// 查询系统设置
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<SetResultModel> GetUserSetting(string userId, string key)
        {
            ApiModel<SetResultModel> apiModel = new ApiModel<SetResultModel>();
            try
            {
                var res = _SystemManagement.getUserSetting(userId, key);
                if (res != null)
                {
                    // Only the Value of the stored setting is copied into a SetResultModel, so no
                    // other field of the setting record reaches the client.
                    var temp = new SetResultModel();
                    temp.Value = res.Value;
                    apiModel.code = "0";
                    apiModel.message = "查询成功";
                    apiModel.data = temp;
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功,但未接收到数据";
                    apiModel.data = new object();
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }

        /// <summary>
        /// 获取当前Android设备版本信息
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<ApplicationVersion> getApplicationVersion()
        {
            ApiModel<ApplicationVersion> apiModel = new ApiModel<ApplicationVersion>();
            try
            {
                // Returns whatever version record the system manager holds. A null result is code
                // "0" with an empty data object.
                var res = _SystemManagement.getApplicationVersion();
                if (res != null)
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功";
                    apiModel.data = res;
                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "查询成功,但未接收到数据";
                    apiModel.data = new object(); ;
                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }

        /// <summary>
        /// 获取月度业务统计
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public apiListDataTableModel GetMonthBusinessStatistics(string year, string month, string owner)
        {
            apiListDataTableModel apiModel = new apiListDataTableModel();
            // There is no try/catch here, so an exception escapes to the Web API pipeline instead
            // of becoming a "-1" envelope. The whole envelope is built by the income manager.
            apiModel = _VehicleIncome.GetBusinessAggregatedMonthforAndroid(year, month, owner);
            return apiModel;
        }

        /// <summary>
        /// 获取月进度统计
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        [HttpGet]
        public apiListDataTableModel GetIntegratedServiceMoney(string year, string month, string owner)
        {
            apiListDataTableModel apiModel = new apiListDataTableModel();
            // Same pass-through as the monthly statistics. No HttpGet-specific handling beyond the
            // attribute, and no exception handling.
            apiModel = _VehicleIncome.GetBusinessByMonthforAndroid(year, month, owner);
            return apiModel;
        }

        /// <summary>
        /// 获取当前月份保险信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="vehicleNumber"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetCurMonthBaoXian(string companyId, string vehicleNumber, string type, int pageNum, int pageSize)
        {
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // Year and month come from the server's local clock as plain integers turned into
                // strings. March is sent as "3", not "03".
                var temp = _InsuranceMagement.getInsuranceVehDetail(DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), type, companyId, vehicleNumber);
                apiModel.code = "0";
                apiModel.message = "查询成功";
                MonthModel pageData = new MonthModel();
                pageData.PageNum = pageNum;
                pageData.PageSize = pageSize;
                List<tempResult> tempSource = new List<tempResult>();

                foreach (var item in temp)
                {
                    // Every record produces a compulsory-insurance row, even when it has no end
                    // date. A missing date becomes an empty string.
                    var addItem = new tempResult();
                    addItem.VehicleNumber = item.VehNum;
                    addItem.CheZhuName = item.VehName;
                    addItem.BaoXianType = "交强险";
                    if (item.TFIEndDate.HasValue)
                        addItem.EndDate = item.TFIEndDate.Value.ToString();
                    else
                        addItem.EndDate = "";
                    tempSource.Add(addItem);

                    // A second, commercial-insurance row is added only when BISign is non-empty.
                    // One vehicle can therefore appear twice.
                    if (!string.IsNullOrEmpty(item.BISign))
                    {
                        addItem = new tempResult();
                        addItem.VehicleNumber = item.VehNum;
                        addItem.CheZhuName = item.VehName;
                        addItem.BaoXianType = "商业险";
                        if (item.BIEndDate.HasValue)
                            addItem.EndDate = item.BIEndDate.ToString();
                        else
                            addItem.EndDate = "";
                        tempSource.Add(addItem);
                    }

                }

                // Totals count the expanded rows, not the vehicles. Three vehicles, two of them
                // with BISign, give 5 rows, and with pageSize 2 that is TotalPage 3.
                pageData.TotalPage = GetPages(tempSource.Count(), pageSize);
                pageData.TotalCount = tempSource.Count;

                IList<object> tempResult = new List<object>();
                // OrderBy is a stable sort, so a vehicle's two rows stay in their added order,
                // compulsory first and then commercial. A page boundary can fall between them.
                var temp2 = tempSource.OrderBy(m => m.VehicleNumber).Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();
                foreach (var item in temp2)
                {
                    tempResult.Add(item);
                }
                pageData.PageData = tempResult;
                apiModel.data = pageData;
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return Ok(apiModel);
        }

        [HttpGet]
        public IHttpActionResult GetCurMonthErBao(string companyId, string vehicleNumber, int type, int pageNum, int pageSize)
        {
            try
            {
                // Paging and the response envelope are built entirely by VehicleSecMaintainManage.
                // The type parameter is an int here, whereas the other monthly listings take a
                // string.
                return Ok(new VehicleSecMaintainManage().GetCurMonthErBao(companyId, vehicleNumber, type, pageNum, pageSize));
            }
            catch (Exception e)
            {
                // The failure reply uses a different envelope, whose datas is an empty JObject
                // rather than a list.
                apiListJObjectModel res = new apiListJObjectModel();
                res.code = "-1";
                res.message = "服务器返回错误：" + e.Message;
                res.datas = new Newtonsoft.Json.Linq.JObject();
                return Ok(res);
            }
        }


        #region 审车相关接口
        /// <summary>
        /// 审车车辆
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetCurMonthShenChe(string companyId, string vehicleNumber, string type, int sign, int pageNum, int pageSize)
        {
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // Filters by the current server year and month as well as type, company, vehicle
                // number and sign, all passed through unchanged.
                var temp = _CheckVehManagement.getCheckVehDetail(DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), type, companyId, vehicleNumber, sign);
                apiModel.code = "0";
                apiModel.message = "查询成功";
                MonthModel pageData = new MonthModel();
                pageData.PageNum = pageNum;
                pageData.PageSize = pageSize;
                // Totals are computed from the full filtered result before the Id-ordered slice is
                // taken.
                pageData.TotalPage = GetPages(temp.Count(), pageSize);
                pageData.TotalCount = temp.Count();
                IList<object> tempResult = new List<object>();
                var temp2 = temp.OrderBy(m => m.id).Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();
                foreach (var item in temp2)
                {
                    tempResult.Add(item);
                }
                pageData.PageData = tempResult;
                apiModel.data = pageData;
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return Ok(apiModel);
        }

        #endregion


        #region 营运管理
        /// <summary>
        /// 当前月份营运信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetCurMonthYingYun(string companyId, string vehicleNumber, string type, int pageNum, int pageSize)
        {
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // Same paging flow as the inspection listing, but fed by the operations manager
                // without a sign filter.
                var temp = _OperationsManagement.getOperationVeheDetail(DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), type, companyId, vehicleNumber);
                apiModel.code = "0";
                apiModel.message = "查询成功";
                MonthModel pageData = new MonthModel();
                pageData.PageNum = pageNum;
                pageData.PageSize = pageSize;
                pageData.TotalPage = GetPages(temp.Count(), pageSize);
                pageData.TotalCount = temp.Count();
                IList<object> tempResult = new List<object>();
                var temp2 = temp.OrderBy(m => m.id).Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();
                foreach (var item in temp2)
                {
                    tempResult.Add(item);
                }
                pageData.PageData = tempResult;
                apiModel.data = pageData;
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return Ok(apiModel);
        }



        /// <summary>
        /// 确认获取通知成功
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [HttpGet]
        public ApiModel<User_Setting> ConfirmUpdateNotice(string userId)
        {
            ApiModel<User_Setting> apiModel = new ApiModel<User_Setting>();
            try
            {
                var res = _manage.ConfirmUpdateNotice(userId);
                // A false result still answers code "0". On both non-exception branches data is
                // left unassigned.
                if (res)
                {
                    apiModel.code = "0";
                    apiModel.message = "确认更新通知成功";

                }
                else
                {
                    apiModel.code = "0";
                    apiModel.message = "未获取到数据";

                }
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return apiModel;
        }
        #endregion

        /// <summary>
        /// Returns the page count for cnt items, rounded up. cnt 25 with pageSize 10 gives 3, cnt
        /// 20 gives 2, and cnt 0 gives 1, so an empty list still reports one page. A pageSize of 0
        /// throws DivideByZeroException, which the calling action's catch block reports as "-1".
        /// </summary>
        private int GetPages(int cnt, int pageSize)
        {
            if (cnt % pageSize == 0)
            {
                if (cnt == 0)
                    return 1;
                else
                    return cnt / pageSize;
            }
            else
                return (cnt / pageSize) + 1;
        }

        /// <summary>
        /// 获取消息列表
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetUserMessageList(int pageNum, int pageSize)
        {
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // Loads every message with no user or company filter, then pages the result in
                // memory.
                var temp = _MessageManage.GetUserMessageList();
                apiModel.code = "0";
                apiModel.message = "查询成功";
                MonthModel pageData = new MonthModel();
                pageData.PageNum = pageNum;
                pageData.PageSize = pageSize;
                pageData.TotalPage = GetPages(temp.Count(), pageSize);
                pageData.TotalCount = temp.Count();
                IList<object> tempResult = new List<object>();
                // Sorted newest first by CreatedDate, so page 1 holds the latest messages.
                var temp2 = temp.OrderByDescending(m => m.CreatedDate).Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();
                foreach (var item in temp2)
                {
                    tempResult.Add(item);
                }
                pageData.PageData = tempResult;
                apiModel.data = pageData;
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return Ok(apiModel);
        }

        /// <summary>
        /// 根据ID查消息列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetMessageReplyListByID(long id, int pageNum, int pageSize)
        {
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // Loads the replies belonging to message id. An unknown id simply gives an empty
                // list and TotalPage 1.
                var temp = _MessageManage.GetMessageReplyListByID(id);
                apiModel.code = "0";
                apiModel.message = "查询成功";
                MonthModel pageData = new MonthModel();
                pageData.PageNum = pageNum;
                pageData.PageSize = pageSize;
                pageData.TotalPage = GetPages(temp.Count(), pageSize);
                pageData.TotalCount = temp.Count();
                IList<object> tempResult = new List<object>();
                // Replies are sorted oldest first, the reverse of the message list, so a thread
                // reads in chronological order.
                var temp2 = temp.OrderBy(m => m.CreatedDate).Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();
                foreach (var item in temp2)
                {
                    tempResult.Add(item);
                }
                pageData.PageData = tempResult;
                apiModel.data = pageData;
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                apiModel.data = new object();
            }
            return Ok(apiModel);
        }

        /// <summary>
        /// 创建消息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CreateMessage([FromBody] MessageDTO msg)
        {
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // The manager's returned text becomes the message. Both branches return HTTP 200
                // and leave data unassigned.
                var temp = _MessageManage.CreateMessage(msg);
                apiModel.code = "0";
                apiModel.message = temp;
                return Ok(apiModel);
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                return Ok(apiModel);
            }
        }

        /// <summary>
        /// 根据消息ID回复消息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CreateMessageReplyByMsgID([FromBody] MessageReplyModel msg)
        {
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // Same pattern as CreateMessage. The reply model is passed as it is, and the
                // result text is sent back as the message.
                var temp = _MessageManage.CreateMessageReplyByMsgID(msg);
                apiModel.code = "0";
                apiModel.message = temp;
                return Ok(apiModel);
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                return Ok(apiModel);
            }
        }

        /// <summary>
        /// 根据用户ID回复消息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CreateMessageReplyByUserID([FromBody] MessageReplyModel msg)
        {
            ApiModel<MonthModel> apiModel = new ApiModel<MonthModel>();
            try
            {
                // Identical flow to replying by message id, except that the manager resolves the
                // target through the user id.
                var temp = _MessageManage.CreateMessageReplyByUserID(msg);
                apiModel.code = "0";
                apiModel.message = temp;
                return Ok(apiModel);
            }
            catch (Exception e)
            {
                apiModel.code = "-1";
                apiModel.message = "服务器返回错误：" + e.Message;
                return Ok(apiModel);
            }
        }

        #region 内部类
        /// <summary>
        /// Row shape for the insurance listing: one row per vehicle per insurance kind. EndDate is
        /// a preformatted string, empty when the record holds no date.
        /// </summary>
        public class tempResult
        {
            public string VehicleNumber { get; set; }
            public string CheZhuName { get; set; }
            public string BaoXianType { get; set; }
            public string EndDate { get; set; }
        }
        #endregion




        /// <summary>
        /// Static logger keyed to the controller type and shared by every instance.
        /// GetIllegalVehicleType is its only user.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
