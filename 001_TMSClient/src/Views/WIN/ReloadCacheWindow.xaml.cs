/*
 * Code-behind for a WPF window that loads its XAML only at run time.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// ReloadCacheWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReloadCacheWindow : Window
    {
        public ReloadCacheWindow()
        {
            // Skipping InitializeComponent in the designer keeps design-time hosting from running
            // the XAML loading.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                InitializeComponent();
            }
        }

        
    }
}
