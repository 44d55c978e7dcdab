/*
 * Code-behind for a WPF window whose constructor loads its XAML-declared layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// VolumeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VolumeWindow : Window
    {
        public VolumeWindow()
        {
            InitializeComponent();
        }

    }
}
