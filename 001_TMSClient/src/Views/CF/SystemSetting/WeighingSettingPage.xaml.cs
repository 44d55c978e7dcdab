/*
 * Code-behind for the weighing settings page; the constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CF.SystemSetting
{
    /// <summary>
    /// WeighingSettingPage.xaml 的交互逻辑
    /// </summary>
    public partial class WeighingSettingPage : Page
    {
        public WeighingSettingPage()
        {
            InitializeComponent();
        }
    }
}
