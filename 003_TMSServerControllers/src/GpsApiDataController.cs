/*
 * Web API endpoints that create GPS organisations and vehicles, and look up vehicles, terminals
 * and organisations by id. Each delegates to one GpsManage instance. Every action catches any
 * exception and answers Ok("0"), so a failure arrives as a successful HTTP response whose body is
 * the string "0". Callers must test for that value rather than the status code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Controllers;
using TMS.Core.DataService;
using TMS.Core.Server.Manage;
using System.Linq.Expressions;
using System.Data.Entity;

namespace TMS.Server.Controllers
{
    /// <summary>
    /// GPS数据配置接口
    /// </summary>
    public class GpsApiDataController : ApiController
    {
        /// <summary>
        /// One manager instance serves all actions of this controller.
        /// </summary>
        private GpsManage _GpsManage = new GpsManage();

        /// <summary>
        /// 创建组织
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult createGpsOrg([FromBody] IList<IData_XCI_OrgInfo> list)
        {
            try
            {
                // The whole list is passed in one call, and createGPSorg's return value becomes
                // the response.
                return Ok(_GpsManage.createGPSorg(list));
            }
            catch (Exception)
            {
                // Any exception becomes a 200 response with body "0", and the exception itself is
                // discarded.
                return Ok("0");
            }
        }

        /// <summary>
        /// 创建车辆信息
        /// </summary>
        /// <param name="list">江苏那边传过来的信息对象</param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult createGpscar([FromBody] IList<object> list)
        {
            try
            {
                // Elements arrive untyped as object, so their shape is interpreted inside
                // createGPSCar.
                return Ok(_GpsManage.createGPSCar(list));
            }
            catch (Exception)
            {
                return Ok("0");
            }
        }


        /// <summary>
        /// 通过组织ID查询下属车辆
        /// </summary>
        /// <param name="orgId">组织ID</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetCarList(int orgId)
        {
            try
            {
                // The organisation id comes from the query string; the matching vehicles are
                // returned as the manager supplies them.
                var list = _GpsManage.GetCarList(orgId);
                return Ok(list);
            }
            catch (Exception)
            {
                return Ok("0");
            }
        }

        /// <summary>
        /// 通过车辆ID查询车辆信息
        /// </summary>
        /// <param name="carId">车辆ID</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetCarInfo(int carId)
        {
            try
            {
                var Info = _GpsManage.GetCarInfo(carId);
                return Ok(Info);
            }
            catch (Exception)
            {
                return Ok("0");
            }
        }

        /// <summary>
        /// 通过终端ID查询终端信息
        /// </summary>
        /// <param name="TerminalID"> 终端ID</param>
        /// <returns></returns>
        [HttpGet]
        public IHttpActionResult GetTerminalInfo(string TerminalID)
        {
            try
            {
                // The terminal id is a string, unlike the integer ids used for vehicles and
                // organisations.
                var Info = _GpsManage.GetTerminalInfo(TerminalID);
                return Ok(Info);
            }
            catch (Exception)
            {
                return Ok("0");
            }
        }

        /// <summary>
        /// 通过组织ID查询组织信息
        /// </summary>
        /// <param name="orgId">组织ID</param>
        /// <returns></returns>
        [HttpGet]
        
        public IHttpActionResult GetOrgInfo(int orgId)
        {
            try
            {
                var Info = _GpsManage.GetOrgInfo(orgId);
                return Ok(Info);
            }
            catch (Exception)
            {
                return Ok("0");
            }
        }
    }
}
