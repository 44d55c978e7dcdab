/*
 * Web API endpoints for driver income. They save an income record with optional fee details and
 * void or restore it. They also read income lists, a driver's income and the previous year's
 * income, the remaining balance, and an income/spending summary. Every action writes an audit
 * entry through SystemManagement, with IP and user taken from request headers, then returns the
 * DriverIncomeManage result in Ok. No exceptions are caught.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;

namespace TMS.Server.Controllers
{
    public class DriverIncomeController : ApiController
    {
        SystemManagement _sys = new SystemManagement();
        DriverIncomeManage manage = new DriverIncomeManage();

        /// <summary>
        /// 写日志
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Returns the IP at index 0 and the user at index 1, with placeholder text when either
            // header is missing.
            IList<string> list = new List<string>();
            IEnumerable<string> iplist;
            IEnumerable<string> uservalue;

            string ipStr = "未能获取到客户端ip";
            string user = "获取用户信息失败";
            Request.Headers.TryGetValues("ipAdress", out iplist);
            Request.Headers.TryGetValues("username", out uservalue);

            if (iplist != null && iplist.Count() > 0)
            {
                ipStr = iplist.First();
            }

            if (uservalue != null && uservalue.Count() > 0)
            {
                user = uservalue.First();
            }

            list.Add(ipStr);
            list.Add(user);

            return list;
        }

        /// <summary>
        /// 驾驶员收入保存
        /// </summary>
        /// <param name="oList">第一项为收入主信息，第二项（可选）为费用明细集合</param>
        /// <returns>保存结果字符串</returns>
        [HttpPost]
        public IHttpActionResult SaveDriverIncomeFee(List<object> oList)
        {
            // Exactly two elements means a master record plus a detail list; both are converted
            // with ToString and handed to the manager as strings. Any other count uses only the
            // first element. For example, three elements drop the third, and an empty list throws
            // ArgumentOutOfRangeException at oList[0]. A null list throws NullReferenceException
            // on Count.
            if (oList.Count == 2)
            {
                string oMasterStr = oList[0].ToString();
                string oDetailListStr = oList[1].ToString();
                _sys.createSysLog("保存车辆收入数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存车辆收入数据成功");
                return Ok(manage.SaveDriverIncomeFee(oMasterStr, oDetailListStr));
            }
            else
            {
                string oMasterStr = oList[0].ToString();
                // This branch logs the failure wording before the save runs, so the entry does not
                // depend on the save's outcome. The manager receives an empty string in place of
                // the detail list.
                _sys.createSysLog("保存车辆收入数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存车辆收入数据失败，系统错误");
                return Ok(manage.SaveDriverIncomeFee(oMasterStr, ""));
            }
        }

        /// <summary>
        /// 驾驶员收入作废及取消作废
        /// </summary>
        /// <param name="model">Status 1 取消作废  2 作废 Id 记录ID号  BUUser 操作人</param>
        /// <returns>处理结果字符串</returns>
        [HttpPost]
        public IHttpActionResult CancelDriverIncomeReocrd(Drv_IncomeFee model)
        {
            _sys.createSysLog("作废或取消作废车辆收入", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "作废或取消作废车辆收入成功");
            // Status is nullable; .Value throws InvalidOperationException when the body lacks it.
            // The value follows the 1/2 convention given in the summary.
            return Ok(manage.CancelDriverIncomeReocrd(model.Status.Value, model.Id, model.BUUser));
        }

        /// <summary>
        /// 驾驶员收入登记查询
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns>返回的收入记录集合</returns>
        [HttpPost]
        public IHttpActionResult GetDriverIncomeList(Drv_IncomeFee model)
        {
            _sys.createSysLog("获取车辆收入列表", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取车辆收入列表成功");
            return Ok(manage.GetDriverIncomeList(model));
        }

        /// <summary>
        /// 根据驾驶员编号获得收入信息
        /// </summary>
        /// <param name="model">驾驶员编号</param>
        /// <returns>返回的列表集合</returns>
        [HttpPost]
        public IHttpActionResult GetDriverIncomeByDriverNumber(Drv_IncomeFee model)
        {
            _sys.createSysLog("根据车牌号获得车辆收入信息", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号获得车辆收入信息成功");
            // The driver is identified by fields in the Drv_IncomeFee body, and the manager
            // decides which field it matches.
            return Ok(manage.GetDriverIncomeByDriverNumber(model));
        }

        /// <summary>
        /// 根据驾驶员编号获得上一年的收入数据
        /// </summary>
        /// <param name="model">驾驶员编号</param>
        /// <returns>返回的列表集合</returns>
        [HttpPost]
        public IHttpActionResult GetDriverIncomeLastYearByDriverNumber(Drv_IncomeFee model)
        {
            _sys.createSysLog("根据车牌号获得上一年的收入数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号获得上一年的收入数据成功");
            return Ok(manage.GetDriverIncomeLastYearByDriverNumber(model));
        }

        /// <summary>
        /// 根据驾驶员编号获得余额
        /// </summary>
        /// <param name="model">驾驶员编号</param>
        /// <returns>返回的实体</returns>
        [HttpPost]
        public IHttpActionResult GetDriverLeftFeeByDriverNumber(Drv_LeftFee model)
        {
            _sys.createSysLog("根据车牌号获得余额", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "根据车牌号获得余额成功");
            // The balance lookup takes a Drv_LeftFee body rather than an income record.
            return Ok(manage.GetDriverLeftFeeByDriverNumber(model));
        }

        /// <summary>
        /// 根据驾驶员编号获得收入支出统计
        /// </summary>
        /// <param name="model">驾驶员编号</param>
        /// <returns>返回的统计表</returns>
        [HttpPost]
        public IHttpActionResult GetDriverBalanceSheet(Drv_IncomeFee model)
        {
            _sys.createSysLog("获得车辆收入支出统计数据", "车辆财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得车辆收入支出统计数据成功");
            // The manager's summary object is returned as-is.
            return Ok(manage.GetDriverBalanceSheet(model));
        }
    }
}
