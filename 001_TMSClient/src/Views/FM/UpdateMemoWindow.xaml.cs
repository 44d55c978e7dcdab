/*
 * Code-behind for a WPF window that only runs InitializeComponent when it is created.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// UpdateMemoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateMemoWindow : Window
    {
        public UpdateMemoWindow()
        {
            InitializeComponent();
        }
    }
}
