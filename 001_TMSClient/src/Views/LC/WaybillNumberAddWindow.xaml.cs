using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 新增运单号: 保存成功后 DialogResult 为 true
    /// </summary>
    public partial class WaybillNumberAddWindow : Window
    {
        public WaybillNumberAddWindow()
        {
            InitializeComponent();
        }
    }
}
