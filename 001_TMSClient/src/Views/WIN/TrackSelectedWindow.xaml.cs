using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// TrackSelectedWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TrackSelectedWindow : Window
    {
        /// <summary>
        /// Only loads the XAML; this class adds no logic.
        /// </summary>
        public TrackSelectedWindow()
        {
            InitializeComponent();
        }
    }
}
