/*
 * WPF window code-behind whose constructor only loads the content declared in its paired XAML
 * file.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CF
{
    /// <summary>
    /// OrganizationAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrganizationAddWindow : Window
    {
        public OrganizationAddWindow()
        {
            InitializeComponent();
        }
    }
}
