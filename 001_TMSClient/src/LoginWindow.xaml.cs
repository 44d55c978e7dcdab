/*
 * Login window that restores the saved account and both option flags from the persisted
 * LoginSettingModel. It then posts the credentials to /user/login on a BackgroundWorker. On
 * success it saves the settings, copies the returned user fields into Utils.Environmental, hides
 * itself and runs the optional external updater. After that it opens MainWindow and closes itself;
 * failures re-enable the login button instead. The three dependency properties are bound through
 * DataContext = this. The UI values they and the controls hold are copied into locals before the
 * worker starts, because they belong to the UI thread.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Text;
using System.Windows;

namespace TMS.Client
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Decides whether the constructor fills in the saved password and whether a successful
        /// login saves the password or a blank string.
        /// </summary>
        public static readonly DependencyProperty IsRememberPasswordProperty =
            DependencyProperty.Register("IsRememberPassword", typeof(bool), typeof(LoginWindow), new PropertyMetadata(false));
        public bool IsRememberPassword { get { return (bool)GetValue(IsRememberPasswordProperty); } set { SetValue(IsRememberPasswordProperty, value); } }

        /// <summary>
        /// When true, Window_Loaded starts a login straight away with the restored account and
        /// password, and a successful login saves the flag back.
        /// </summary>
        public static readonly DependencyProperty IsAutoLoginProperty =
           DependencyProperty.Register("IsAutoLogin", typeof(bool), typeof(LoginWindow), new PropertyMetadata(false));
        public bool IsAutoLogin { get { return (bool)GetValue(IsAutoLoginProperty); } set { SetValue(IsAutoLoginProperty, value); } }

        /// <summary>
        /// True from the moment the worker is started until RunWorkerCompleted clears it, whether
        /// the login succeeded, failed or threw.
        /// </summary>
        public static readonly DependencyProperty IsLoadingProperty =
        DependencyProperty.Register("IsLoading", typeof(bool), typeof(LoginWindow), new PropertyMetadata(false));
        public bool IsLoading { get { return (bool)GetValue(IsLoadingProperty); } set { SetValue(IsLoadingProperty, value); } }


        public LoginWindow()
        {
            this.InitializeComponent();

            // Login later fetches this type again, changes its fields and calls Save with no
            // instance argument.
            var settings = Utils.SerializeUtils.Get<Models.Settings.LoginSettingModel>();

            txtAccount.Text = settings.Account;
            IsRememberPassword = settings.IsRememberPassword;
            IsAutoLogin = settings.IsAutoLogin;

            // The password box is filled only when remembering is on. With auto-login on but
            // remembering off, the box stays empty and Login stops at the required-password check.
            if (IsRememberPassword)
            {
                txtPassword.Password = settings.Password;
            }

            //数据绑定
            this.DataContext = this;
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsAutoLogin)
            {
                // Login ignores both of its arguments, so null is passed for each.
                Login(null, null);
            }
        }



        /// <summary>
        /// Returns true when update checking is turned off or when the updater process has exited,
        /// and false only when an exception was caught. If the updater prints the line "Update",
        /// the whole process exits with code 0 and the caller never continues.
        /// </summary>
        private bool UpdateCheck()
        {
            try
            {
                /*********更新前*********/

                //是否自动更新
                bool autoUpdate = Utils.Converter.Convert<bool>(ConfigurationManager.AppSettings["Update.Check"]);
                // The Update.Check app setting is converted to bool. False skips the updater
                // entirely and counts as success.
                if (!autoUpdate)
                {
                    return true;
                }

                /*********更新准备*********/
                //构建更新程序启动参数
                string basePath = AppDomain.CurrentDomain.BaseDirectory;
                string server = ConfigurationManager.AppSettings["Update.Server"];
                // The arguments are the update server, the install directory and this client's exe
                // path. Each is UTF-8 Base64 encoded, so spaces or non-ASCII characters cannot
                // split the space-separated argument list.
                string startupArgs = $"{ToBase64String(server)} {ToBase64String(basePath)} {ToBase64String(basePath + "TMS.Client.exe")}"; //最后一个地址 为前台程序的路径

                /*********开始更新*********/
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = basePath + "Updater.exe";
                startInfo.Arguments = startupArgs;
                // UseShellExecute must be false for standard output to be redirected.
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardOutput = true;

                using (var process = Process.Start(startInfo))
                {
                    // The handler is raised on a background thread for each line the updater
                    // writes, and a null Data marks the end of output.
                    process.OutputDataReceived += (s1, e1) =>
                    {
                        if (e1 != null && e1.Data != null && e1.Data.Equals("Update"))
                        {
                            Environment.Exit(0);
                        }

                    };
                    // Asynchronous reading starts only after the handler is attached, so no line
                    // is missed.
                    process.BeginOutputReadLine();
                    // This blocks the worker thread until the updater ends, and the parameterless
                    // overload also waits for redirected output to be drained.
                    process.WaitForExit();

                }
                /*********更新结束*********/
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

        }


        /// <summary>
        /// Connectivity and non-blank fields are checked on the UI thread first. Only then does the
        /// request run on a BackgroundWorker, so the window stays responsive during the call, which
        /// can take up to 60 seconds.
        /// </summary>
        private void Login(object sender, RoutedEventArgs e)
        {
            //检查网络环境
            if (!Utils.NetWorkUtils.IsConnected(Utils.Constant.BaseUrl))
            {
                MessageBox.Show(Utils.Language.TryGet("Lang.UnAccessable"));
                return;
            }


            // The button is disabled against double submission. Each early return and each failure
            // path re-enables it, and on success the window closes instead.
            login.IsEnabled = false;
            string account = txtAccount.Text;
            string password = txtPassword.Password;

            if (String.IsNullOrWhiteSpace(account))
            {
                login.IsEnabled = true;
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.Account"),
                    Utils.Language.Get("Lang.Title.Alert"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);

                return;
            }
            if (String.IsNullOrWhiteSpace(password))
            {
                login.IsEnabled = true;
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.PassWord"),
                    Utils.Language.Get("Lang.Title.Alert"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);

                return;
            }
            // Dependency property getters may only be called on the UI thread, so the flags are
            // copied here for the worker to use.
            bool IsRememberPassword1 = IsRememberPassword;
            bool IsAutoLogin1 = IsAutoLogin;


            var bk = new BackgroundWorker();
            bk.DoWork += (s, ev) =>
            {
                try
                {
                    var param = new { account = account, password = password };
                    var paramStr = Newtonsoft.Json.JsonConvert.SerializeObject(param);
                    // Sends a JSON body with account and password and a 60 * 1000 = 60000 ms
                    // timeout, and reads Status and Data from the result.
                    var result = Utils.DataRequest.Post<Dictionary<string, object>>("/user/login", paramStr, 60 * 1000,true);

                    // Any status other than exactly "success" is treated as a failed login.
                    if (result.Status == "success")
                    {//登陆成功

                        var settings = Utils.SerializeUtils.Get<Models.Settings.LoginSettingModel>();
                        settings.Account = account;
                        // When remembering is off, a blank string is saved, so the next
                        // constructor leaves the password box empty.
                        settings.Password = IsRememberPassword1 ? password : "";
                        settings.IsRememberPassword = IsRememberPassword1;
                        settings.IsAutoLogin = IsAutoLogin1;
                        Utils.SerializeUtils.Save<Models.Settings.LoginSettingModel>();

                        var userMap = result.Data;

                        // Each key is read with the dictionary indexer. A missing key throws, and
                        // the catch below shows the message and re-enables the button.
                        if (userMap != null && userMap.Count > 0)
                        {
                            Utils.Environmental.Account = Utils.Converter.Convert<string>(userMap["account"]);
                            Utils.Environmental.Password = password;
                            Utils.Environmental.Name = Utils.Converter.Convert<string>(userMap["name"]);
                            Utils.Environmental.OrganizationName = Utils.Converter.Convert<string>(userMap["organizationName"]);
                            Utils.Environmental.OrganizationId = Utils.Converter.Convert<string>(userMap["organizationId"]);
                            Utils.Environmental.Phone = Utils.Converter.Convert<string>(userMap["phone"]);
                            Utils.Environmental.Email = Utils.Converter.Convert<string>(userMap["email"]);
                            Utils.Environmental.Permission = Utils.Converter.Convert<string>(userMap["permission"]);
                        }

                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            // Hidden rather than closed, so the window stays alive while the
                            // updater runs and can be shown again if the update check fails.
                            this.Visibility = Visibility.Collapsed;//隐藏窗体 但不关闭程序
                        }));


                        //更新检测
                        if (!UpdateCheck())
                        {
                            MessageBox.Show(Utils.Language.TryGet("FailToUpdate"));
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                this.Visibility = Visibility.Visible;
                                login.IsEnabled = true;
                            }));
                            return;
                        }

                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            // MainWindow is shown before this window closes, so another window is
                            // already open when this one goes away.
                            new MainWindow().Show();
                            this.Close();    
                        }));



                    }
                    else
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            login.IsEnabled = true;
                            MessageBox.Show(Utils.Language.Get("Lang.LoginFaild"),
                            Utils.Language.Get("Lang.LoginFaild.Hint"),
                            MessageBoxButton.OK,
                            MessageBoxImage.Hand);
                        }));
                    }

                }
                catch (Exception ex)
                {
                    // Catches failures from the request, from saving settings and from reading the
                    // user fields, and reports them on the UI thread.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        login.IsEnabled = true;
                        MessageBox.Show(ex.Message);
                    }));
                }

            };
            // Raised after DoWork ends, including after its early returns and caught exceptions.
            bk.RunWorkerCompleted += (s, ev) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    IsLoading = false;
                }));

            };
            bk.RunWorkerAsync();
            // RunWorkerCompleted is raised back on the UI thread, so it cannot run before this
            // method returns. IsLoading therefore becomes true before it is cleared.
            IsLoading = true;


        }

        /// <summary>
        /// Returns "" for null or empty input, and otherwise the Base64 of the UTF-8 bytes. For
        /// example, "abc" is bytes 61 62 63, which gives "YWJj".
        /// </summary>
        private String ToBase64String(string value)
        {
            if (value == null||value=="")
            {
                return "";
            }
            byte[] array = Encoding.UTF8.GetBytes(value);
            return Convert.ToBase64String(array);
        }



    }
}
