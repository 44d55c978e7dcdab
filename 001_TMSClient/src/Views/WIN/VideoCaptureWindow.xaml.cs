/*
 * Camera preview window placed at the bottom-right corner of the screen's work area. The
 * constructor points the shared CameraHelper at this window's player and refreshes the device
 * list. On load, the window opens the first device found, and on closing it shuts the device.
 * Capture saves a snapshot through CameraHelper and shows it for three seconds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TMS.Client.Util;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// VideoCaptureWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VideoCaptureWindow : Window
    {
        public VideoCaptureWindow()
        {
            InitializeComponent();
            // Uses the XAML-set Width and Height to put the window's corner at the work area's
            // bottom-right, above the taskbar.
            Left = SystemParameters.WorkArea.Width - this.Width;
            Top = SystemParameters.WorkArea.Height - this.Height;
            // CameraHelper is set up before its device list is refreshed, and Window_Loaded then
            // reads that list.
            CameraHelper.IsDisplay = true;
            CameraHelper.SourcePlayer = player;
            CameraHelper.UpdateCameraDevices();
        }

        /// <summary>
        /// 抓怕
        /// </summary>
        public string Capture()
        {
            // The image is saved under a Capture folder in the application's base directory; the
            // returned path is used both as the preview URI and as the result.
            string fileName = CameraHelper.CaptureImage(AppDomain.CurrentDomain.BaseDirectory + @"\Capture", null);
            //显示截屏图片
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(fileName);
            image.EndInit();
            imgCapture.Source = image;
            imagePanel.Visibility = Visibility.Visible;
            // A one-shot timer that stops itself hides the preview after three seconds.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += (sender2, e2) =>
            {
                timer.Stop();
                imagePanel.Visibility = Visibility.Collapsed;
            };
            timer.Interval = new TimeSpan(0, 0, 3);
            timer.Start();
            return fileName;
        }

        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000; //Window菜单


        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //注释Alt+F4功能 
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            // The window handle exists only after loading; clearing the WS_SYSMENU bit from the
            // style removes the title-bar system menu.
            SetWindowLong(hwnd, GWL_STYLE, (GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU));

            //设备
            if (CameraHelper.CameraDevices.Count > 0)
            {
                // With several cameras, the first device in the list is always chosen.
                CameraHelper.SetCameraDevice(0);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closes the camera device when the window closes.
            CameraHelper.CloseDevice();
        }
    }
}
