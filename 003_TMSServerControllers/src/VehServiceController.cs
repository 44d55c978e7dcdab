/*
 * Serves vehicle service records through VehServiceManage: update, insert and list take a model
 * from the POST body, and a GET looks one up by id. writeLog turns the "ipAdress" and "username"
 * headers into a two-item list with the address first. It falls back to fixed text when a header
 * is missing. Each action passes these values to SystemManagement.createSysLog before calling the
 * manager. On failure each action logs a failure entry and rethrows, so the client still gets the
 * original exception.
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
    public class VehServiceController : ApiController
    {public IList<string> writeLog()
        {
            IEnumerable<string> ipAdress;
            IEnumerable<string> uname;

            IList<string> logCL = new List<string>();
            string adress = "未能获取到客户端ip";
            string username = "获取用户信息失败";

            // A missing header makes TryGetValues set the out value to null, which the null checks
            // below handle.
            Request.Headers.TryGetValues("ipAdress", out ipAdress);
            Request.Headers.TryGetValues("username", out uname);

            // The Count() > 0 guard keeps First() from throwing on an empty sequence.
            if (ipAdress != null && ipAdress.Count() > 0)
            {
                adress = ipAdress.First();
            }

            if (uname != null && uname.Count() > 0)
            {
                username = uname.First().ToString();
            }
            // The address goes in first and the username second; callers read index 1 as the user
            // and index 0 as the address.
            logCL.Add(adress);
            logCL.Add(username);
            return logCL;
        }
        VehServiceManage Manage = new VehServiceManage();
         SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// 车辆服务修改
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateService([FromBody] Veh_Service model)
        {
            try
            {
                // This is logged before Update runs, so a failing update records a success entry
                // and then a failure entry.
                _sys.createSysLog("更新车辆服务", "车辆服务", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新系统成功");
                // Update returns an id string, which is sent back as the OK body.
                string id = this.Manage.Update(model);
                return Ok(id);
            }
            catch (Exception es)
            {
                _sys.createSysLog("更新车辆服务", "车辆服务", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新系统失败");
                throw;
            }
        }
        /// <summary>
        /// 增加车辆服务
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddService([FromBody] Veh_Service model)
        {
            try
            {
                _sys.createSysLog("增加车辆服务", "车辆服务", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加系统成功");
                string id = this.Manage.Insert(model);
                return Ok(id);
            }
            catch (Exception es)
            {
                _sys.createSysLog("增加车辆服务", "车辆服务", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加系统失败");
                throw;
            }
        }
        /// <summary>
        /// 获取车辆服务
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetService([FromBody] Veh_Service model)
        {
            try
            {
                _sys.createSysLog("获取车辆服务", "车辆服务", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统成功");
                // The model acts as the filter for FindByList, and the whole list is returned
                // unpaged.
                IList<Veh_Service> list = this.Manage.FindByList(model);
                return Ok(list);
            }
            catch (Exception es)
            {
                _sys.createSysLog("获取车辆服务", "车辆服务", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统失败");
                throw;
            }
        }
        /// <summary>
        /// 根据服务的ID获取服务信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
         [HttpGet]
        public IHttpActionResult GetServiceById(string Id)
        {
            // Because of [HttpGet] and the simple string type, Id is bound from the query string.
            // The log text is the same as GetService, so the log does not tell the two actions
            // apart.
            try
            {
                _sys.createSysLog("获取车辆服务", "车辆服务", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统成功");
                // There is no separate not-found response: whatever the manager returns goes
                // straight into Ok.
                Veh_Service modle = this.Manage.GetServiceById(Id);
                return Ok(modle);
            }
            catch (Exception es)
            {
                _sys.createSysLog("获取车辆服务", "车辆服务", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统失败");
                throw;
            }
        }

    }
}
