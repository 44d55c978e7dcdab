/*
 * Queries and edits roles on the web API through WebAPIHelper. Lookups send ids as an escaped
 * query string by GET, while filters, new roles and updates are posted as JSON. Replies count only
 * when Code is "0" and Data is non-null; Data's string form is then parsed as Sys_Role data. Every
 * other path returns null or false, and exceptions raised inside the methods are caught and
 * logged.
 */
using System;
using System.Collections.Generic;
using TMS.Core.DataService;
using Newtonsoft.Json;
using TMS.Core.Client.Common;
using TMS.Core.Server.WebAPI;
using Newtonsoft.Json.Linq;
using System.Configuration;

namespace TMS.Core.Client.Manage
{
    public class RoleManage
    {
        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static string WebApiUrl = Convert.ToString(ConfigurationManager.AppSettings["WebApiUrl"]);

        /// <summary>
        /// Null ids become empty parameters. Other values are percent-encoded so &amp; or = inside
        /// an id stay part of the value, e.g. "r&amp;1" is sent as "r%261".
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? "" : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// 根据查询条件获取角色列表
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public List<Sys_Role> GetRoleList(Sys_Role role)
        {
            // Stays null unless the full success path below is reached.
            List<Sys_Role> roleList = null;
            try
            {
                string apiUrl = "/Role/GetRoleList";
                // The role serves as the filter and is serialized whole into the request body.
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, role);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // The list is parsed from Data's string form; an empty JSON array
                            // yields an empty list rather than null.
                            roleList = JsonConvert.DeserializeObject<List<Sys_Role>>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询角色信息异常", ex);
            }
            return roleList;
        }

        /// <summary>
        /// 查询所有角色
        /// </summary>
        /// <returns></returns>
        public List<Sys_Role> GetAllRole()
        {
            List<Sys_Role> roleList = null;
            try
            {
                string apiUrl = "/Role/GetAllRole";
                string requestJson = "";
                // No parameters, so the URL ends in a bare "?".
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
                log.Error("查询角色信息异常", ex);
            }
            return roleList;
        }

        public Sys_Role GetRoleByRoleId(string roleId)
        {
            Sys_Role role = null;
            try
            {
                string apiUrl = "/Role/GetRoleByRoleId";
                // Only the role id is sent; unlike CheckRoleId, no company id goes with it.
                string requestJson = "roleId=" + EscapeQueryValue(roleId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // A reply whose Data is not a single role object makes parsing throw,
                            // which is caught and returns null.
                            role = JsonConvert.DeserializeObject<Sys_Role>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询角色信息异常", ex);
            }
            return role;
        }

        /// <summary>
        /// 新增角色
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public Sys_Role AddRole(Sys_Role role)
        {
            Sys_Role newRole = null;
            try
            {
                string apiUrl = "/Role/AddRole";
                // The result is built from the reply's Data, not from the argument. Null covers a
                // failed call, a non-"0" code, a null Data and a parse error alike.
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, role);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            newRole = JsonConvert.DeserializeObject<Sys_Role>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("新增角色信息异常", ex);
            }
            return newRole;
        }

        /// <summary>
        /// 更新角色信息
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public Sys_Role UpdateRole(Sys_Role role)
        {
            Sys_Role updatedRole = null;
            try
            {
                string apiUrl = "/Role/UpdateRole";
                // Like AddRole, the returned role is parsed from the reply rather than echoed from
                // the argument.
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, role);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            updatedRole = JsonConvert.DeserializeObject<Sys_Role>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("更新角色信息异常", ex);
            }
            return updatedRole;
        }

        /// <summary>
        /// 判断角色ID是否已存在
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public bool CheckRoleId(string companyId, string roleId)
        {
            // false is returned both when no match exists and when the request or parsing fails,
            // so it does not by itself prove the id is free.
            bool isExits = false;
            try
            {
                string apiUrl = "/Role/CheckRoleId";
                string requestJson = "companyId=" + EscapeQueryValue(companyId) + "&roleId=" + EscapeQueryValue(roleId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // Data is expected to be an object with a Count member, e.g.
                            // {"Count":2} yields true and {"Count":0} false.
                            JObject jObject = JsonConvert.DeserializeObject<JObject>(result.Data.ToString());
                            int count = 0;
                            if (jObject != null)
                            {
                                // A missing Count gives a null token, which Convert.ToInt32 turns
                                // into 0. A non-numeric Count throws and is caught, leaving false.
                                count = Convert.ToInt32(jObject["Count"]);
                            }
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
                log.Error("检查角色名异常", ex);
            }
            return isExits;
        }
    }
}
