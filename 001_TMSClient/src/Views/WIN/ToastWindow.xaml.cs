/*
 * Short-lived topmost notice window that shows a message, displays itself from its constructor and
 * closes itself after two seconds through a dispatcher timer.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// Interaction logic for ToastWindow.xaml
    /// </summary>
    public partial class ToastWindow : Window
    {
        public ToastWindow(string aTip)
        {
            InitializeComponent();
            Topmost = true;
            Tip.Content = aTip;

            StartCloseTimer();
            // The constructor shows the window itself, so callers only need to create it.
            this.Show();
        }
        
        //启动窗体自动关闭倒计时
        private void StartCloseTimer()
        {
            // The timer runs on the UI dispatcher, so its Tick can close the window directly.
            System.Windows.Threading.DispatcherTimer tmr = new System.Windows.Threading.DispatcherTimer();
            tmr.Interval = TimeSpan.FromSeconds(2);
            tmr.Tick += TimerTick;
            tmr.Start();
        }

        private void TimerTick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer tmr = (System.Windows.Threading.DispatcherTimer)sender;
            // The timer is stopped and unhooked before closing, so the window is closed once.
            tmr.Stop();
            tmr.Tick -= TimerTick;
            
            this.Close();
        }
    }
}
