/*
 * Web API controller for profit records. Each action first writes an audit entry through
 * SystemManagement.createSysLog, then passes the query, insert or update to ProfitManage and
 * returns its result as 200 OK. The caller's address and user name come from custom request
 * headers read by writeLog. If the manager throws, a second entry with the failure outcome is
 * written and the exception is rethrown, so a failed request leaves both a success entry and a
 * failure entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;

namespace TMS.Server.Controllers
{
    public class ProFitTableController : ApiController
    {
        ProfitManage Manage = new ProfitManage();
        SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// Returns a two-item list with the "ipAdress" header at index 0 and the "username" header
        /// at index 1. A header that is absent or empty gets fixed fallback text, and only the
        /// first value of a repeated header is kept.
        /// </summary>
        public IList<String> writeLog()
        {
            IEnumerable<String> headerValues;
            IEnumerable<String> headerValues_user;
            IList<String> LogParams = new List<String>();
            String ipAdress = "未能获取到客户端ip";
            String username = "获取用户信息失败";
            Request.Headers.TryGetValues("ipAdress", out headerValues);
            Request.Headers.TryGetValues("username", out headerValues_user);
            if (headerValues != null && headerValues.Count() > 0)
                ipAdress = headerValues.First();
            if (headerValues_user != null && headerValues_user.Count() > 0)
                username = headerValues_user.First();
            LogParams.Add(ipAdress);
            LogParams.Add(username);
            return LogParams;
        }
        [HttpGet]
        public IHttpActionResult FindProFit(String Owner,String Year)
        {
                try
                {
                // writeLog runs once for each argument, so the headers are read twice. Index 1
                // supplies the user and index 0 the address.
                _sys.createSysLog("查询收入", "收入表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询系统成功");
                IList<Finance_ProfitTable> model = Manage.GetProfit(Owner, Year);
                    return Ok(model);
                }
                catch (Exception)
                {
                _sys.createSysLog("查询收入", "收入表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询系统失败");
                // A bare throw keeps the original stack trace for Web API's error handling.
                throw;
                }
        }
        [HttpPost]
        public IHttpActionResult AddProFit([FromBody] Finance_ProfitTable model )
        {
                try
                {
                _sys.createSysLog("增加收入功能", "收入表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加系统成功");
                String flag = Manage.Insert(model);
                    return Ok(flag);
                }
                catch (Exception)
                {
                _sys.createSysLog("增加收入功能", "收入表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加系统失败");
                throw;
                }
        }
        [HttpPost]
        public IHttpActionResult UpdateProFit([FromBody] Finance_ProfitTable model)
        {
                try
                {
                _sys.createSysLog("更新收入功能", "收入表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新系统成功");
                String flag = Manage.Update(model);
                    return Ok(flag);
                }
                catch (Exception)
                {
                _sys.createSysLog("更新收入功能", "收入表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新系统失败");
                throw;
                }
        }
    }
}
