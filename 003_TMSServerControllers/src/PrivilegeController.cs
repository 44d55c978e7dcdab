/*
 * A Web API controller that stores and reads Sys_Privilege records through an Entity Framework
 * context. One POST action inserts or updates a record depending on whether its Id is zero.
 * Another POST action filters records by whichever of Owner, According, UserId and RoleId are
 * non-empty. Two GET actions each fetch a single record with Status 1 for a company plus a user or
 * a role. Every action catches its own exceptions, logs them with log4net and returns a
 * JsonResultData from JsonResultHelper, so errors reach the client as a failure payload rather
 * than an HTTP error status.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Reflection;

using System.Net.Http;

using System.Web.Http;
using TMS.Core.Server.WebAPI;
using TMS.Core.DataService;

namespace TMS.Server.Controllers
{
    public class PrivilegeController : ApiController
    {
        /// <summary>
        /// The logger is named after the declaring type, found through reflection, so entries show
        /// this controller as their source.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// All actions on this controller instance share this context, and every query and
        /// SaveChanges goes through it.
        /// </summary>
        TMS.Core.DataService.Entities db = new TMS.Core.DataService.Entities();

        /// <summary>
        /// 设置权限
        /// </summary>
        /// <param name="privilege"></param>
        /// <returns></returns>
        [HttpPost]
        public System.Web.Http.Results.JsonResult<JsonResultData> AddOrUpdatePrivilege([FromBody]Sys_Privilege privilege)
        {
            try
            {
                #region 参数校验
                // A missing or unreadable JSON body binds to null and is rejected here before the
                // context is touched.
                if (privilege == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("权限信息不能为空！"));
                }
                #endregion

                Sys_Privilege privilegeNew = null;

                // A non-zero Id is treated as an existing row. Attach plus the Modified state
                // marks every scalar property as changed, so the UPDATE writes all columns,
                // including any the client left at null or default.
                if (privilege.Id != 0)
                {
                    privilegeNew = db.Sys_Privilege.Attach(privilege);
                    db.Entry(privilege).State = System.Data.Entity.EntityState.Modified;
                }
                else
                {
                    // An Id of 0 queues an INSERT instead.
                    privilegeNew=db.Sys_Privilege.Add(privilege);
                }
                
                // If a non-zero Id matches no row, the UPDATE affects nothing and Entity Framework
                // throws, which lands in the catch below.
                db.SaveChanges();

                // The returned object is the same instance the client posted, after SaveChanges
                // has run.
                return Json(JsonResultHelper.GetSuccessResult("设置权限成功！", privilegeNew));
            }
            catch (Exception ex)
            {
                log.Error("设置权限异常", ex);
                // The client gets only a generic message, and the exception details go to the log.
                return Json(JsonResultHelper.GetFailureResult("设置权限异常，请查看日志！"));
            }
         
        }

        /// <summary>
        /// 查询权限
        /// </summary>
        /// <param name="privilege"></param>
        /// <returns></returns>
        [HttpPost]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetPrivilegeList([FromBody]Sys_Privilege privilege)
        {
            try
            {
                List<Sys_Privilege> privileges = null;

                #region 参数校验
                if (privilege == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("权限不能为空！"));
                }

                #endregion

                // The query is composable: each Where below is ANDed on, and nothing runs until
                // ToList. If all four filter fields are empty, every record is returned, whatever
                // its Status.
                IQueryable<Sys_Privilege> fetchprivileges = db.Sys_Privilege.AsQueryable<Sys_Privilege>();

                if (!string.IsNullOrEmpty(privilege.Owner))
                {
                    fetchprivileges = fetchprivileges.Where(o => o.Owner == (privilege.Owner));
                }

                if (!string.IsNullOrEmpty(privilege.According))
                {
                    fetchprivileges = fetchprivileges.Where(o => o.According == (privilege.According));
                }

                if (!string.IsNullOrEmpty(privilege.UserId))
                {
                    fetchprivileges = fetchprivileges.Where(o => o.UserId == (privilege.UserId));
                }

                if (!string.IsNullOrEmpty(privilege.RoleId))
                {
                    fetchprivileges = fetchprivileges.Where(o => o.RoleId == (privilege.RoleId));
                }

                // The query is executed here, as a single SQL statement with the collected
                // conditions.
                privileges = fetchprivileges.ToList();

                #region 如果错误

                // ToList returns an empty list rather than null, so a search with no matches
                // reaches the client as a success with an empty list.
                if (privileges == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到权限信息！"));
                }

                #endregion

                return Json(JsonResultHelper.GetSuccessResult("查询权限信息成功！", privileges));
            }
            catch (Exception ex)
            {
                log.Error("查询权限信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询权限信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 查询用户权限
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetPrivilegeByUserId(string companyId,string userId)
        {
            try
            {
                Sys_Privilege privilege = null;

                #region 参数校验
                if (string.IsNullOrEmpty(companyId))
                {
                    return Json(JsonResultHelper.GetFailureResult("公司编号不能为空！"));
                }
            
                if (string.IsNullOrEmpty(userId))
                {
                    return Json(JsonResultHelper.GetFailureResult("用户编号不能为空！"));
                }
                #endregion

                // This matches on company, an According value of "2", the user Id and Status 1.
                // With no ordering, if several rows qualify, any one of them may come back.
                privilege = db.Sys_Privilege.FirstOrDefault(o => o.Owner==companyId&&o.According=="2" && o.UserId==userId && o.Status==1);
             

                #region 如果错误

                // A null result, meaning no active matching row, is reported as a failure instead
                // of an empty success.
                if (privilege == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到权限信息！"));
                }

                #endregion

                return Json(JsonResultHelper.GetSuccessResult("查询权限信息成功！", privilege));
            }
            catch (Exception ex)
            {
                log.Error("查询权限信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询权限信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 查询角色的权限
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="roleId"></param>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetPrivilegeByRoleId(string companyId, string roleId)
        {
            try
            {
                Sys_Privilege privilege = null;

                #region 参数校验
                if (string.IsNullOrEmpty(companyId))
                {
                    return Json(JsonResultHelper.GetFailureResult("公司编号不能为空！"));
                }

                if (string.IsNullOrEmpty(roleId))
                {
                    return Json(JsonResultHelper.GetFailureResult("角色编号不能为空！"));
                }
                #endregion

                // This is the same lookup as the user version but with According "1" and RoleId in
                // place of UserId. Again, only the first unordered match is returned.
                privilege = db.Sys_Privilege.FirstOrDefault(o => o.Owner == companyId && o.According == "1" && o.RoleId == roleId && o.Status == 1);
 

                #region 如果错误

                if (privilege == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到权限信息！"));
                }

                #endregion

                return Json(JsonResultHelper.GetSuccessResult("查询权限信息成功！", privilege));
            }
            catch (Exception ex)
            {
                log.Error("查询权限信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询权限信息异常，请查看日志！"));
            }
        }
    }
}
