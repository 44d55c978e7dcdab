using System.Windows;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// 账单选择: 打开前设 BillSelectWindowViewModel.ServiceProviderId, 确定后 DataRows 为选中的服务商账单
    /// </summary>
    public partial class BillSelectWindow : Window
    {
        public BillSelectWindow()
        {
            InitializeComponent();
        }
    }
}
