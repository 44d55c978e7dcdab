/*
 * Web API endpoints that add, update, list and fetch driver records through one
 * DrvDriverInfoManage instance, returning the manager's result in Ok. No audit entries are written
 * here. Each try/catch only rethrows, so exceptions reach Web API unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Controllers;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;
using TMS.Server.Controllers;
using System.Linq.Expressions;
using System.Data.Entity;

namespace TMS.Server.Controllers
{
    public class DriverInfoController : ApiController
    {

        //增加和更新驾驶员信息
        DrvDriverInfoManage Manage = new DrvDriverInfoManage();

        /// <summary>
        /// 更新驾驶员信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult UpdateDriverInfo([FromBody] Drv_DriverInfo model)
        {
            try
            {
                // Update's return value is passed back as-is in the 200 response.
                var i = Manage.Update(model);
                return Ok(i);
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 增加驾驶员信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult AddDriverInfo([FromBody] Drv_DriverInfo model)
        {
            try
            {
                // Insert's return value becomes the response body.
                var i = Manage.Insert(model);
                return Ok(i);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询驾驶员信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetDriverInfo([FromBody] Drv_DriverInfo model)
        {
            try
            {
                // The posted model is the filter, and every match is returned as a list.
                IList<Drv_DriverInfo> list = Manage.FindByList(model);

                return Ok(list);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 按ID查询驾驶员信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetDriverInfoById(string Id)
        {
            try
            {
                // Id is a simple string on a GET action, so it is bound from the query string.
                Drv_DriverInfo m =  Manage.GetDriverInfoById(Id);

                return Ok(m);
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// GET api/<controller>
        public IEnumerable<string> Get()
        {
            return new string[] { "value1", "value2" };
        }

        //// GET api/<controller>/5
        public string Get(int id)
        {
            return "value";
        }

        //// POST api/<controller>
        public void Post([FromBody]string value)
        {
        }

        //// PUT api/<controller>/5
        public void Put(int id, [FromBody]string value)
        {
        }

        //// DELETE api/<controller>/5
        public void Delete(int id)
        {
        }
    }
}
