/*
 * Exposes Web API actions that insert, list, update, fetch and delete Veh_AdditionalInfo records,
 * each delegating to the Veh_AdditionalInfoManage held in a field. Every action except insert
 * first records a system log entry through SystemManagement.createSysLog and then calls the
 * manager. The log entry carries the operator name and client IP that writeLog reads from request
 * headers. Any exception becomes a 500 response whose body is the exception message. Because the
 * success entry is written before the manager runs, a call that throws leaves both a success and a
 * failure entry.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;
namespace TMS.Server.Controllers
{
    public class AdditionalInfoController : ApiController
    {
        /// <summary>
        /// Web API builds a new controller per request by default, so these manager instances are
        /// not shared between requests.
        /// </summary>
        private Veh_AdditionalInfoManage Manage = new Veh_AdditionalInfoManage();
        private TMS.Core.Server.Manage.SystemManagement _sys = new TMS.Core.Server.Manage.SystemManagement();
        [HttpPost]
        public IHttpActionResult InsertAdditionalInfo([FromBody]Veh_AdditionalInfo model)
        {
            try
            {

                // Unlike the other actions, insertion writes no system log entry.
                return Ok((Manage.Insert(model)));
            }
            catch (Exception e)
            {
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        /// <summary>
        /// Returns a two-item list: index 0 is the first value of the ipAdress header and index 1
        /// the first value of the username header. A missing header leaves the fallback text in
        /// that slot, and the headers are read again on every call.
        /// </summary>
        public IList<string> writeLog()
        {
            IList<string> list = new List<string>();
            IEnumerable<string> values;//客户端ip
            IEnumerable<string> values1;//操作员名称
            string ipAdress = "未能获取到客户端ip";
            string userName = "获取用户信息失败";
            if (base.Request.Headers.TryGetValues("ipAdress", out values) && (values.Count() > 0))
            {
                ipAdress = values.First();
            }

            if (base.Request.Headers.TryGetValues("username", out values1) && (values1.Count() > 0))
            {
                userName = values1.First();
            }
            list.Add(ipAdress);
            list.Add(userName);

            return list;
        }

        [HttpPost]
        public IHttpActionResult FindByList([FromBody]Veh_AdditionalInfo model)
        {
            try
            {
                // The user name (index 1) is passed before the IP (index 0).
                _sys.createSysLog("查询列表", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "查询成功");
                return Ok(Manage.FindByList(model));
            }
            catch (Exception e)
            {
                _sys.createSysLog("查询列表", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "查询失败，系统错误");
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        [HttpPost]
        public IHttpActionResult UpdateByModel([FromBody]Veh_AdditionalInfo model)
        {
            try
            {
                _sys.createSysLog("更新列表", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "更新成功");
                return Ok(Manage.Update(model));
            }
            catch (Exception e)
            {
                _sys.createSysLog("更新列表", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "更新失败，系统错误");
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        [HttpGet]
        public IHttpActionResult FindById(string Id)
        {
            try
            {
                _sys.createSysLog("查询Id", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "查询数据Id成功");
                return Ok(Manage.FindById(Id));
            }
            catch (Exception e)
            {
                _sys.createSysLog("查询Id", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "查询数据Id失败");
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        [HttpGet]
        public IHttpActionResult DeleteById(string Id)
        {
            try
            {
                _sys.createSysLog("删除Id", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "删除Id成功");
                // A non-numeric Id such as "12a" makes Convert.ToInt64 throw, which the catch
                // turns into a failure entry and a 500 response.
                return Ok(Manage.Delete(Convert.ToInt64(Id)));
            }
            catch (Exception e)
            {
                _sys.createSysLog("删除Id", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "删除Id失败");
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
        }

        [HttpPost]
        public IHttpActionResult Delete([FromBody]Veh_AdditionalInfo model)
        {
            try
            {
                _sys.createSysLog("删除通过model", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "删除成功");
                // Deletes by the posted model rather than by a parsed id.
                return Ok(Manage.Delete(model));
            }
            catch (Exception e)
            {
                _sys.createSysLog("删除通过model", "车辆信息表", this.writeLog()[1].ToString(), this.writeLog()[0].ToString(), "删除通过model失败");
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
        }

    }
}
