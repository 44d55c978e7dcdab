/*
 * Tools page offering two actions: opening the cache reload window, and terminating the client's
 * running processes by name.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Views.WIN;

namespace TMS.Client.Views.CF
{
    /// <summary>
    /// ToolsPage.xaml 的交互逻辑
    /// </summary>
    public partial class ToolsPage : Page
    {
        public ToolsPage()
        {
            InitializeComponent();
        }

        private void btnReloadCacheData_Click(object sender, RoutedEventArgs e)
        {
            // Show opens the window without blocking, so this page stays usable while the window
            // is open.
            ReloadCacheWindow window = new ReloadCacheWindow();
            window.Show();
        }

        private void btnCloseApp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Names are matched by substring, so every process whose name contains TMS.Client
                // is killed, the current one included, and any exception is swallowed without
                // notice.
                Process[] allProcess = Process.GetProcesses();
                foreach (var p in allProcess)
                {
                    if (p.ProcessName.Contains("TMS.Client"))
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception)
            { 
            }
        }
    }
}
