/*
 * Web API endpoints for consumer credit contracts and their detail rows. Each action passes the
 * request body or id to one VehConsumerCreditManage instance and writes an audit entry through
 * SystemManagement.createSysLog. The IP and user for that entry come from writeLog, which reads
 * them from request headers. The contract actions log success before calling the manager; if the
 * call throws, they log a failure entry and rethrow. The detail actions instead append the
 * exception message to the failure entry and return null, so the exception is not rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Controllers;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;
using TMS.Server.Controllers;
using System.Linq.Expressions;
using System.Data.Entity;

namespace TMS.Server.Controllers
{
    public class ConsumerCreditController : ApiController
    {

        //增加和更新消费信贷
        VehConsumerCreditManage Manage = new VehConsumerCreditManage();

        /// <summary>
        /// Audit-log writer used by every action. It is constructed along with the controller,
        /// together with the manager field above.
        /// </summary>
        SystemManagement _sys = new SystemManagement();

        /// <summary>
        /// 写日志
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Index 0 holds the IP and index 1 the user. Callers depend on that order and pass
            // writeLog()[1] as the user and writeLog()[0] as the IP to createSysLog.
            IList<string> list = new List<string>();
            IEnumerable<string> iplist;
            IEnumerable<string> uservalue;

            // Placeholder texts that are kept when a header is absent, so the returned list always
            // has two non-null entries.
            string ipStr = "未能获取到客户端ip";
            string user = "获取用户信息失败";
            // TryGetValues leaves the out variable null when the header is missing, which the null
            // checks below handle. The client must send headers named exactly "ipAdress" and
            // "username".
            Request.Headers.TryGetValues("ipAdress", out iplist);
            Request.Headers.TryGetValues("username", out uservalue);

            if (iplist != null && iplist.Count() > 0)
            {
                // When a header is repeated, only its first value is used.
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
        /// 更新消费信贷
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateConsumerCredit([FromBody] Veh_ConsumerCredit model)
        {
            try
            {
                // The success entry is written before Manage.Update runs, so a failing update
                // leaves both this entry and the failure entry. writeLog is called once per
                // argument and reads the headers each time.
                _sys.createSysLog("更新消费信贷", "消费信贷表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新系统成功");
                var i = Manage.Update(model);
                // Whatever Update returns is sent back in a 200 response.
                return Ok(i);
            }
            catch (Exception)
            {
                //记录日志
                _sys.createSysLog("更新消费信贷", "消费信贷表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新系统失败");
                // The bare throw keeps the original exception and stack trace after the failure
                // has been logged.
                throw;
            }
        }

        /// <summary>
        /// 增加消费信贷
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IHttpActionResult AddConsumerCredit([FromBody] Veh_ConsumerCredit model)
        {
            try
            {
                // As with update, the success entry comes before the insert. A failed insert
                // therefore records both entries.
                _sys.createSysLog("增加消费信贷", "消费信贷表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加系统成功");
                var i = Manage.Insert(model);
                return Ok(i);
            }
            catch (Exception)
            {
                //记录日志
                _sys.createSysLog("增加消费信贷", "消费信贷表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加系统失败");
                throw;
            }
        }

        /// <summary>
        /// 查询消费信贷
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetConsumerCredit([FromBody] Veh_ConsumerCredit model)
        {
            try
            {
                _sys.createSysLog("获取消费信贷", "消费信贷表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统成功");
                // The posted model is the filter for FindByList, and the matching rows come back
                // as a list.
                IList<Veh_ConsumerCredit> list = Manage.FindByList(model);

                return Ok(list);
            }
            catch (Exception)
            {
                //记录日志
                _sys.createSysLog("获取消费信贷", "消费信贷表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统失败");
                throw;
            }
        }

        /// <summary>
        /// 按ID查询消费信贷
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetConsumerCreditById(string Id)
        {
            try
            {
                _sys.createSysLog("获取消费信贷", "消费信贷表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统成功");
                // Id is a simple string parameter on a GET action, so Web API binds it from the
                // query string.
                Veh_ConsumerCredit m = Manage.GetConsumerCreditById(Id);

                return Ok(m);
            }
            catch (Exception)
            {
                //记录日志
                _sys.createSysLog("获取消费信贷", "消费信贷表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取系统失败");
                throw;
            }
        }

        /// <summary>
        /// 查询消费信贷明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetConsumerCreditDetail([FromBody] Veh_ConsumerCredit model)
        {
            try
            {
                _sys.createSysLog("获取消费信贷明细", "消费信贷表明细", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取消费信贷表明细成功");
                // Logging comes before the manager call here as well, so the success text does not
                // mean the query succeeded.
                return Ok(Manage.FindVehConsumerCreditDetail(model));
            }
            catch (Exception e)
            {
                // Unlike the contract actions above, this one appends e.Message to the failure
                // text and swallows the error.
                _sys.createSysLog("获取消费信贷明细", "消费信贷表明细", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取消费信贷表明细失败" + e.Message);
                // Returns null instead of an error result; the caller gets no rethrown exception.
                return null;
            }
        }

        /// <summary>
        /// 保存消费信贷和明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveConsumerCreditDetail([FromBody] Veh_ConsumerCredit model)
        {
            try
            {
                _sys.createSysLog("保存消费信贷和明细", "保存消费信贷和明细", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存消费信贷和明细成功");
                // The whole contract body goes to SaveData, which decides what is saved alongside
                // it.
                return Ok(Manage.SaveData(model));
            }
            catch (Exception e)
            {
                _sys.createSysLog("保存消费信贷和明细", "保存消费信贷和明细", writeLog()[1].ToString(), writeLog()[0].ToString(), "保存消费信贷和明细失败" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 更新消费信贷的明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateVehConsumerCreditDetailStatus([FromBody] veh_ConsumerCreditDetail model)
        {
            try
            {
                _sys.createSysLog("更新消费信贷的明细", "更新消费信贷的明细", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新消费信贷的明细成功");
                // The body is a single detail row (veh_ConsumerCreditDetail), not a contract, and
                // it is passed unchanged to the manager.
                return Ok(Manage.UpdateVehConsumerCreditDetailStatus(model));
            }
            catch (Exception e)
            {
                _sys.createSysLog("更新消费信贷的明细", "更新消费信贷的明细", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新消费信贷的明细失败" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 当前的还款日期超过最后一条记录的还款日期时，检查是否有未结账的明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult CheckVehConsumerCreditDetailStatus([FromBody] Veh_ConsumerCredit model)
        {
            try
            {
                _sys.createSysLog("检查消费信贷明细还款情况", "检查消费信贷明细还款情况", writeLog()[1].ToString(), writeLog()[0].ToString(), "检查消费信贷明细还款情况成功");
                // The contract body is passed as-is to the manager, which performs the comparison
                // against the last repayment record.
                return Ok(Manage.CheckVehConsumerCreditDetailStatus(model));
            }
            catch (Exception e)
            {
                _sys.createSysLog("检查消费信贷明细还款情况", "检查消费信贷明细还款情况", writeLog()[1].ToString(), writeLog()[0].ToString(), "检查消费信贷明细还款情况失败" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 查询消费信贷明细Model(关联消费信贷合同)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult FindVehConsumerCreditDetailModel([FromBody] Veh_ConsumerCredit model)
        {
            try
            {
                _sys.createSysLog("查询消费信贷明细", "查询消费信贷明细", writeLog()[1].ToString(), writeLog()[0].ToString(), "查询消费信贷明细成功");
                return Ok(Manage.FindVehConsumerCreditDetailModel(model));
            }
            catch (Exception e)
            {
                _sys.createSysLog("查询消费信贷明细", "查询消费信贷明细", writeLog()[1].ToString(), writeLog()[0].ToString(), "检查消费信贷明细失败" + e.Message);
                return null;
            }
        }

    }
}
