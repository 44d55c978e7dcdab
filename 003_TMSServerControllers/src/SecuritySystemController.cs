/*
 * Web API controller for SecuritySystem records. Each action writes an audit entry through
 * SystemManagement.createSysLog using the caller details from writeLog, then calls
 * SecuritySystemManage to insert, query or delete, and returns the result as 200 OK. If the
 * manager throws, a failure entry is added after the success entry already written, and the
 * exception is rethrown unchanged.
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
    public class SecuritySystemController : ApiController
    {
        SecuritySystemManage Manage = new SecuritySystemManage();
        SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// Returns the "ipAdress" header at index 0 and "username" at index 1, or fixed fallback
        /// text when a header is missing or empty. Only the first value of a repeated header is
        /// used.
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
        [HttpPost]
        public IHttpActionResult AddPost([FromBody] SecuritySystem model)
        {
                try
                {
                // Each writeLog call reads the headers again. Index 1 is passed as the user and
                // index 0 as the address.
                _sys.createSysLog("增加营运", "安全系统表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加系统成功");
                String flag = Manage.Insert(model);
                    return Ok(flag);
                }
                catch (Exception)
                {
                _sys.createSysLog("增加营运", "安全系统表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加系统失败");
                throw;
                }
        }

        [HttpPost]
        public IHttpActionResult FindByList([FromBody] SecuritySystem model)
        {
                try
                {
                _sys.createSysLog("查找营运列表", "安全系统表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查找系统成功");
                // The query model comes in the POST body. The manager's DataTable is serialized by
                // Web API's formatter as the response.
                System.Data.DataTable model1 = Manage.FindByList(model);
                return Ok(model1);
                }
                catch (Exception)
                {
                _sys.createSysLog("查找营运列表", "安全系统表", writeLog()[1].ToString(), writeLog()[0].ToString(), "查找系统失败");
                throw;
                }
        }

        [HttpPost]
        public IHttpActionResult DeletePost([FromBody] SecuritySystem model)
        {
                try
                {
                _sys.createSysLog("删除营运列表", "安全系统表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除系统成功");
                // The body model is passed to Delete, and its string result is returned as it is.
                String flag = Manage.Delete(model);
                return Ok(flag);
                }
                catch (Exception)
                {
                _sys.createSysLog("删除营运列表", "安全系统表", writeLog()[1].ToString(), writeLog()[0].ToString(), "删除系统失败");
                // A bare throw passes the original exception and stack trace on to Web API.
                throw;
                }
        }
    }
}
