/*
 * Fetches menu data from the web API through WebAPIHelper and turns the reply's Data into Sys_Menu
 * lists. Each method returns null when the reply code is not "0", Data is null or parsing fails,
 * so callers cannot tell an error from a missing result. Errors are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TMS.Core.Client.Common;
using TMS.Core.DataService;
using TMS.Core.Server.WebAPI;
using System.Configuration;

namespace TMS.Core.Client.Manage
{
    public class MenuManage
    {
        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static string WebApiUrl = Convert.ToString(ConfigurationManager.AppSettings["WebApiUrl"]);

        /// <summary>
        /// The filter object is serialized as the request body; a null filter is sent as JSON null.
        /// </summary>
        public List<Sys_Menu> GetMenuList(Sys_Menu menu)
        {
            List<Sys_Menu> menuList = null;
            try
            {
                string apiUrl = "/Menu/GetMenuList";
                JsonResultData result = WebAPIHelper.RequestWithPost(apiUrl, menu);
                if (result != null)
                {
                    if (result.Code == "0")
                    {
                        if (result.Data != null)
                        {
                            // Data is turned back into text and parsed again as a JSON array of
                            // menus, which works only when its string form is JSON.
                            menuList = JsonConvert.DeserializeObject<List<Sys_Menu>>(result.Data.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("查询菜单信息异常", ex);
            }
            return menuList;
        }

        public List<Sys_Menu> GetAllMenu()
        {
            List<Sys_Menu> menuList = null;
            try
            {
                string apiUrl = "/Menu/GetAllMenus";
                // Empty query string, so the request URL ends in a bare "?".
                string requestJson = "";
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
                log.Error("查询菜单信息异常", ex);
            }
            return menuList;
        }
    }
}
