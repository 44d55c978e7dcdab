using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 批量导入运单号: 一行一个单号, 或从 Excel 读入; 关闭时 DialogResult 为 true, 调用方重新查询
    /// </summary>
    public partial class WaybillNumberImportWindow : Window
    {
        public WaybillNumberImportWindow()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
