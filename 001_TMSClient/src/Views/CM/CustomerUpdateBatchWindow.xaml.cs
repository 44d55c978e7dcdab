/*
 * WPF window code-behind whose only step is InitializeComponent, so it adds no fields, events or
 * state.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerUpdateBatchWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerUpdateBatchWindow : Window
    {
        public CustomerUpdateBatchWindow()
        {
            InitializeComponent();         
        }

    }
}
