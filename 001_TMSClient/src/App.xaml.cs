/*
 * Sets application-wide defaults at startup and catches exceptions that reach the UI dispatcher.
 * At startup it forces the zh-CN resource culture and makes Json.NET's default settings write
 * dates as "yyyy-MM-dd HH:mm:ss". The unhandled-exception handler first checks that the server can
 * be reached. If it cannot, it shows only the unreachable message. Otherwise two specific HResult
 * values are swallowed silently, and any other exception's message and stack trace go to a modal
 * TextWindow. Every path sets e.Handled, so the application keeps running after a UI-thread
 * exception.
 */
using System;
using System.Globalization;
using System.Windows;
using TMS.Client;
using TMS.Client.Views.WIN;

namespace TMS.Client
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            //强制使用 zh-CN 语言资源
            TMS.Client.Properties.Resources.Culture = new CultureInfo("zh-CN");

            //强制采用  "yyyy-MM-dd HH:mm:ss"
            Newtonsoft.Json.JsonConvert.DefaultSettings = () => new Newtonsoft.Json.JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" };
        }


        private void Application_LoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {

        }




        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Connectivity is checked before the exception type. While BaseUrl is unreachable, any
            // exception is reported only as the unreachable message and then swallowed.
            if (!Utils.NetWorkUtils.IsConnected(Utils.Constant.BaseUrl))
            {
                MessageBox.Show(Utils.Language.TryGet("Lang.UnAccessable"));
                e.Handled = true;
                return;
            }

            var exception = e;
            if (exception != null)
            {
                //判断错误类型
                if (exception.Exception.HResult.Equals(-2147221040))
                {//类型转换异常  库存统计时修改列可能会引起

                    e.Handled = true;
                }
                else if (exception.Exception.HResult.Equals(unchecked((int)2147746132u)))
                {//对象已删除的异常，这种异常通常是纯UI线程产生的，不会在非UI线程中产生的

                    e.Handled = true;
                }
                else
                {

                    // Marking the exception handled stops it from terminating the process, and
                    // this handler returns only once the user closes the modal window.
                    e.Handled = true;
                    var window = new TextWindow();
                    window.Title = Utils.Language.Get("Lang.ErrorTips");

                    // The text is the localized prefix, ": ", the exception message, a CRLF, and
                    // then the stack trace.
                    window.Text = Utils.Language.Get("Lang.ExceptionTips") + ": " + exception.Exception.Message + "\r\n" + exception.Exception.StackTrace;
                    window.ShowDialog();

                }

            }
            else
            {
                e.Handled = true;
            }




        }







    }
}
