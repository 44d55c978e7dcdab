/*
 * Web API controller for salary payment records. Each action writes an audit entry through
 * SystemManagement.createSysLog, then calls SalaryPaymentManage to query, add or update, and
 * returns the result as 200 OK. writeLog takes the caller's address and user name from request
 * headers. If the manager throws, a failure entry is also written and the exception is rethrown,
 * so a failed request leaves a success entry followed by a failure entry.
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
    public class SalaryPaymentController : ApiController
    {
        SalaryPaymentManage Manage = new SalaryPaymentManage();
        SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// Builds a two-item list with the "ipAdress" header at index 0 and "username" at index 1.
        /// Fixed fallback text replaces an absent or empty header, and only the first value of a
        /// repeated header is used.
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
        public IHttpActionResult GetSalaryPayment(String Year,String Month,String Owner)
        {
                try
                {
                // Both header values come from separate writeLog calls, index 1 as user and index
                // 0 as address. The audit entry comes before the query runs.
                _sys.createSysLog("获取支出明细", "支出明细表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统成功");
                IList<Finance_SalaryPayment> model = Manage.GetSalaryPayment(Year, Month, Owner);
                    return Ok(model);
                }
                catch (Exception)
                {
                _sys.createSysLog("获取支出明细", "支出明细表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统失败");
                // Rethrowing with a bare throw keeps the stack trace for Web API.
                throw;
                }
        }
        [HttpPost]
        public IHttpActionResult AddSalary([FromBody] Finance_SalaryPayment model )
        {
                try
                {
                _sys.createSysLog("添加支出明细", "支出明细表", writeLog()[1].ToString(), writeLog()[0].ToString(), "添加系统成功");
                // Add requests go through InsertOrUpdate rather than a separate insert method, and
                // its string result is returned as it is.
                String flag = Manage.InsertOrUpdate(model);
                    return Ok(flag);
                }
                catch (Exception)
                {
                _sys.createSysLog("添加支出明细", "支出明细表", writeLog()[1].ToString(), writeLog()[0].ToString(), "添加系统失败");
                throw;
                }
        }
        [HttpPost]
        public IHttpActionResult UpdateSalary([FromBody] Finance_SalaryPayment model)
        {
                try
                {
                _sys.createSysLog("更新支出明细", "支出明细表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新系统成功");
                String flag = Manage.Update(model);
                    return Ok(flag);
                }
                catch (Exception)
                {
                _sys.createSysLog("更新支出明细", "支出明细表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新系统失败");
                throw;
                }
        }
    }

}
