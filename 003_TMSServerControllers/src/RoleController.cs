/*
 * Exposes HTTP actions that create, update, query and delete role records in the Sys_Role table,
 * and resolves the menus a role may access. Every action uses the shared Entities context held by
 * the controller, runs inside its own try/catch, and wraps its outcome in a JsonResultData built
 * by JsonResultHelper. Any exception is logged through the class logger and turned into a failure
 * result, so callers get a failure object rather than an HTTP error. Lookups that use
 * SingleOrDefault also land in that catch when more than one row matches. The menu lookup reads
 * Sys_Privilege rows first, then uses the menu ids they list to filter Sys_Menu.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using TMS.Core.DataService;
using TMS.Core.Server.WebAPI;

namespace TMS.Server.Controllers
{
    public class RoleController : ApiController
    {
        /// <summary>
        /// Entity Framework context shared by every action of this controller instance. Changes
        /// staged by Add, Attach or Remove reach the database only when SaveChanges is called.
        /// </summary>
        Entities db = new Entities();

        /// <summary>
        /// One logger for the class, named after the declaring type, and used only in the catch
        /// blocks.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [HttpPost]
        public JsonResult<JsonResultData> AddRole([FromBody]Sys_Role role)
        {
            try
            {
                if (role == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("角色信息不能为空！"));
                }
                // DbSet.Add returns the same instance that was passed in. Any values the store
                // sets during SaveChanges therefore show up in the returned data.
                var data = db.Sys_Role.Add(role);
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("增加角色成功！", data));
            }
            catch (Exception ex)
            {
                log.Error("增加角色异常", ex);
                return Json(JsonResultHelper.GetFailureResult("增加角色异常，请查看日志！"));
            }
        }
        [HttpPost]
        public JsonResult<JsonResultData> UpdateRole([FromBody]Sys_Role role)
        {
            try
            {
                if (role == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("角色信息不能为空！"));
                }
                // Checks that the role exists with Count rather than by loading it. That keeps the
                // context from tracking a second instance with the same key, which would make the
                // Attach below throw.
                int count = db.Sys_Role.Where(o => o.Id == role.Id).Count();
                if (count < 1)
                {
                    return Json(JsonResultHelper.GetFailureResult("角色信息不存在！"));
                }
                // Attaching and marking the entry Modified makes SaveChanges write every mapped
                // column from the posted object. Fields the client leaves out are therefore
                // overwritten with their default values.
                db.Sys_Role.Attach(role);
                var entry = db.Entry<Sys_Role>(role);
                entry.State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("修改角色信息成功！", role));
            }
            catch (Exception ex)
            {
                log.Error("修改角色信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("修改角色信息异常，请查看日志！"));
            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> GetAllRole()
        {
            try
            {
                // Returns every role with no filter. If the table is empty, this is still a
                // success result with an empty list.
                List<Sys_Role> list = db.Sys_Role.ToList();
                if (list == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到角色信息！"));
                }
                return Json(JsonResultHelper.GetSuccessResult("查询角色信息成功！", list));
            }
            catch (Exception ex)
            {
                log.Error("查询角色信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询角色信息异常，请查看日志！"));
            }
        }
        [HttpPost]
        public JsonResult<JsonResultData> GetRoleList([FromBody]Sys_Role role)
        {
            try
            {
                // The posted role is used only as a filter template. Each field that is set
                // narrows the query, and an object with no fields set returns all roles.
                List<Sys_Role> list = null;
                if (role == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("角色不能为空！"));
                }
                var test = db.Sys_Role.AsQueryable();
                // Status and Owner must match exactly, while RoleId and Name are substring
                // matches. For example, Name "adm" with the other fields empty returns every role
                // whose name contains "adm".
                if (role.Status.HasValue)
                {
                    test = test.Where(o => o.Status == role.Status);
                }
                if (!string.IsNullOrEmpty(role.Owner))
                {
                    test = test.Where(o => o.Owner == role.Owner);
                }
                if (!string.IsNullOrEmpty(role.RoleId))
                {
                    test = test.Where(o => o.RoleId.Contains(role.RoleId));
                }
                if (!string.IsNullOrEmpty(role.Name))
                {
                    test = test.Where(o => o.Name.Contains(role.Name));
                }
                // The filters are composed on an IQueryable, so the database is queried only here,
                // as a single statement.
                list = test.ToList();
                if (list == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到角色信息！"));
                }
                return Json(JsonResultHelper.GetSuccessResult("查询角色信息成功！", list));
            }
            catch (Exception ex)
            {
                log.Error("查询角色信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询角色信息异常，请查看日志！"));
            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> GetRolesByCompanyId(string companyId)
        {
            try
            {
                if (string.IsNullOrEmpty(companyId))
                {
                    return Json(JsonResultHelper.GetFailureResult("公司编号不能为空！"));
                }
                // Owner holds the company id, so this returns every role belonging to that
                // company. If none match, the result is a successful empty list.
                var list = db.Sys_Role.Where(o => o.Owner == companyId).ToList();
                if (list == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到角色信息！"));
                }
                return Json(JsonResultHelper.GetSuccessResult("查询角色信息成功！", list));
            }
            catch (Exception ex)
            {
                log.Error("查询角色信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询角色信息异常，请查看日志！"));
            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> GetRoleById(long id)
        {
            try
            {
                // SingleOrDefault yields null when no row has this Id, which produces the
                // not-found failure.
                var test = db.Sys_Role.SingleOrDefault(o => o.Id == id);
                if (test != null)
                {
                    // Serializing the entity and parsing it back sends a plain JObject to the
                    // client instead of the entity instance.
                    JObject jobj = JObject.Parse(JsonConvert.SerializeObject(test));
                    return Json(JsonResultHelper.GetSuccessResult("查询角色信息成功！", jobj));
                }
                return Json(JsonResultHelper.GetFailureResult("未查询到角色信息！"));
            }
            catch (Exception ex)
            {
                log.Error("查询角色信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询角色信息异常，请查看日志！"));
            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> GetRoleByRoleId(string roleId)
        {
            try
            {
                // RoleId is matched across all owners here. If two companies share a RoleId,
                // SingleOrDefault throws and the catch returns the failure result.
                var test = db.Sys_Role.SingleOrDefault(o => o.RoleId == roleId);
                if (test != null)
                {
                    JObject jobj = JObject.Parse(JsonConvert.SerializeObject(test));
                    return Json(JsonResultHelper.GetSuccessResult("查询角色信息成功！", jobj));
                }
                return Json(JsonResultHelper.GetFailureResult("未查询到角色信息！"));
            }
            catch (Exception ex)
            {
                log.Error("查询角色信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询角色信息异常，请查看日志！"));
            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> DeleteRoleById(long id)
        {
            try
            {
                // The role is loaded first so the context tracks it, which Remove requires. The
                // removed entity is then echoed back in the success result.
                var test = db.Sys_Role.SingleOrDefault(o => o.Id == id);
                if (test == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("角色信息不存在！"));
                }
                db.Sys_Role.Remove(test);
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("删除角色成功！", test));
            }
            catch (Exception ex)
            {
                log.Error("删除角色异常", ex);
                return Json(JsonResultHelper.GetFailureResult("删除角色异常，请查看日志！"));
            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> DeleteRoleByRoleId(string roleId)
        {
            try
            {
                if (string.IsNullOrEmpty(roleId))
                {
                    return Json(JsonResultHelper.GetFailureResult("角色编号不能为空！"));
                }
                // Deletion by RoleId ignores the owner, so the same more-than-one-match rule as
                // the RoleId lookup applies.
                var test = db.Sys_Role.SingleOrDefault(o => o.RoleId == roleId);
                if (test == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("角色信息不存在！"));
                }
                db.Sys_Role.Remove(test);
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("删除角色成功！", test));
            }
            catch (Exception ex)
            {
                log.Error("删除角色异常", ex);
                return Json(JsonResultHelper.GetFailureResult("删除角色异常，请查看日志！"));
            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> CheckRoleId(string companyId, string roleId)
        {
            try
            {
                // Building the query before validating the arguments costs nothing, because
                // nothing runs against the database until Count.
                var test = db.Sys_Role.AsQueryable();
                if (string.IsNullOrEmpty(companyId))
                {
                    return Json(JsonResultHelper.GetFailureResult("参数 [ companyId ] 不能为空！"));
                }
                if (string.IsNullOrEmpty(roleId))
                {
                    return Json(JsonResultHelper.GetFailureResult("参数 [ roleId ] 不能为空！"));
                }
                // RoleId is checked only within one company. A returned Count of 0 means the id is
                // unused for that owner, and 1 or more means it is already taken.
                test = test.Where(o => o.Owner == companyId && o.RoleId == roleId);
                int count = 0;
                if (test != null)
                {
                    count = test.Count();
                }
                // The count is sent as an object of the form {"Count": n}, not as a bare number.
                JObject jobj = new JObject();
                jobj.Add("Count", count);
                return Json(JsonResultHelper.GetSuccessResult("检查角色名成功！", jobj));
            }
            catch (Exception ex)
            {
                log.Error("检查角色名异常", ex);
                return Json(JsonResultHelper.GetFailureResult("检查角色名异常，请查看日志！"));
            }
        }
        [HttpGet]
        public JsonResult<JsonResultData> GetMenusByRoleId(string roleId)
        {
            try
            {
                if (string.IsNullOrEmpty(roleId))
                {
                    return Json(JsonResultHelper.GetFailureResult("角色Id不能为空！"));
                }
                List<string> menuStrings = new List<string>();

                // Only privilege rows whose According field equals "1" are read. Each row's
                // AccessValue is a '|'-separated list of menu ids.
                var privileges = db.Sys_Privilege.Where(o => o.RoleId == roleId && o.According == "1").ToList();
                if (privileges != null)
                {
                    foreach (var privilege in privileges)
                    {
                        // If AccessValue is null, Split throws and the request ends in the catch
                        // block with a failure result.
                        string accessStr = privilege.AccessValue;
                        var menus = accessStr.Split('|');
                        foreach (var menu in menus)
                        {
                            // Removes duplicates across all rows. For example, rows "A|B" and
                            // "B|C" give the ids A, B and C.
                            if (!menuStrings.Contains(menu))
                            {
                                menuStrings.Add(menu);
                            }
                        }
                    }
                }
                // Entity Framework turns Contains on the in-memory list into a set-membership test
                // against MenuId. A role with no matching privileges gets an empty menu list,
                // which is still reported as success.
                var menulist = db.Sys_Menu.Where(o => menuStrings.Contains(o.MenuId)).ToList();
                if (menulist != null)
                {
                    // The menus are re-parsed into a JArray so the client receives plain JSON
                    // objects rather than entities.
                    JArray jobj = JArray.Parse(JsonConvert.SerializeObject(menulist));
                    return Json(JsonResultHelper.GetSuccessResult("查询角色菜单成功！", jobj));
                }
                return Json(JsonResultHelper.GetFailureResult("未查询到角色菜单！"));

            }
            catch (Exception ex)
            {
                log.Error("查询角色菜单异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询角色菜单异常！请查看日志！"));
            }
        }
    }
}
