using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 目的地编辑: 调用方设置 DestinationEditViewModel.Id (新增为 null), 保存成功后 DialogResult 为 true
    /// </summary>
    public partial class DestinationEditWindow : Window
    {
        public DestinationEditWindow()
        {
            InitializeComponent();
        }
    }
}
