using System;
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// SelectData.xaml 的交互逻辑: 选择发货日期, 确定后 selectDate 为所选日期 (站点转发的发货)
    /// </summary>
    public partial class SelectData : Window
    {
        /// <summary>
        /// 所选日期, 默认今天
        /// </summary>
        public DateTime? selectDate { get; set; } = DateTime.Now;

        public SelectData()
        {
            InitializeComponent();
            DataContext = this;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
