using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 价格表编辑: 调用方设置 PriceListEditViewModel.Id (新增为 null), 保存成功后 DialogResult 为 true
    /// </summary>
    public partial class PriceListEditWindow : Window
    {
        public PriceListEditWindow()
        {
            InitializeComponent();
        }
    }
}
