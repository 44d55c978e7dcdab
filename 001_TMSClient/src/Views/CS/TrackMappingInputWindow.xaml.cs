/*
 * Code-behind for a WPF input window with no logic beyond loading its XAML-declared layout.
 */
using System.Windows;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// TrackMappingInputWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TrackMappingInputWindow : Window
    {
        public TrackMappingInputWindow()
        {
            InitializeComponent();
        }
    }
}
