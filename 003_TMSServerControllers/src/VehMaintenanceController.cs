/*
 * Exposes vehicle maintenance records over HTTP POST: query by example model, insert and update,
 * each delegated to one VehMaintenanceManage instance. Every action first writes a
 * SystemManagement log entry with the caller's address and username, which writeLog reads from
 * request headers. It then calls the manager and returns the result in a 200 OK. If the action
 * throws, it writes a failure entry and rethrows the original exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;

namespace TMS.Server.Controllers
{
    public class VehMaintenanceController : ApiController
    {public IList<string> writeLog()
        {
            IEnumerable<string> ipAdress;
            IEnumerable<string> uname;

            IList<string> logCL = new List<string>();
            string adress = "未能获取到客户端ip";
            string username = "获取用户信息失败";

            // TryGetValues leaves the out value null when the header is absent, so the default
            // text above stays. When a header repeats, only its first value is used.
            Request.Headers.TryGetValues("ipAdress", out ipAdress);
            Request.Headers.TryGetValues("username", out uname);

            if (ipAdress != null && ipAdress.Count() > 0)
            {
                adress = ipAdress.First();
            }

            if (uname != null && uname.Count() > 0)
            {
                username = uname.First().ToString();
            }
            // The order is fixed: index 0 is the address and index 1 the username, and every
            // caller indexes by that order.
            logCL.Add(adress);
            logCL.Add(username);
            return logCL;
        }
        /// <summary>
        /// Both are created with each controller instance and shared by all actions of that
        /// instance.
        /// </summary>
        VehMaintenanceManage Manage = new VehMaintenanceManage();
          SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// 获取服务信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetMaintenance([FromBody] Veh_Maintenance model)
        {
            try
            {
                // The success entry is written before FindByList runs, so a throwing query leaves
                // both a success and a failure entry. Arguments pass the username ([1]) before the
                // address ([0]), and each writeLog call reads the headers again.
                _sys.createSysLog("获取维护信息", "车辆维护信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统成功");
                IList<Veh_Maintenance> list = this.Manage.FindByList(model);
                return Ok(list);
            }
            catch (Exception es)
            {
                _sys.createSysLog("获取维护信息", "车辆维护信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统失败");
                // A bare throw keeps the original stack trace; the caught variable is not read.
                throw;
            }
        }
        /// <summary>
        /// 增加维护信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddMaintenance([FromBody] Veh_Maintenance model)
        {
            try
            {
                _sys.createSysLog("增加维护信息", "车辆维护信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加维护信息成功");
                // The id string that Insert returns becomes the response body.
                string id = this.Manage.Insert(model);
                return Ok(id);
            }
            catch (Exception es)
            {
                _sys.createSysLog("增加维护信息", "车辆维护信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加维护信息失败");
                throw;
            }
        }
        /// <summary>
        /// 更新维护计划
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateMaintenance([FromBody] Veh_Maintenance model)
        {
            try
            {
                _sys.createSysLog("更新维护信息", "车辆维护信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新维护信息成功");
                // As in AddMaintenance, the body is the id string that the manager returns.
                string id = this.Manage.Update(model);
                return Ok(id);
            }
            catch (Exception es)
            {
                _sys.createSysLog("更新维护信息", "车辆维护信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新维护信息失败");
                throw;
            }
        }


    }
}
