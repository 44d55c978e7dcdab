using System.Windows;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// 导出窗口: ExportViewModel 的 DataSouce, Columns, Name 由调用者设置
    /// </summary>
    public partial class ExportWindow : Window
    {
        public ExportWindow()
        {
            InitializeComponent();
        }
    }
}
