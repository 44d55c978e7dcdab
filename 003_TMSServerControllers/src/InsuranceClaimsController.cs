/*
 * Exposes vehicle accident-claim records over Web API: update, insert, filtered list and lookup by
 * id, each passed to a VehClaimsManage instance. Every action first writes an audit entry through
 * SystemManagement.createSysLog, using the client address and user name that writeLog reads from
 * request headers, and then calls the manager. If the manager throws, a second, failure entry is
 * written and the exception is rethrown to the Web API pipeline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;
using log4net;

namespace TMS.Server.Controllers
{
    /// <summary>
    /// 保险理赔控制器
    /// </summary>
    public class InsuranceClaimsController : ApiController
    {
        /// <summary>
        /// These are created with the controller instance, and Web API by default builds one
        /// controller per request, so each request gets fresh managers.
        /// </summary>
        VehClaimsManage Manage = new VehClaimsManage();
        SystemManagement _sys = new SystemManagement();
        SystemManagement rolemodel = new SystemManagement();

        /// <summary>
        /// 获取日志头文件
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Produces a two-item list: index 0 is the first value of the ipAdress header and
            // index 1 the first value of the username header. A header that is absent or has no
            // values keeps its fallback text, so callers can index [0] and [1] without checks.
            IEnumerable<string> header;
            IEnumerable<string> headerName;
            IList<string> listParam = new List<string>();
            string ip = "未能获取到客户端ip";
            string username = "获取用户信息失败";
            Request.Headers.TryGetValues("ipAdress", out header);
            Request.Headers.TryGetValues("username", out headerName);
            // TryGetValues leaves the out value null when the header is missing, so null is tested
            // before Count.
            if (header != null && header.Count() > 0)
            {
                ip = header.First();
            }
            if (headerName != null && headerName.Count() > 0)
            {
                username = headerName.First();
            }
            listParam.Add(ip);
            listParam.Add(username);

            return listParam;
        }

        /// <summary>
        /// 更新事故理赔
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateClaims([FromBody]Veh_Claims model)
        {
            // The success entry is written before Manage.Update runs, so an update that throws
            // leaves a success entry followed by the failure entry from the catch block. writeLog
            // is called twice per entry, once for the user name ([1]) and once for the address
            // ([0]).
            try
            {
                //登陆日志
                _sys.createSysLog("更新事故理赔", "事故理赔表", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新成功");
                string result = Manage.Update(model);
                return Ok(result);
            }
            catch(Exception){
                //登陆日志
                _sys.createSysLog("更新事故理赔", "事故理赔表", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "更新失败");
                // A bare throw keeps the original stack trace after the failure entry has been
                // logged.
                throw;
            }
        }

        /// <summary>
        /// 增加事故理赔
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddClaims([FromBody] Veh_Claims model)
         {
             try
             {
                 //登陆日志
                 _sys.createSysLog("增加事故理赔", "事故理赔表", writeLog()[1].ToString(),
                     writeLog()[0].ToString(), "增加成功");
                 string result = Manage.Insert(model);
                 return Ok(result);
             }
             catch {
                 //登陆日志
                 _sys.createSysLog("增加事故理赔", "事故理赔表", writeLog()[1].ToString(),
                     writeLog()[0].ToString(), "增加失败");
                 throw;
             }
         }

        /// <summary>
        /// 查询事故理赔
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetClaims([FromBody] Veh_Claims model)
         {
             try
             {
                 //登陆日志
                 _sys.createSysLog("获取事故理赔", "事故理赔表", writeLog()[1].ToString(),
                     writeLog()[0].ToString(), "获取成功");
                 IList<Veh_Claims> result = Manage.FindByList(model);
                 return Ok(result);
             }
             catch
             {
                 //登陆日志
                 _sys.createSysLog("获取事故理赔", "事故理赔表", writeLog()[1].ToString(),
                     writeLog()[0].ToString(), "获取失败");
                 throw;
             }
         }


        /// <summary>
        /// 根据Id查询事故理赔
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetClaimsById(string Id)
        {
            try
            {
                //登陆日志
                _sys.createSysLog("获取事故理赔编码", "事故理赔表", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "获取成功");
                Veh_Claims result = Manage.GetClaimsById(Id);
                return Ok(result);
            }
            catch
            {
                //登陆日志
                _sys.createSysLog("获取事故理赔编码", "事故理赔表", writeLog()[1].ToString(),
                    writeLog()[0].ToString(), "获取失败");
                throw;
            }
        }
    }
}
