/*
 * Web API endpoints for driver arrears: saving a batch, querying records, listing paid or unpaid
 * items, and voiding or restoring a record. Each action first writes a success audit entry, using
 * the IP and user that writeLog reads from headers. It then returns the DriverArrearsManage result
 * in Ok. No action catches exceptions, so a manager failure propagates after the success entry has
 * already been written.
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
    public class DriverArrearsController : ApiController
    {
        SystemManagement _sys = new SystemManagement();

        DriverArrearsManage manage = new DriverArrearsManage();
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 写日志
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Same header lookup as the other controllers: index 0 is the IP, index 1 the user,
            // with placeholders when a header is missing.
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
        /// 驾驶员欠款登记保存
        /// </summary>
        /// <param name="vList">欠款信息集合</param>
        /// <returns>保存结果字符串</returns>
        [HttpPost]
        public IHttpActionResult SaveDriverArrears(IEnumerable<Drv_Arrears> vList)
        {
            // vList has no [FromBody], but Web API reads collection and complex parameters from
            // the body by default.
            _sys.createSysLog("保存欠款信息", "驾驶员财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存欠款信息成功");
            return Ok(manage.SaveDriverArrears(vList));
        }


        /// <summary>
        /// 驾驶员欠款登记查询
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns>返回的是欠款记录集合</returns>
        [HttpPost]
        public IHttpActionResult GetDriverArrears(Drv_Arrears model)
        {
            _sys.createSysLog("获得欠款信息", "驾驶员财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得欠款信息成功");
            return Ok(manage.GetDriverArrears(model));
        }

        /// <summary>
        /// 欠款列表查询
        /// </summary>
        /// <param name="model">Remark 为 pay 时查询已还款记录，否则查询未还款记录</param>
        /// <returns>返回的是欠款明细集合</returns>
        [HttpPost]
        public IHttpActionResult GetDriverArrearsList(Drv_Arrears model)
        {
            _sys.createSysLog("获得欠款明细信息", "驾驶员财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获得欠款明细信息成功");
            // The comparison is exact and case-sensitive. Only "pay" selects repaid records; null,
            // "Pay" or any other text lists unpaid ones. A null body throws NullReferenceException
            // here, after the success entry is written.
            if (model.Remark == "pay")
            {
                return Ok(manage.GetDriverArrearsListPay(model));
            }
            else
            {
                return Ok(manage.GetDriverArrearsListNotPay(model));
            }
        }

        /// <summary>
        /// 驾驶员欠款作废及取消作废
        /// </summary>
        /// <param name="model">Status 1 取消作废  2 作废 Id 记录ID号  BUUser 操作人</param>
        /// <returns>处理结果字符串</returns>
        [HttpPost]
        public IHttpActionResult CancelDriverArrearsReocrd(Drv_IncomeFee model)
        {
            _sys.createSysLog("作废或取消作废驾驶员欠款", "驾驶员财务表", writeLog()[1].ToString(), writeLog()[0].ToString(), "作废或取消作废驾驶员欠款成功");
            // Status, Id and BUUser are read from a Drv_IncomeFee body. Status is nullable, so
            // .Value throws InvalidOperationException when the body omits it.
            return Ok(manage.CancelDriverArrearsReocrd(model.Status.Value, model.Id, model.BUUser));
        }
    }
}
