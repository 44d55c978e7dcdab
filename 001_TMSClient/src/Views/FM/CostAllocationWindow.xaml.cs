/*
 * Dialog exposing, as read-only properties, the allocation values of the CostAllocationViewModel
 * set as its DataContext.
 */
using System.Windows;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// CostAllocationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CostAllocationWindow : Window
    {
        public CostAllocationWindow()
        {
            InitializeComponent();
        }

        // 确定后调用方 (CostSharingViewModel) 读取的分摊数据: 即本窗口 CostAllocationViewModel 的值
        public decimal Amount { get { return Model.Amount; } }

        public string CostType { get { return Model.CostType; } }

        public string WaybillNum { get { return Model.WaybillNum; } }

        public string ApportionType { get { return Model.ApportionType; } }

        public string CostNo { get { return Model.CostNo; } }

        /// <summary>
        /// Cast on each read, so values follow the current DataContext; a missing or other-typed
        /// DataContext yields null and the getters throw.
        /// </summary>
        private CostAllocationViewModel Model { get { return DataContext as CostAllocationViewModel; } }
    }
}
