/*
 * Web API endpoints that read and add dictionary entries through one DictionaryManage instance,
 * scoping lookups by an Owner value. Errors are written to a class-level log4net logger and
 * answered with InternalServerError, a 500 result with no exception details in the body.
 */
using log4net;
using System;
using System.Web.Http;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;

namespace TMS.Server.Controllers
{
    public class DictionaryController : ApiController
    {
        DictionaryManage manage = new DictionaryManage();
        /// <summary>
        /// The logger is named after the declaring type, which is found by reflection. As a static
        /// readonly field, it is created once for the class and shared by all requests.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 业务数据库置业字典BPM_DATADICT
        /// <summary>
        /// 按照字典代码查询字典子表数据
        /// </summary>
        /// <param name="model">传值：主键、字典代码、字典名称、字典备注 2017-6-26修改按照字典代码，所属云平台查询</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetDictionaryByDictCode([FromBody] Sys_Dictionary model)
        {
            try
            {
                // A missing body binds to null. That case returns 404 before model.DictCode is
                // read.
                if (model == null) { return NotFound(); }
                // Only DictCode and Owner from the body act as the filter; the other fields are
                // ignored.
                var list = manage.GetDictionaryByDictCode(model.DictCode, model.Owner);
                return Ok(list);
            }
            catch (Exception error)
            {
                log.Error("获取字典列表错误，错误信息：", error);
                return InternalServerError();
            }
        }
        #endregion

        #region 系统字典
        /// <summary>
        /// 增加字典
        /// </summary>
        /// <param name="model">model中传值：DictName,DictType,Owner(云平台),Status</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddDict([FromBody] Sys_Dictionary model)
        {
            try
            {
                // The body goes to AddDict as-is, with no null guard, and the manager's return
                // value becomes the response.
                return Ok(manage.AddDict(model));
            }
            catch (Exception error)
            {
                log.Error("增加字典列表错误，错误信息：", error);
                return InternalServerError();
            }
        }

        /// <summary>
        /// 查询字典
        /// </summary>
        /// <param name="DictName">要传值的</param>
        /// <param name="Owner">云平台</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindByDictName(string DictName, string Owner)
        {
            try
            {
                // Both arguments are simple types on a GET action, so they come from the query
                // string.
                return Ok(manage.FindByDictName(DictName, Owner));
            }
            catch (Exception error)
            {
                log.Error("增加字典列表错误，错误信息：", error);
                return InternalServerError();
            }
        }


        /// <summary>
        /// 按照字典类别查询字典
        /// </summary>
        /// <param name="DictType">要传值的</param>
        /// <param name="Owner">云平台</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult FindByDictType(string DictType, string Owner)
        {
            try
            {
                // Same pattern as FindByDictName, but the query is by DictType.
                return Ok(manage.FindByDictType(DictType, Owner));
            }
            catch (Exception error)
            {
                log.Error("增加字典列表错误，错误信息：", error);
                return InternalServerError();
            }
        }

        #endregion
    }
}
