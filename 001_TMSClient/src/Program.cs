/*
 * Holds process-wide client state and starts the WinForms application. Main enables visual styles,
 * logs startup and runs LoginForm as the main form until the message loop ends. Any exception that
 * escapes the loop is logged and shown in a message box, and the shutdown is logged afterwards.
 * The login user, role and menu fields start as null and are assigned outside this class. The
 * three admin checks read only these fields, so each returns false until roles are set.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using TMS.Core;
using TMS.Core.DataService;

namespace TMS.Client
{
    public static class Program
    {
        /// <summary>
        /// Logger named after the Program type, shared by the whole client.
        /// </summary>
        public static ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Read once when the type is initialized; it is null if the key is missing from
        /// appSettings.
        /// </summary>
        public static string WebApiUrl = ConfigurationManager.AppSettings["WebApiUrl"];

        public static Sys_User LoginUser = null;//当前登录用户
        public static List<Sys_Role> LoginUserRoles = null;//当前登录用户的角色
        public static List<Sys_Menu> LoginUserMenus = null;//菜单权限

        public static IEnumerable<Sys_User> SysUserList = null;
        public static IEnumerable<Sys_Dictionary> DictionaryList = null;

        public static System.Drawing.Color ClickedColor = System.Drawing.Color.Green;
        public static System.Drawing.Color EnterColor = System.Drawing.Color.Gray;
        /// <summary>
        /// 是否超级管理员
        /// </summary>
        /// <returns></returns>
        public static bool IsSuperAdmin()
        {
            bool flag = false;
            if (LoginUser != null)
            {
                if (LoginUserRoles != null)
                {
                    foreach (var item in LoginUserRoles)
                    {
                        // Both RoleId and Owner must equal the literals; a role with RoleId
                        // "10000" but any other Owner does not count, and the first match ends the
                        // scan.
                        if (item.RoleId == "10000" && item.Owner == "10000")
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 是否系统管理员
        /// </summary>
        /// <returns></returns>
        public static bool IsSystemAdmin()
        {
            bool flag = false;
            if (LoginUser != null)
            {
                if (LoginUserRoles != null)
                {
                    foreach (var item in LoginUserRoles)
                    {
                        if (item.RoleId == "10001" && item.Owner == "10000")
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 是否租户管理员
        /// </summary>
        /// <returns></returns>
        public static bool IsCompanyAdmin()
        {
            bool flag = false;
            // Unlike the two checks above, this one does not require LoginUser to be set, so the
            // role list alone decides the result.
            if (LoginUserRoles != null)
            {
                foreach (var item in LoginUserRoles)
                {
                    if (item.RoleId == "10002" && item.Owner == "10000")
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, so it comes before LoginForm is built.
            Application.SetCompatibleTextRenderingDefault(false);
            log.Info("【程序启动】");

            try
            {
                // Blocks until LoginForm closes and the message loop ends.
                Application.Run(new LoginForm());
            }
            catch (Exception ex)
            {
                log.Error("程序运行异常", ex);
                // After the user closes the box, Main logs termination and returns, which ends the
                // process.
                Telerik.WinControls.RadMessageBox.Show("程序出错，将终止运行！", "错误提示", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }

            log.Info("【程序终止】");
        }
    }
}
