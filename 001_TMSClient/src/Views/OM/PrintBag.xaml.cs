using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// PrintBag.xaml 的交互逻辑: 按前缀、日期段、起始号和数量生成袋号并选择打印模板 (PrintBagViewModel)
    /// </summary>
    public partial class PrintBag : Window
    {
        public PrintBag()
        {
            InitializeComponent();
        }
    }
}
