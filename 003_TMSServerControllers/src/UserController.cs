/*
 * Exposes user-account operations over Web API (login, password change, lookups, create, update,
 * delete, search, name checks, and role and menu resolution) against the `Sys_User`, `Sys_Role`,
 * `Sys_Privilege` and `Sys_Menu` sets of one shared `Entities` context. Every action wraps its
 * work in try/catch, logs any exception through the static logger and answers with a
 * `JsonResultData` built by `JsonResultHelper`, so callers get a success or failure payload
 * instead of an HTTP error. Actions that return user records pass them through `WithoutPassword`,
 * and `UserLogin` strips the field itself, so the `Password` column is not sent back. Role and
 * menu lookups read '|'-separated id lists stored on the user and privilege rows and turn them
 * into entity queries.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using TMS.Core.Server.WebAPI;
using TMS.Core.DataService;
using TMS.Core.Utility;
using TMS.Core.Model;

namespace TMS.Server.Controllers
{
    /// <summary>
    /// Each action reads and writes through the same `db` instance, so entities loaded earlier in a
    /// request stay tracked by that context until the controller is discarded.
    /// </summary>
    public class UserController : ApiController
    {
        /// <summary>
        /// Data context used by every action; `SaveChanges` on it commits whatever the current
        /// action has added, removed or modified.
        /// </summary>
        private Entities db = new Entities();

        /// <summary>
        /// One logger for the class, named after the declaring type found through reflection,
        /// shared by all instances.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Removes the `Password` property from the JSON form of `data` by round-tripping it
        /// through Json.NET, so the entity itself is left unchanged. It expects `data` to serialize
        /// to an object or an array of objects, and callers pass either a single `Sys_User` or a
        /// list.
        /// </summary>
        private static JToken WithoutPassword(object data)
        {
            var token = JToken.Parse(JsonConvert.SerializeObject(data));
            // An array, such as from a list of users, is handled by editing each child object;
            // anything else is treated as a single object, and the edits on `items` change the
            // same tokens held by `token`.
            var items = token is JArray ? token.Children<JObject>().ToList() : new List<JObject> { (JObject)token };
            foreach (var item in items)
            {
                // Removing a property that is not there does nothing, so objects without
                // `Password` pass through.
                item.Remove("Password");
            }
            return token;
        }

        /// <summary>
        /// Picks the client address for recording at login.
        /// </summary>
        private string GetIP()
        {
            string result = string.Empty;
            // When `HTTP_VIA` is present, the `X-Forwarded-For` value is taken first; if that is
            // absent or empty, or `HTTP_VIA` is missing, `REMOTE_ADDR` is used.
            if (!string.IsNullOrEmpty(HttpContext.Current.Request.ServerVariables["HTTP_VIA"]))
                result = Convert.ToString(HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"]);
            if (string.IsNullOrEmpty(result))
                result = Convert.ToString(HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]);
            return result;
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <returns></returns>
        [AllowAnonymous]
        [HttpPost]
        public System.Web.Http.Results.JsonResult<JsonResultData> UserLogin([FromBody] LoginModel login)
        {
            // The null-conditional reads let a missing body fall through to the empty-name check
            // below instead of throwing.
            string userName = login?.UserName, password = login?.password;
            try
            {
                if (string.IsNullOrEmpty(userName))
                {
                    return Json(JsonResultHelper.GetFailureResult("用户名不能为空！"));
                }

                if (string.IsNullOrEmpty(password))
                {
                    return Json(JsonResultHelper.GetFailureResult("密码不能为空！"));
                }

                // User names match without regard to case by upper-casing both sides, while the
                // password must match exactly. `SingleOrDefault` throws if more than one row
                // matches, and the outer catch then returns the generic login failure.
                var userInfo = db.Sys_User.SingleOrDefault(o => o.UserName.ToUpper() == userName.ToUpper() && o.Password == password);
                if (userInfo == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户名或密码错误！"));
                }

                // The order of checks decides which message a caller sees: a user with no `Owner`
                // is refused before the status is looked at.
                if (string.IsNullOrEmpty(userInfo.Owner))
                {
                    return Json(JsonResultHelper.GetFailureResult("用户还未设置所属公司，无法使用！"));
                }

                // Only status 1 may log in; any other value is refused.
                if (userInfo.Status != 1)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户账号被禁用，请联系管理员！"));
                }

                // 设置上次登录时间
                try
                {
                    // Failures in this block are only logged, so a user who passed the checks
                    // above is still logged in even if the login time or IP could not be saved.
                    userInfo.LastLoginDate = System.DateTime.Now;
                    userInfo.LastLoginIP = GetIP();
                    db.SaveChanges();
                    // The cache key is the user name as the caller typed it, which may differ in
                    // case from the stored `UserName`.
                    CacheHelper.SetCache(userName, userInfo); //登录时，修改缓存中的数据
                }
                catch (Exception ex)
                {
                    log.Error("保存登录信息异常", ex);
                }

                //返回时不需要传送密码
                var jsonData = JObject.Parse(JsonConvert.SerializeObject(userInfo));
                // The entity is serialized to a fresh `JObject` so removing `Password` here leaves
                // the tracked entity and the cached copy untouched.
                jsonData.Remove("Password");
                return Json(JsonResultHelper.GetSuccessResult("登录成功！", jsonData));
            }
            catch (Exception ex)
            {
                log.Error("用户登录异常", ex);
                return Json(JsonResultHelper.GetFailureResult("登录异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 用户修改密码
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public System.Web.Http.Results.JsonResult<JsonResultData> ChangePassword([FromBody] ChangePasswordModel model)
        {
            // The null-conditional reads send a missing body to the empty-name failure rather than
            // an exception.
            string userName = model?.userName, oldPassword = model?.oldPassword, newPassword = model?.newPassword;
            try
            {
                if (string.IsNullOrEmpty(userName))
                {
                    return Json(JsonResultHelper.GetFailureResult("用户名不能为空！"));
                }

                if (string.IsNullOrEmpty(oldPassword))
                {
                    return Json(JsonResultHelper.GetFailureResult("原始密码不能为空！"));
                }

                if (string.IsNullOrEmpty(newPassword))
                {
                    return Json(JsonResultHelper.GetFailureResult("原始密码不能为空！"));
                }

                // 检查用户名下的密码是否正确
                var userInfo = db.Sys_User.SingleOrDefault(o => o.UserName == userName && o.Password == oldPassword);
                // The lookup here compares `UserName` directly, without the upper-casing used in
                // `UserLogin`, and requires the old password to match exactly.
                if (userInfo == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户名或原始密码错误！"));
                }

                // Status is checked only after the credentials match, so a wrong password is
                // reported before a disabled account is.
                if (userInfo.Status != 1)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户账号被禁用，请联系管理员！"));
                }

                // The new value is stored as given and committed at once by `SaveChanges`.
                userInfo.Password = newPassword;
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("用户密码修改成功!"));
            }
            catch (Exception ex)
            {
                log.Error("用户密码修改异常", ex);
                return Json(JsonResultHelper.GetFailureResult("用户密码修改异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据Id查询用户信息
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetUserById(long id)
        {
            try
            {
                // `SingleOrDefault` on the key returns the one matching row or null.
                var userInfo = db.Sys_User.SingleOrDefault(o => o.Id == id);
                if (userInfo != null)
                {
                    var jsonData = WithoutPassword(userInfo);
                    return Json(JsonResultHelper.GetSuccessResult("查询用户信息成功！", jsonData));
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到用户信息！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询用户信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据UserId查询用户信息
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetUserByUserId(string userId)
        {
            try
            {
                // Lookup by the `UserId` column; more than one match throws and is reported by the
                // catch as a query failure.
                var userInfo = db.Sys_User.SingleOrDefault(o => o.UserId == userId);
                if (userInfo != null)
                {
                    var jsonData = WithoutPassword(userInfo);
                    return Json(JsonResultHelper.GetSuccessResult("查询用户信息成功！", jsonData));
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到用户信息！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询用户信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据用户名查询用户信息
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetUserByUserName(string userName)
        {
            try
            {
                // `FirstOrDefault` with upper-cased names means names differing only in case do
                // not throw; the first row the query returns is used.
                var userInfo = db.Sys_User.FirstOrDefault(o => o.UserName.ToUpper() == userName.ToUpper());
                if (userInfo != null)
                {
                    var jsonData = WithoutPassword(userInfo);
                    return Json(JsonResultHelper.GetSuccessResult("查询用户信息成功！", jsonData));
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到用户信息！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询用户信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据公司Id查询其下用户
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetUsersByCompanyId(string companyId)
        {
            try
            {
                // An empty or null company id is refused before any query runs.
                if (string.IsNullOrEmpty(companyId))
                {
                    return Json(JsonResultHelper.GetFailureResult("公司编号不能为空！"));
                }

                // Matches `Owner` exactly; a company with no users gives an empty list, which is
                // returned as a success with an empty array.
                var list = db.Sys_User.Where(o => o.Owner == companyId).ToList();

                if (list == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到用户信息！"));
                }

                return Json(JsonResultHelper.GetSuccessResult("查询用户信息成功！", WithoutPassword(list)));
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询用户信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 增加用户
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public System.Web.Http.Results.JsonResult<JsonResultData> AddUser([FromBody]Sys_User user)
        {
            try
            {
                // A body that could not be bound to `Sys_User` arrives as null and is refused
                // here.
                if (user == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户信息不能为空！"));
                }

                // `Add` returns the same instance it was given; after `SaveChanges`, Entity
                // Framework fills in store-generated keys, so the response shows the saved row
                // without its password.
                var result = db.Sys_User.Add(user);
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("增加用户成功！", WithoutPassword(result)));
            }
            catch (Exception ex)
            {
                log.Error("增加用户异常", ex);
                return Json(JsonResultHelper.GetFailureResult("增加用户异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据ID删除用户
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> DeleteUserById(long id)
        {
            try
            {
                // The row is loaded first so that `Remove` has a tracked entity to delete.
                var user = db.Sys_User.SingleOrDefault(o => o.Id == id);
                if (user == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户信息不存在！"));
                }

                db.Sys_User.Remove(user);
                db.SaveChanges();
                // The response carries the deleted user's data, minus the password, taken from the
                // in-memory entity after the delete.
                return Json(JsonResultHelper.GetSuccessResult("删除用户成功！", WithoutPassword(user)));
            }
            catch (Exception ex)
            {
                log.Error("删除用户异常", ex);
                return Json(JsonResultHelper.GetFailureResult("删除用户异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据UserId删除用户
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> DeleteUserByUserId(string userId)
        {
            try
            {
                // An empty id is refused before the lookup, so the query never runs for a blank
                // value.
                if (string.IsNullOrEmpty(userId))
                {
                    return Json(JsonResultHelper.GetFailureResult("用户编号不能为空！"));
                }

                var user = db.Sys_User.SingleOrDefault(o => o.UserId == userId);
                if (user == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户信息不存在！"));
                }

                db.Sys_User.Remove(user);
                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("删除用户成功！", WithoutPassword(user)));
            }
            catch (Exception ex)
            {
                log.Error("删除用户异常", ex);
                return Json(JsonResultHelper.GetFailureResult("删除用户异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 修改用户信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public System.Web.Http.Results.JsonResult<JsonResultData> UpdateUser([FromBody]Sys_User user)
        {
            try
            {
                if (user == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户信息不能为空！"));
                }

                // `Count` checks existence without loading the row into the context; a loaded copy
                // with the same key would be tracked already and make `Attach` below throw.
                var count = db.Sys_User.Count(o => o.Id == user.Id);
                if (count < 1)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户信息不存在！"));
                }

                // Attaching and then marking the entry `Modified` makes `SaveChanges` write every
                // mapped column from the posted object, so any field the caller leaves out is
                // saved as its default value.
                db.Sys_User.Attach(user);
                var enty = db.Entry(user);
                enty.State = System.Data.Entity.EntityState.Modified;
                // An empty or null password in the body excludes that one column from the update,
                // so the stored password is kept; any non-empty value replaces it.
                if (string.IsNullOrEmpty(user.Password))
                {
                    enty.Property(o => o.Password).IsModified = false;
                }

                db.SaveChanges();
                return Json(JsonResultHelper.GetSuccessResult("修改用户信息成功！", WithoutPassword(user)));
            }
            catch (Exception ex)
            {
                log.Error("修改用户信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("修改用户信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 查询所有用户
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetAllUser()
        {
            try
            {
                // Loads the whole table; every record passes through `WithoutPassword` before
                // being returned.
                var data = db.Sys_User.ToList();
                if (data == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到用户信息！"));
                }
                return Json(JsonResultHelper.GetSuccessResult("查询用户信息成功！", WithoutPassword(data)));
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询用户信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 查询用户
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetUserList([FromBody]Sys_User user)
        {
            try
            {
                List<Sys_User> listUser = null;
                if (user == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("用户不能为空！"));
                }

                // Filters are stacked onto one query and combine with AND; a body with all three
                // fields empty returns every user.
                IQueryable<Sys_User> query = db.Sys_User.AsQueryable();

                if (!string.IsNullOrEmpty(user.Owner))
                {
                    // `Owner` must match exactly, while the two filters below match substrings.
                    // Example: Owner "C01" with UserName "li" returns users of C01 whose name
                    // contains "li".
                    query = query.Where(o => o.Owner == user.Owner);
                }

                if (!string.IsNullOrEmpty(user.UserId))
                {
                    query = query.Where(o => o.UserId.Contains(user.UserId));
                }

                if (!string.IsNullOrEmpty(user.UserName))
                {
                    query = query.Where(o => o.UserName.Contains(user.UserName));
                }

                // The query runs against the database only here, with whichever filters were
                // added.
                listUser = query.ToList();

                if (listUser == null)
                {
                    return Json(JsonResultHelper.GetFailureResult("未查询到用户信息！"));
                }
                return Json(JsonResultHelper.GetSuccessResult("查询用户信息成功！", WithoutPassword(listUser)));
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询用户信息异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 检查用户名是否存在
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> CheckUserName(string userId, string userName)
        {
            try
            {
                // Counts users holding a given name while leaving out the record whose `UserId` is
                // passed, so an edit screen does not count the user's own row. Example: userId
                // "u1" and name "Tom", with u1 named "tom" and u2 named "TOM", gives Count 1.
                IQueryable<Sys_User> query = db.Sys_User.AsQueryable();

                if (!string.IsNullOrEmpty(userId))
                {
                    query = query.Where(o => o.UserId != userId);
                }

                if (!string.IsNullOrEmpty(userName))
                {
                    // Names are compared upper-cased, matching how `UserLogin` looks users up.
                    query = query.Where(o => o.UserName.ToUpper() == userName.ToUpper());
                }
                else
                {
                    // An empty `userName` ends the check with a failure result and no count.
                    return Json(JsonResultHelper.GetFailureResult("参数 [ userId ] 不能为空！"));
                }

                int i = 0;
                if (query != null)
                {
                    i = query.Count();
                }

                // The result is returned as an object with one `Count` property; 0 means the name
                // is free.
                JObject jsonData = new JObject();
                jsonData.Add("Count", i);

                return Json(JsonResultHelper.GetSuccessResult("检查用户名成功！", jsonData));
            }
            catch (Exception ex)
            {
                log.Error("检查用户名异常", ex);
                return Json(JsonResultHelper.GetFailureResult("检查用户名异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据UserId查询用户角色
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetRolesByUserId(string userId)
        {
            try
            {
                if (string.IsNullOrEmpty(userId))
                {
                    return Json(JsonResultHelper.GetFailureResult("用户Id不能为空！"));
                }

                List<Sys_Role> listRole = null;

                // Only users with status 1 are found, so a disabled account gets the same failure
                // as a missing one.
                var sysUser = db.Sys_User.SingleOrDefault(o => o.UserId == userId && o.Status == 1);
                if (sysUser != null)
                {
                    var roles = sysUser.Roles;
                    // `Roles` holds role ids separated by '|'; for "R1|R2" the query below returns
                    // the R1 and R2 rows. A null `Roles` makes `Split` throw, and the catch
                    // returns the generic failure.
                    var strRoles = roles.Split('|');
                    listRole = db.Sys_Role.Where(o => strRoles.Contains(o.RoleId)).ToList();
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("用户信息不存在或者账号已经被禁用！"));
                }

                if (listRole != null)
                {
                    // Role entities are returned as they are, without the password filtering used
                    // for users.
                    return Json(JsonResultHelper.GetSuccessResult("查询用户角色成功！", listRole));
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("查询未查询到角色信息！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户角色异常", ex);
                return Json(JsonResultHelper.GetFailureResult("查询用户角色异常，请查看日志！"));
            }
        }

        /// <summary>
        /// 根据UserId查询用户菜单
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public System.Web.Http.Results.JsonResult<JsonResultData> GetMenusByUserId(string userId)
        {
            try
            {
                if (string.IsNullOrEmpty(userId))
                {
                    return Json(JsonResultHelper.GetFailureResult("用户Id不能为空！"));
                }

                // As in `GetRolesByUserId`, only an active user with this `UserId` is accepted.
                var user = db.Sys_User.SingleOrDefault(o => o.UserId == userId && o.Status == 1);
                if (user != null)
                {
                    var roles = user.Roles;
                    var strRoles = roles.Split('|');

                    List<string> menuStrings = new List<string>();

                    // `&&` binds tighter than `||`, so a privilege counts either when `According`
                    // is "1" and its `RoleId` is one of the user's roles, or when `According` is
                    // "2" and it belongs to this user directly.
                    var privilegs = db.Sys_Privilege.Where(o => o.According == "1" && strRoles.Contains(o.RoleId) || (o.According == "2" && o.UserId == user.UserId)).ToList();

                    if (privilegs != null)
                    {
                        foreach (var privilege in privilegs)
                        {
                            // `AccessValue` is a '|'-separated list of menu ids; each id is added
                            // once, in order of first appearance. Example: a role privilege
                            // "M1|M2" and a user privilege "M2|M3" give M1, M2, M3.
                            string access = privilege.AccessValue;
                            string[] values = access.Split('|');
                            foreach (var value in values)
                            {
                                if (!menuStrings.Contains(value))
                                {
                                    menuStrings.Add(value);
                                }
                            }
                        }
                    }

                    // Menus are selected by id from the merged list; ids with no matching menu are
                    // simply absent from the result.
                    var menus = db.Sys_Menu.Where(o => menuStrings.Contains(o.MenuId)).ToList();

                    if (menus != null)
                    {
                        // Menus are converted to a `JArray` without filtering any fields before
                        // being returned.
                        var jsonData = JArray.Parse(JsonConvert.SerializeObject(menus));
                        return Json(JsonResultHelper.GetSuccessResult("查询用户菜单成功！", jsonData));
                    }
                    else
                    {
                        return Json(JsonResultHelper.GetFailureResult("未查询到用户菜单！"));
                    }
                }
                else
                {
                    return Json(JsonResultHelper.GetFailureResult("用户信息不存在或者账号已经被禁用！"));
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户菜单异常！", ex);
                return Json(JsonResultHelper.GetFailureResult("查询用户菜单异常！请查看日志！"));
            }
        }
    }
}
