/*
 * Reads and saves privilege records through the web API via WebAPIHelper. Lookups build an escaped
 * query string from company and user or role ids and parse Data as a Sys_Privilege; the save posts
 * the object as JSON. Any failure, including a non-"0" code, yields null or false, and errors are
 * logged rather than thrown.
 */
using System;
using Newtonsoft.Json;
using TMS.Core.Client.Common;
using TMS.Core.DataService;
using TMS.Core.Server.WebAPI;
using System.Configuration;

namespace TMS.Core.Client.Manage
{
    public class PrivilegeManage
    {
        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static string WebApiUrl = Convert.ToString(ConfigurationManager.AppSettings["WebApiUrl"]);

        /// <summary>
        /// Percent-encodes one query value so characters such as &amp; or = cannot split the query.
        /// Null becomes an empty value, not the text "null".
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? "" : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Returns true only when the reply code is "0" and Data is non-null; the contents of Data
        /// are not inspected.
        /// </summary>
        public bool AddOrUpdatePrivilege(Sys_Privilege privilege)
        {
            bool success = false;
            try
            {
                string apiUrl = "/Privilege/AddOrUpdatePrivilege";
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, privilege);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("设置权限异常", ex);
            }
            return success;
        }

        public Sys_Privilege GetPrivilegeByUserId(string companyId, string userId)
        {
            Sys_Privilege privilege = null;
            try
            {
                string apiUrl = "/Privilege/GetPrivilegeByUserId";
                // e.g. companyId null and userId "a b" give "companyId=&userId=a%20b", sent after
                // "?" on the path.
                string requestJson = "companyId=" + EscapeQueryValue(companyId) + "&userId=" + EscapeQueryValue(userId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // Data's string form is parsed as a single privilege object; a parse
                            // failure is caught below and leaves null.
                            privilege = JsonConvert.DeserializeObject<Sys_Privilege>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询权限异常", ex);
            }
            return privilege;
        }

        public Sys_Privilege GetPrivilegeByRoleId(string companyId, string roleId)
        {
            Sys_Privilege privilege = null;
            try
            {
                string apiUrl = "/Privilege/GetPrivilegeByRoleId";
                // Same shape as the user lookup, with roleId in place of userId.
                string requestJson = "companyId=" + EscapeQueryValue(companyId) + "&roleId=" + EscapeQueryValue(roleId);
                JsonResultData result = WebAPIHelper.RequestWithGet(apiUrl, requestJson);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            privilege = JsonConvert.DeserializeObject<Sys_Privilege>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询权限异常", ex);
            }
            return privilege;
        }
    }
}
