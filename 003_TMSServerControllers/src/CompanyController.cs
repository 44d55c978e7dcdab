/*
 * Serves company records over Web API in two styles. The first group queries the Sys_Company set
 * directly through an Entities context and wraps each result in a JsonResultData success or
 * failure envelope. The second group delegates to Sys_CompanyManage and returns plain values or
 * HTTP statuses. Around each call it records a system log entry through SystemManagement, using a
 * client IP and company name that writeLog reads from request headers. The actions catch
 * exceptions and log them with log4net.
 */
namespace TMS.Server.Controllers
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Web;
    using System.Web.Http;
    using System.Web.Http.Results;
    using TMS.Core.DataService;
    using TMS.Core.Server.WebAPI;
    using TMS.Core.Server.Manage;
    public class CompanyController : ApiController
    {
        /// <summary>
        /// The direct-query actions share this context. UpdateCompany depends on it to track the
        /// entity it attaches until SaveChanges runs.
        /// </summary>
        TMS.Core.DataService.Entities db = new TMS.Core.DataService.Entities();

        TMS.Core.Server.Manage.Sys_CompanyManage Manage = new TMS.Core.Server.Manage.Sys_CompanyManage();

        TMS.Core.Server.Manage.SystemManagement _sys = new TMS.Core.Server.Manage.SystemManagement();

        /// <summary>
        /// The logger is static, so every controller instance shares it, and it is named after this
        /// controller type.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 公司管理

        /// <summary>
        /// 根据 id 获取公司信息
        /// </summary>
        /// <param name="id">公司信息Id</param>
        /// <returns>公司信息</returns>
        [HttpGet]
        public JsonResult<JsonResultData> GetCompanyById(long id)
        {
            try
            {
                // SingleOrDefault throws if more than one row has this Id. The catch then returns
                // the exception message instead of "not found".
                var company = db.Sys_Company.SingleOrDefault(o => o.Id == id);

                //检测是否存在公司信息
                if (company != null)
                {
                    // Serializing the entity and parsing it back puts a plain JSON object in the
                    // envelope rather than the entity instance.
                    JObject data = JObject.Parse(JsonConvert.SerializeObject(company));
                    return Json(JsonResultHelper.GetSuccessResult("查询公司信息成功！", data));
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到公司信息！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询公司信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询公司信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据 CompanyId 获取公司信息
        /// </summary>
        /// <param name="companyId">公司编号</param>
        /// <returns>公司信息</returns>
        [HttpGet]
        public JsonResult<JsonResultData> GetCompanyByCompanyId(string companyId)
        {
            try
            {
                // The lookup matches CompanyId exactly. More than one match throws, as in
                // GetCompanyById.
                var company = db.Sys_Company.SingleOrDefault(o => o.CompanyId == companyId);

                if (null != company)
                {
                    JObject data = JObject.Parse(JsonConvert.SerializeObject(company));
                    return Json(JsonResultHelper.GetSuccessResult("查询公司信息成功！", data));
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到公司信息！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询公司信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询公司信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 增加公司
        /// </summary>
        /// <param name="company">公司信息</param>
        /// <returns>是否成功标示</returns>
        [HttpPost]
        public JsonResult<JsonResultData> AddCompany([FromBody]TMS.Core.DataService.Sys_Company company)
        {
            try
            {
                // Web API binds null when the request has no body or the body cannot be read as a
                // company.
                if (null == company)
                {
                    return Json(JsonResultHelper.GetFailureResult("公司信息不能为空！"));
                }

                // Add marks the entity as Added, and SaveChanges inserts it. If the key is
                // store-generated, c comes back carrying the new Id.
                TMS.Core.DataService.Sys_Company c = db.Sys_Company.Add(company);
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("增加公司成功！", c));
            }
            catch (Exception ex)
            {
                log.Error("增加公司异常", ex);
                return Json(JsonResultHelper.GetFailureResult("增加公司异常，请查看日志！"));
            }
        }

        [HttpPost]
        public JsonResult<JsonResultData> UpdateCompany([FromBody]TMS.Core.DataService.Sys_Company company)
        {
            try
            {
                if (null == company)
                {
                    return Json(JsonResultHelper.GetFailureResult("公司信息不能为空！"));
                }
                else
                {
                    // Count only asks the database and loads no entity into the context. That lets
                    // the Attach below take this key without clashing with an instance already
                    // being tracked.
                    var count = db.Sys_Company.Count(o => o.Id == company.Id);

                    if (count < 1)
                    {
                        return Json(JsonResultHelper.GetFailureResult("公司信息不存在！"));
                    }
                    else
                    {
                        db.Sys_Company.Attach(company);
                        var entry = db.Entry<TMS.Core.DataService.Sys_Company>(company);

                        // Marking the whole entry Modified makes SaveChanges write every mapped
                        // column from the posted object. Any property left out of the request body
                        // is therefore stored as its default value, not kept from the existing
                        // row.
                        entry.State = System.Data.Entity.EntityState.Modified;
                        db.SaveChanges();
                        return Json(JsonResultHelper.GetSuccessResult("修改公司信息成功！", company));
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("修改公司信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("修改公司信息异常，请查看日志！"));

            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> GetAllCompany()
        {
            try
            {
                // An empty table yields an empty list, which is reported as success.
                var query = db.Sys_Company.ToList();

                if (null == query)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到公司信息！"));
                }
                else
                {
                    return Json(JsonResultHelper.GetSuccessResult("查询公司信息成功！", query));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询公司信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询公司信息异常，请查看日志！"));
            }
        }

        [HttpPost]
        public JsonResult<JsonResultData> GetCompanyList([FromBody]TMS.Core.DataService.Sys_Company company)
        {
            try
            {
                List<Sys_Company> companyList = null;

                if (null == company)
                {
                    return Json(JsonResultHelper.GetFailureResult("公司不能为空！"));
                }
                else
                {
                    // The filters build up on one query and run together at ToList. For example,
                    // CompanyId "01" with an empty CompanyName keeps only rows whose CompanyId
                    // contains "01". When both are set, a row must match both.
                    var query = db.Sys_Company.AsQueryable();
                    //CompanyCode 不为空时使用 like 查询
                    if (!string.IsNullOrEmpty(company.CompanyId))
                    {
                        query = query.Where(o => o.CompanyId.Contains(company.CompanyId));
                    }
                    //CompanyName 不为空时使用 like 查询
                    if (!string.IsNullOrEmpty(company.CompanyName))
                    {
                        query = query.Where(o => o.CompanyName.Contains(company.CompanyName));
                    }
                    companyList = query.ToList();
                }

                if (null == companyList)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到公司信息！"));
                }
                else
                {
                    return Json(JsonResultHelper.GetSuccessResult("查询公司信息成功！", companyList));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询公司信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询公司信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据公司编号查询公司信息
        /// </summary>
        /// <param name="companyId">公司编号</param>
        /// <returns>公司信息</returns>
        [HttpGet]
        public JsonResult<JsonResultData> CheckCompanyId(string companyId)
        {
            try
            {
                var query = db.Sys_Company.AsQueryable();

                //检验公司编号
                if (string.IsNullOrEmpty(companyId))
                {
                    return Json(JsonResultHelper.GetFailureResult("参数 [ companyId ] 不能为空！"));
                }
                // The number must match exactly here, unlike the substring filters in
                // GetCompanyList.
                query = query.Where(o => o.CompanyId == companyId);

                //查询公司编号数量
                int count = 0;
                if (null != query)
                {
                    count = query.Count();
                }
                // The caller reads Count to decide whether the number is taken. For example, 0
                // means no company uses this number and 1 means one does.
                JObject resultData = new JObject();
                resultData.Add("Count", count);
                return Json(JsonResultHelper.GetSuccessResult("检查公司编号成功！", resultData));
            }
            catch (Exception ex)
            {
                log.Error("检查公司编号异常", ex);
                return Json(JsonResultHelper.GetFailureResult("检查公司编号异常，请查看日志！"));
            }
        }
        #endregion





        /// <summary>
        /// Returns a two-item list: the client IP at index 0 and the company name at index 1. The
        /// log calls below depend on this order. Each value comes from the first value of the
        /// ipAdress or companyname request header. When a header is missing, TryGetValues leaves
        /// the out variable null and the fallback text is used instead.
        /// </summary>
        public IList<string> writeLog()
        {
            IEnumerable<string> temp;
            IEnumerable<string> company;

            IList<string> resultList = new List<string>();

            string ip = "未能获取到客户端ip";

            string companyname = "获取公司信息失败";

            this.Request.Headers.TryGetValues("ipAdress", out temp);
            this.Request.Headers.TryGetValues("companyname", out company);

            if (temp != null && temp.Count() > 0)
            {
                ip = temp.First();
            }

            if (company != null && company.Count() > 0)
            {
                companyname = company.First();
            }

            resultList.Add(ip);
            resultList.Add(companyname);

            return resultList;
        }


        [HttpGet]
        public IHttpActionResult CompanyCheckRepeat(string Owner)
        {

            try
            {
                // The manage result goes back as a 200 response. Only an exception produces a 500.
                TMS.Core.DataService.Sys_Company s = Manage.CompanyCheckRepeat(Owner);

                return Ok(s);
            }
            catch (Exception ex)
            {
                log.Error("检查公司重复异常", ex);
                return InternalServerError();
            }

        }

        [HttpGet]
        public string GetMaxCompanyId(string Owner)
        {
            try
            {
                // The success log entry is written before the manage call runs. If that call
                // throws, the catch adds a failure entry, so the log then holds both. writeLog
                // reads the headers again on each of its two calls.
                _sys.createSysLog("获取公司Id", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "获取公司成功");

                string i = Manage.GetMaxCompanyId(Owner);

                return i;
            }
            catch (Exception ex)
            {

                _sys.createSysLog("获取公司Id", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "获取公司失败");
                log.Error("获取公司Id异常", ex);
                // This action returns a raw string, so it signals a failure by throwing
                // HttpResponseException with status 500 rather than returning an error result.
                throw new HttpResponseException(System.Net.HttpStatusCode.InternalServerError);
            }
        }

        [HttpGet]
        public IHttpActionResult FindCompanyById(string Id)
        {
            try
            {
                // Logging comes before the lookup, as in GetMaxCompanyId.
                _sys.createSysLog("查询公司Id", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "查询公司成功");

                TMS.Core.DataService.Sys_Company collection = Manage.FindById(Id);

                return Ok(collection);

            }
            catch (Exception ex)
            {
                _sys.createSysLog("查询公司Id", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "查询公司失败");
                log.Error("查询公司Id异常", ex);
                return InternalServerError();
            }

        }

        [HttpGet]
        public IHttpActionResult DeleteById(string Id)
        {

            try
            {
                _sys.createSysLog("删除公司", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "删除公司成功");

                // Convert.ToInt64 throws FormatException for text like "abc" and OverflowException
                // for values outside the long range. A null Id converts to 0 instead of throwing.
                // "12" deletes the company with id 12.
                string b = Manage.Delete(Convert.ToInt64(Id));

                return Ok(b);
            }
            catch (Exception ex)
            {
                _sys.createSysLog("删除公司", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "删除公司失败");
                log.Error("删除公司异常", ex);
                // Conversion failures are treated as bad client input and return 400. Any other
                // exception, including one from Delete, returns 500.
                return (ex is FormatException || ex is OverflowException) ? (IHttpActionResult)BadRequest() : InternalServerError();
            }
        }

        [HttpPost]
        public IHttpActionResult FindCompany([FromBody]TMS.Core.DataService.Sys_Company model)
        {

            try
            {
                _sys.createSysLog("查询公司", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "查询公司成功");

                // The posted model holds the criteria that Sys_CompanyManage.FindByList uses. The
                // list it returns is sent back as is with status 200.
                IList<TMS.Core.DataService.Sys_Company> collection = Manage.FindByList(model);


                return Ok(collection);

            }
            catch (Exception ex)
            {
                _sys.createSysLog("查询公司", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "查询公司失败");
                log.Error("查询公司异常", ex);
                return InternalServerError();
            }

        }



        //根据所属机构和公司状态获取公司列表
        //P_Org  所属机构
        //State  公司状态
        public IEnumerable<TMS.Core.DataService.Sys_Company> GetCompanyList(string P_Org, string State)
        {
            try
            {
                _sys.createSysLog("获取公司列表", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "获取公司列表成功");

                // The list from Sys_CompanyManage is returned directly, and the success log entry
                // was already written above.
                return Manage.GetCompanyList(P_Org, State);
            }
            catch (Exception)
            {
                _sys.createSysLog("获取公司列表", "公司表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "获取公司列表失败");

                return null;
            }

        }

    }
}
