/*
 * Logs a user in when the button is clicked. UserManage checks the name and password; on success
 * the user, roles and menus go into Program's static fields and the form closes with OK.
 */
using System;
using System.Windows.Forms;
using TMS.Core.Client.Manage;
using TMS.Core.DataService;

namespace TMS.Client
{
    /// <summary>
    /// 登录窗口：用户名、密码、登录按钮。登录成功后填入 Program 的登录用户、角色和菜单，并关闭窗口。
    /// </summary>
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            string message;
            UserManage userManage = new UserManage();
            // A null user means failure, and message then holds the reason.
            Sys_User user = userManage.UserLogin(textBoxUserName.Text, textBoxPassword.Text, out message);
            if (user == null)
            {
                // 登录失败：显示服务器返回的信息
                labelMessage.Text = message;
                return;
            }

            Program.LoginUser = user;
            // Roles and menus are fetched by the returned user's UserId only after a successful
            // login.
            Program.LoginUserRoles = userManage.GetRolesByUserId(user.UserId);
            Program.LoginUserMenus = userManage.GetMenusByUserId(user.UserId);
            Program.log.Info("【用户登录】" + user.UserName);
            // OK tells a ShowDialog caller that login succeeded; closing the window any other way
            // leaves Program.LoginUser untouched.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
