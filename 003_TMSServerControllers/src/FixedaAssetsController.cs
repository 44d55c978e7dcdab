/*
 * Web API endpoints that list fixed assets for an owner and insert or update a single asset
 * through FixedaAssetsManage. Each action writes a success audit entry before calling the manager.
 * If the call throws, it writes a failure entry and rethrows, so a failed call leaves both
 * entries. The IP and user for every entry come from writeLog's header lookup.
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
    public class FixedaAssetsController : ApiController
    {

        //增加和更新固定资产
        FixedaAssetsManage Manage = new FixedaAssetsManage();

        /// <summary>
        /// Audit-log writer shared by the three actions.
        /// </summary>
        SystemManagement _sys = new SystemManagement();

        /// <summary>
        /// 写日志
        /// </summary>
        /// <returns></returns>
        public IList<string> writeLog()
        {
            // Index 0 is the IP and index 1 the user; callers pass them to createSysLog in reverse
            // order, user first.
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
        /// 查询固定资产
        /// </summary>
        /// <param name="Owner"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetFixedaAssets(string Owner)
        {
            try
            {
                _sys.createSysLog("获取固定资产", "固定资产表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取成功");
                // Owner comes from the query string and is the only filter applied.
                List<Finance_FixedaAssets> list = Manage.GetFixedaAssets(Owner);
                return Ok(list);
            }
            catch (Exception)
            {
                _sys.createSysLog("获取固定资产", "固定资产表", writeLog()[1].ToString(), writeLog()[0].ToString(), "获取失败");
                // The failure is logged and the original exception is rethrown, so Web API still
                // sees the error.
                throw;
            }
        }

        /// <summary>
        /// 更新固定资产
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateFixedaAssets([FromBody] Finance_FixedaAssets model)
        {
            try
            {
                _sys.createSysLog("更新固定资产", "固定资产表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新成功");
                // The update result is returned unchanged in Ok.
                var i = Manage.Update(model);
                return Ok(i);
            }
            catch (Exception)
            {
                _sys.createSysLog("更新固定资产", "固定资产表", writeLog()[1].ToString(), writeLog()[0].ToString(), "更新失败");
                throw;
            }
        }

        /// <summary>
        /// 增加固定资产
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddFixedaAssets([FromBody] Finance_FixedaAssets model)
        {
            try
            {
                _sys.createSysLog("增加固定资产", "固定资产表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加成功");
                // The insert result is returned unchanged in Ok.
                var i = Manage.Insert(model);
                return Ok(i);
            }
            catch (Exception)
            {
                _sys.createSysLog("增加固定资产", "固定资产表", writeLog()[1].ToString(), writeLog()[0].ToString(), "增加失败");
                throw;
            }
        }
    }
}
