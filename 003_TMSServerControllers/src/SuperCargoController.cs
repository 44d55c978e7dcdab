/*
 * Exposes vehicle overload records through four Web API actions, each handing the posted model or
 * the id straight to the Drv_SuperCargoInfoManage held in Manage and wrapping its return value in
 * a 200 response. Every catch rethrows, so any exception from the manager reaches Web API
 * unchanged.
 */
using System;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;
using System.Web.Http;
namespace TMS.Server.Controllers
{
    /// <summary>
    /// 车的超载信息维护
    /// </summary>
    public class SuperCargoController : ApiController
    {
        /// <summary>
        /// 司机超载信息实体类和业务逻辑绑定
        /// </summary>
        private Drv_SuperCargoInfoManage Manage = new Drv_SuperCargoInfoManage();

        /// <summary>
        /// 修改司机超载信息信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateSuperCargoInfo([FromBody]Drv_SuperCargoInfo model)
        {
            try
            {
                // Whatever Update returns, null included, becomes the 200 body; a missing request
                // body reaches Update as null.
                var result = Manage.Update(model);
                return Ok(result);
            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace and leaves the error response to
                // Web API's default handling.
                throw;
            }
        }

        /// <summary>
        /// 添加车的辆超载信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddSuperCargoInfo([FromBody]Drv_SuperCargoInfo model)
        {
            try
            {
                var result = Manage.Insert(model);
                return Ok(result);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 列表查询司机信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetSuperCargoInfo([FromBody]Drv_SuperCargoInfo model)
        {
            try
            {
                // The same model type that is written by Update and Insert serves here as the
                // query filter for FindByList.
                var result = Manage.FindByList(model);
                return Ok(result);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据ID获取超载信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetSuperCargoInfoById(string Id)
        {
            try
            {
                // The id string is passed unparsed, so its format is left to GetDriverInfoById.
                var result = Manage.GetDriverInfoById(Id);
                return Ok(result);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
