/*
 * Web API endpoints for driver spending: saving a batch of fee entries, listing them by a filter,
 * and voiding or restoring one entry. Each action writes a success audit entry with the IP and
 * user read from headers, then returns the DriverSpendingManage result in Ok. Exceptions are not
 * caught, so a failing call still leaves the success entry.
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
    public class DriverSpendingController : ApiController
    {
        DriverSpendingManage manage = new DriverSpendingManage();
        SystemManagement _sys = new SystemManagement();
        #region Vehiclefee

        /// <summary>
        /// 写日志
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Index 0 is the IP and index 1 the user, each falling back to placeholder text when
            // its header is missing.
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
        #endregion

        #region 驾驶员费用登记

        /// <summary>
        /// 支出登记保存
        /// </summary>
        /// <param name="vsfList">驾驶员支出登记集合</param>
        /// <returns>保存结果字符串</returns>
        [HttpPost]
        public IHttpActionResult SaveDriverSpending(IEnumerable<Drv_SpendingFee> vsfList)
        {
            _sys.createSysLog("保存驾驶员支出信息", "驾驶员财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存驾驶员支出信息成功");
            // The collection is bound from the request body by default, since it is not a simple
            // type.
            return Ok(manage.SaveDriverSpending(vsfList));
        }

        /// <summary>
        /// 驾驶员支出登记查询
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns>返回的是驾驶员支出信息实体的集合</returns>
        [HttpPost]
        public IHttpActionResult GetDriverSpendingList(Drv_SpendingFee model)
        {
            _sys.createSysLog("获得驾驶员支出列表", "驾驶员财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得驾驶员支出列表成功");
            return Ok(manage.GetDriverSpendingList(model));
        }

        /// <summary>
        /// 驾驶员支出作废及取消作废
        /// </summary>
        /// <param name="model">Status 1 取消作废  2 作废 Id 记录ID号  BUUser 操作人</param>
        /// <returns>处理结果字符串</returns>
        [HttpPost]
        public IHttpActionResult CancelDriverSpendingReocrd(Drv_IncomeFee model)
        {
            _sys.createSysLog("作废或取消作废驾驶员支出", "驾驶员财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "作废或取消作废驾驶员支出成功");
            // The void/restore arguments come from a Drv_IncomeFee body. A missing Status makes
            // .Value throw InvalidOperationException.
            return Ok(manage.CancelDriverSpendingReocrd(model.Status.Value, model.Id, model.BUUser));
        }
        #endregion
    }
}
