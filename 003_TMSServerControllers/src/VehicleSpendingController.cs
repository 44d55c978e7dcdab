/*
 * Handles vehicle spending records and daily payment totals for a company. Save, list and cancel
 * write a SystemManagement log entry with the header-derived address and username, then return
 * VehicleSpendingManage's result in a 200 OK. The two totals actions skip logging. They read their
 * inputs from an untyped JSON body and return the manager's model objects directly instead of an
 * IHttpActionResult.
 */
using System;
using System.Web.Http;
using TMS.Core.Server.Manage;
using TMS.Core.DataService;
using Newtonsoft.Json.Linq;
using TMS.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace TMS.Server.Controllers
{
    public class VehicleSpendingController : ApiController
    {public IList<string> writeLog()
        {
            IEnumerable<string> ipAdress;
            IEnumerable<string> uname;

            IList<string> logCL = new List<string>();
            string adress = "未能获取到客户端ip";
            string username = "获取用户信息失败";

            // Each header is optional; when it is missing, the out value is null and the default
            // text above is used.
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
         VehicleSpendingManage manage = new VehicleSpendingManage();
             SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// 保存车辆支出信息
        /// </summary>
        /// <param name="vsfModel">全文里VEHNUMBER对应车牌,BUUser对应oldCreateUser原始创建人,OPUSER对应现创建人</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveVehicleSpending(IEnumerable<Veh_SpendingFee> vsfList)
        {
            // The whole sequence is handed to the manager in one call.
            _sys.createSysLog("保存车辆支出信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存车辆支出信息成功");
            return Ok(manage.SaveVehicleSpending(vsfList));
        }
        /// <summary>
        /// 获取车辆信息列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleSpendingList(Veh_SpendingFee model)
        {
            // The operation text and message match SaveVehicleSpending, so list and save calls are
            // logged identically.
            _sys.createSysLog("保存车辆支出信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存车辆支出信息成功");
            return Ok(manage.GetVehicleSpendingList(model));
        }
        /// <summary>
        /// 作废车辆支出记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CancelVehicleSpendingReocrd(Veh_IncomeFee model)
        {
            _sys.createSysLog("作废或取消作废车辆支出", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "作废或取消作废车辆支出成功");
            // Only Status, Id and BUUser from the Veh_IncomeFee body reach the manager. Status is
            // nullable and read with .Value, so a body without it throws InvalidOperationException
            // after the log entry has been written.
            return Ok(manage.CancelVehicleSpendingReocrd(model.Status.Value, model.Id,model.BUUser));
        }
		[HttpPost]
        /// <summary>
        /// 获取合计数据
        /// </summary>
        /// <returns></returns>
        public apiListJObjectModel GetCurDayPay([FromBody]object jsonQuery)
        {
            // The bound object is turned back into JSON text and re-parsed, so the body must be a
            // JSON object. A missing key gives null, which Convert maps to an empty string or to
            // 0. Example: {"companyId":"c1","pageNum":2,"pageSize":20} calls GetCurDayPay("c1", 2,
            // 20).
            JObject jo = JObject.Parse(Convert.ToString(jsonQuery));
            string companyId = Convert.ToString(jo["companyId"]);
            int pageNum = Convert.ToInt32(jo["pageNum"]);
            int pageSize = Convert.ToInt32(jo["pageSize"]);
            return manage.GetCurDayPay(companyId, pageNum, pageSize);
        }
		[HttpPost]
        public apiListDataTableModel GetCurDayPayDetails([FromBody]object jsonQuery)
        {
            // The body is parsed the same way, but both values stay strings and no paging is read.
            JObject jo = JObject.Parse(Convert.ToString(jsonQuery));
            string companyId = Convert.ToString(jo["companyId"]);
            string vehicleNumber = Convert.ToString(jo["vehicleNumber"]);
            return manage.GetCurDayPayDetails(companyId, vehicleNumber);
        }


    }
}
