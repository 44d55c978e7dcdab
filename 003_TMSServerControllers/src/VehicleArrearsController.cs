/*
 * Serves HTTP POST endpoints for vehicle arrears: saving a batch of arrears rows, reading
 * summaries, per-vehicle totals and detail lists, and voiding or restoring a record. Each action
 * first writes a system log entry tagged with the caller's user name and address from writeLog. It
 * then passes the request model, or fields from it, to a VehicleArrearsManage call and wraps the
 * result in an OK response. No action catches exceptions, so a failing manager call propagates to
 * the Web API pipeline after the log entry has been written.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server;
using TMS.Core.Server.Manage;

namespace TMS.Server.Controllers
{
    public class VehicleArrearsController:ApiController
    {
        /// <summary>
    /// 调试日志
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private VehicleArrearsManage manage = new VehicleArrearsManage();
        private SystemManagement _sys = new SystemManagement();
        /// <summary>
        /// 用户操作日志
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            IEnumerable<string> headerValues;
            IEnumerable<string> headerUserValues;
            IList<string> result = new List<string>();
            string ipAdress = "未能获取到客户端ip";
            string userName = "获取用户信息失败";
            this.Request.Headers.TryGetValues("ipAdress", out headerValues);
            this.Request.Headers.TryGetValues("username", out headerUserValues);
            if (headerValues != null && headerValues.Count() > 0)
            {
                ipAdress = headerValues.First();
            }
            if (headerUserValues != null && headerUserValues.Count() > 0)
            {
                userName = headerUserValues.First();
            }
            result.Add(ipAdress);
            result.Add(userName);
            return result;
        }
        /// <summary>
        /// 保存车辆欠款费用信息
        /// </summary>
        /// <param name="vList"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveVehicleArrears(IEnumerable<Veh_Arrears> vList)
        {
           
                _sys.createSysLog("保存欠款信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存欠款信息成功");
                return Ok(manage.SaveVehicleArrears(vList));
           
        }

        /// <summary>
        /// 获得车辆欠款统计信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleArrears(Veh_Arrears model)
        {
           
                _sys.createSysLog("获取欠款信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取欠款信息成功");
                return Ok(manage.GetVehicleArrears(model));
            
        }
        /// <summary>
        /// 根据车id获得该车的欠款合计
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetArrearByVehicleId(Veh_IncomeFee model)
        {
           
                _sys.createSysLog("根据车id获得欠款", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车id获得欠款");
                return Ok(manage.GetArrearByVehicleId((long)model.VehicleId));
            
        }

        /// <summary>
        /// 获得车辆欠款明细统计信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetVehicleArrearsList(Veh_Arrears model)
        {
           
                _sys.createSysLog("获取欠款明细信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取欠款明细信息成功");
                // Only the exact string "pay" selects the paid list, because string == compares
                // ordinally and case-sensitively. "Pay", an empty Remark or null all fall through
                // to the not-paid query.
                if (model.Remark == "pay")
                {
                    return Ok(manage.GetVehicleArrearsListPay(model));
                }
                else
                {
                    return Ok(manage.GetVehicleArrearsListNotPay(model));
                }
            
        }

        /// <summary>
        /// 作废车辆欠款记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CancelVehicleArrearsReocrd(Veh_IncomeFee model)
        {
         
                _sys.createSysLog("作废或取消作废车辆欠款", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "作废或取消作废车辆欠款成功");
                // The same action both voids a record and undoes a void, so the log text covers
                // both cases. Status is cast to int and sent along with the record Id and BUUser.
                return Ok(manage.CancelVehicleArrearsReocrd((int)model.Status, model.Id, model.BUUser));
            
        }
        }
}
