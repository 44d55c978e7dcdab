/*
 * Code-behind for a WPF input window that adds no behaviour; InitializeComponent builds its
 * XAML-declared controls.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// TrackSettingInputWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TrackSettingInputWindow : Window
    {
        public TrackSettingInputWindow()
        {
            InitializeComponent();
        }
    }
}
