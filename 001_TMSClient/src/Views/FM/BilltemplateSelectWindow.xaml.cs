/*
 * Code-behind for a WPF window whose constructor loads the layout declared in its XAML.
 */
using System.Windows;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// BilltemplateSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BilltemplateSelectWindow : Window
    {
        public BilltemplateSelectWindow()
        {
            InitializeComponent();
        }

        

    }
}
