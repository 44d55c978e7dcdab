using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// TrackNetworkSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TrackNetworkSelectWindow : Window
    {
        public TrackNetworkSelectWindow()
        {
            InitializeComponent();
        }
    }
}
