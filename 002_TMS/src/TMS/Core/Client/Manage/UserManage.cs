/*
 * Wraps user, role and menu operations as calls to a web API and turns the JSON replies back into
 * model objects. Each method builds a path under /User and sends either a model object by POST or
 * a query string by GET through WebAPIHelper. It accepts a reply only when the reply is non-null
 * and its Code is "0", and then parses Data into the expected type. Any exception is logged
 * through the shared static logger and swallowed, so callers get null, false or an empty message
 * instead of an error. The class keeps no instance state; its two static fields are set once, when
 * the type is first used.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TMS.Core.Client.Common;
using TMS.Core.DataService;
using TMS.Core.Model;
using TMS.Core.Server.WebAPI;
using Newtonsoft.Json.Linq;
using System.Configuration;

namespace TMS.Core.Client.Manage
{
    /// <summary>
    /// 用户信息管理
    /// </summary>
    public class UserManage
    {
        /// <summary>
        /// Shared by every instance; the reflected declaring type resolves to UserManage, so log
        /// entries are attributed to this class.
        /// </summary>
        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Read once from the appSettings key "WebApiUrl" during type initialization; the methods
        /// below pass only relative paths such as "/User/UserLogin".
        /// </summary>
        public static string WebApiUrl = Convert.ToString(ConfigurationManager.AppSettings["WebApiUrl"]);

        /// <summary>
        /// Builds safe query values for the GET methods: null becomes an empty string, so "userId="
        /// is still formed without throwing, and other values are percent-encoded, so "a&amp;b"
        /// becomes "a%26b" and cannot split into an extra parameter.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? "" : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Returns the user only when the reply has Code "0" and non-null Data; in every other case
        /// it returns null. The out message carries the server's Message whenever any reply
        /// arrives, even a rejected one, and stays "" if the call throws.
        /// </summary>
        public Sys_User UserLogin(string userName, string password, out string message)
        {
            Sys_User user = null;
            message = "";
            try
            {
                string apiUrl = "/User/UserLogin";
                var requestJson = new LoginModel { UserName = userName, password = password };
                // Credentials travel in the POST body as a LoginModel rather than in the query
                // string.
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // Data is turned back into JSON text and parsed again as a typed
                            // Sys_User; a shape mismatch throws, is logged below and leaves user
                            // null.
                            user = JsonConvert.DeserializeObject<Sys_User>(result.Data.ToString());
                        }
                    }
                    // Set outside the Code check, so a failed login still hands the server's
                    // explanation to the caller.
                    message = result.Message;
                }
            }
            catch (Exception ex)
            {
                log.Error("登录异常", ex);
            }
            return user;
        }

        /// <summary>
        /// 根据查询条件获取用户列表
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public List<Sys_User> GetUserList(Sys_User user)
        {
            // Null here means no usable reply or an exception, which callers can tell apart from
            // an empty list returned by the server.
            List<Sys_User> userList = null;
            try
            {
                string apiUrl = "/User/GetUserList";
                // The Sys_User argument is posted as the filter object, so its populated fields
                // form the query conditions.
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, user);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            userList = JsonConvert.DeserializeObject<List<Sys_User>>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常", ex);
            }
            return userList;
        }

        public List<Sys_User> GetAllUser()
        {
            List<Sys_User> userList = null;
            try
            {
                string apiUrl = "/User/GetAllUser";
                // GetAllUser takes no parameters, so an empty query string is passed to the GET
                // helper.
                string requestJson = "";
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            userList = JsonConvert.DeserializeObject<List<Sys_User>>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常", ex);
            }
            return userList;
        }

        public Sys_User GetUserByUserId(string userId)
        {
            Sys_User user = null;
            try
            {
                string apiUrl = "/User/GetUserByUserId";
                // The id is escaped before being appended, so characters such as '&' or '=' stay
                // inside the value.
                string requestJson = "userId=" + EscapeQueryValue(userId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            user = JsonConvert.DeserializeObject<Sys_User>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常", ex);
            }
            return user;
        }

        public Sys_User GetUserByUserName(string userName)
        {
            Sys_User user = null;
            try
            {
                string apiUrl = "/User/GetUserByUserName";
                // Same pattern as the id lookup, keyed by user name; a null name is sent as an
                // empty value rather than failing locally.
                string requestJson = "userName=" + EscapeQueryValue(userName);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            user = JsonConvert.DeserializeObject<Sys_User>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户信息异常", ex);
            }
            return user;
        }

        /// <summary>
        /// 根据用户Id获取角色列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<Sys_Role> GetRolesByUserId(string userId)
        {
            List<Sys_Role> roleList = null;
            try
            {
                string apiUrl = "/User/GetRolesByUserId";
                // Roles are fetched by user id and parsed as a list of Sys_Role; null covers every
                // failure path.
                string requestJson = "userId=" + EscapeQueryValue(userId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            roleList = JsonConvert.DeserializeObject<List<Sys_Role>>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户角色异常", ex);
            }
            return roleList;
        }

        /// <summary>
        /// 获取登录用户拥有的菜单列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<Sys_Menu> GetMenusByUserId(string userId)
        {
            List<Sys_Menu> menuList = null;
            try
            {
                string apiUrl = "/User/GetMenusByUserId";
                // The menu list for the given user comes back the same way and is parsed as
                // Sys_Menu items.
                string requestJson = "userId=" + EscapeQueryValue(userId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            menuList = JsonConvert.DeserializeObject<List<Sys_Menu>>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询用户角色异常", ex);
            }
            return menuList;
        }

        /// <summary>
        /// 新增用户
        /// </summary>
        /// <param name="user"></param>
        public Sys_User AddUser(Sys_User user)
        {
            // Returns the user object parsed from the reply, not the argument, so a null result
            // means the server did not confirm the insert.
            Sys_User newUser = null;
            try
            {
                string apiUrl = "/User/AddUser";
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, user);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            newUser = JsonConvert.DeserializeObject<Sys_User>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("新增用户信息异常", ex);
            }
            return newUser;
        }

        /// <summary>
        /// 更新用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public Sys_User UpdateUser(Sys_User user)
        {
            // Like AddUser, success is judged only by getting a parsed Sys_User back from a Code
            // "0" reply.
            Sys_User updatedUser = null;
            try
            {
                string apiUrl = "/User/UpdateUser";
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, user);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            updatedUser = JsonConvert.DeserializeObject<Sys_User>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("更新用户信息异常", ex);
            }
            return updatedUser;
        }

        /// <summary>
        /// True only for a reply with Code "0"; Data is ignored. False covers a rejected old
        /// password, a missing reply and a thrown exception alike.
        /// </summary>
        public bool ChangePassword(string userName, string oldPassword, string newPassword)
        {
            bool success = false;
            try
            {
                string apiUrl = "/User/ChangePassword";
                // All three fields go in the POST body, so the old password can be checked
                // server-side before the new one is applied.
                var requestJson = new ChangePasswordModel { userName = userName, oldPassword = oldPassword, newPassword = newPassword };
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("修改密码异常", ex);
            }
            return success;
        }

        /// <summary>
        /// 判断用户名是否已被使用
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool CheckUserName(string userId, string userName)
        {
            // Reports whether the server counts any matching user; false is also the result for
            // every failure, so callers cannot tell an error from an available name.
            bool isExits = false;
            try
            {
                string apiUrl = "/User/CheckUserName";
                // Both values are escaped and joined with '&', e.g. userId "7" and userName "a b"
                // give "userId=7&userName=a%20b".
                string requestJson = "userId=" + EscapeQueryValue(userId) + "&userName=" + EscapeQueryValue(userName);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // Data is expected to be a JSON object holding a Count property, so it
                            // is parsed as a loose JObject rather than a model type.
                            JObject jObject = JsonConvert.DeserializeObject<JObject>(result.Data.ToString());
                            int count = 0;
                            // Parsing the text "null" yields a null JObject, which is treated as a
                            // count of zero.
                            if (jObject != null)
                            {
                                // A missing Count gives a null token, and Convert.ToInt32 maps
                                // null to 0; a non-numeric value throws and is caught below,
                                // leaving the result false.
                                count = Convert.ToInt32(jObject["Count"]);
                            }
                            // Any positive count means the name is taken, e.g. {"Count":2} gives
                            // true and {"Count":0} gives false.
                            if (count > 0)
                            {
                                isExits = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("检查用户名异常", ex);
            }
            return isExits;
        }
    }
}
