/*
 * Serves menu records from the data context as JSON envelopes built by JsonResultHelper, through a
 * GET action that returns every row and a POST action that filters by optional criteria. Both
 * actions catch any exception, log it and return a failure envelope, so clients always get a JSON
 * result rather than an error response.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Results;
using TMS.Core.DataService;
using TMS.Core.Server.WebAPI;

namespace TMS.Server.Controllers
{
    public class MenuController : ApiController
    {
        /// <summary>
        /// Each controller instance creates its own context, and both actions read through it.
        /// </summary>
        private Entities db = new Entities();
        /// <summary>
        /// One logger is shared by all instances, named after the declaring type.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 获取菜单信息列表
        /// </summary>
        /// <returns>菜单信息列表</returns>
        [HttpGet]
        public JsonResult<JsonResultData> GetAllMenus()
        {
            try
            {
                var entities = db.Sys_Menu.ToList();
                if (entities != null)
                {
                    return Json(JsonResultHelper.GetSuccessResult("查询菜单信息成功！", entities));
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到菜单信息！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询菜单信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询菜单信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据条件获取菜单信息列表
        /// </summary>
        /// <param name="searchMenu">菜单查询条件</param>
        /// <returns>菜单信息列表</returns>
        [HttpPost]
        public JsonResult<JsonResultData> GetMenuList([FromBody]Sys_Menu searchMenu)
        {
            try
            {
                List<Sys_Menu> entities = null;
                // A missing or unparseable body binds to null and is rejected before any query
                // runs.
                if (searchMenu == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("菜单不能为空！"));
                }

                // Filters are appended to this query and nothing runs until ToList.
                var query = db.Sys_Menu.AsQueryable();

                if (searchMenu.Status.HasValue)
                {
                    // A null Status means no status filter, so every status matches.
                    query = query.Where(o => o.Status == searchMenu.Status);
                }

                // For example, Status 1 with an empty Owner filters only by status.
                if (!string.IsNullOrEmpty(searchMenu.Owner))
                {
                    query = query.Where(o => o.Owner == searchMenu.Owner);
                }

                entities = query.ToList();

                if (entities != null)
                {
                    return Json(JsonResultHelper.GetSuccessResult("查询菜单信息成功！", entities));
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到菜单信息！"));
                }
            }
            catch (Exception ex)
            {
                // The exception goes only to the log, and the client gets a generic message.
                log.Error("查询菜单信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询菜单信息异常，请查看日志！"));
            }
        }
    }
}
