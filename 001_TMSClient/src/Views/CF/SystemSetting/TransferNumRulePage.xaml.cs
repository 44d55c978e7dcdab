/*
 * WPF page code-behind; constructing it only loads the layout declared in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TMS.Client.Views.CF.SystemSetting
{
    /// <summary>
    /// TransferNumRulePage.xaml 的交互逻辑
    /// </summary>
    public partial class TransferNumRulePage : Page
    {
        public TransferNumRulePage()
        {
            // This must run before any named element is used, because it assigns those elements.
            InitializeComponent();
        }
    }
}
