/*
 * Handles second-level vehicle maintenance through VehicleSecMaintainManage. It can fetch the
 * table, set cell colours for a list of records, record a maintenance and set the next maintenance
 * date. Each action writes a success log entry with the address and username from writeLog, then
 * returns the manager's result in a 200 OK. There is no try/catch, so a failing manager call
 * propagates with no failure entry, after the success entry has already been written.
 */
using System;
using System.Web.Http;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;
using System.Collections.Generic;
using System.Linq;

namespace TMS.Server.Controllers
{
    public class VehicleSecMaintainController : ApiController
    {
        /// <summary>
        /// Returns a list with the address at index 0 and the username at index 1, using fixed
        /// fallback text when a header is absent or empty.
        /// </summary>
        public IList<string> writeLog()
        {
            IEnumerable<string> ipAdress;
            IEnumerable<string> uname;

            IList<string> logCL = new List<string>();
            string adress = "未能获取到客户端ip";
            string username = "获取用户信息失败";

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
            logCL.Add(adress);
            logCL.Add(username);
            return logCL;
        }
        VehicleSecMaintainManage manage = new VehicleSecMaintainManage();
        SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// 获得车辆保养表信息
        /// </summary>
        /// <param name="model">如果搜索条件为空，传入一个new 的空对象</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleSecMaintainTable(Veh_SecMaintain model)
        {
            // Being a complex type, model binds from the request body. Per the parameter note, an
            // empty object means no filter.
            _sys.createSysLog("获得车辆二保数据", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得车辆二保数据成功");
            return Ok(manage.GetVehicleSecMaintainTable(model));
        }
        /// <summary>
        /// 设置车辆二级维护本次日期颜色
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SetSelCellColor(List<Veh_SecMaintain> modelList)
        {
            _sys.createSysLog("设置车辆二级维护本次日期颜色", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "设置车辆二级维护本次日期颜色成功");
            // The list reaches the manager unchanged, and any per-record colour logic lives there.
            return Ok(manage.SetSelCellColor(modelList));
        }
        /// <summary>
        /// 设置车辆保养信息
        /// </summary>
        /// <param name="modle">全文里VEHNUMBER对应车牌</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SetSecMaintain(Veh_SecMaintain model)
        {
            _sys.createSysLog("设置车辆保养", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "设置车辆保养成功");
            return Ok(manage.SetSecMaintain(model));
        }
        /// <summary>
        /// 设置该辆车下一个车辆保养
        /// </summary>
        /// <param name="modle">全文里VEHNUMBER对应车牌</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SetNextMaintainDate(Veh_SecMaintain model)
        {
            _sys.createSysLog("设置下一个车辆保养", "车辆信息表", writeLog()[1].ToString(), writeLog()[0].ToString(), "设置下一个车辆保养成功");
            // Same pattern as SetSecMaintain: log first, then return the manager's result, with no
            // error handling in this action.
            return Ok(manage.SetNextMaintainDate(model));
        }
    }
}
