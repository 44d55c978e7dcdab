/*
 * Window code-behind whose constructor only loads its XAML-defined UI.
 */
using System.Windows;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// UpdateBillMemoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateBillMemoWindow : Window
    {
        public UpdateBillMemoWindow()
        {
            InitializeComponent();
        }
    }
}
