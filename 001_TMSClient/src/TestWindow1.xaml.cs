/*
 * Window that exposes a Prism DelegateCommand through DataContext = this; running the command
 * shows a fixed message box.
 */
using Microsoft.Practices.Prism.Commands;
using System.Windows;

namespace TMS.Client
{
    /// <summary>
    /// Interaction logic for TestWindow1.xaml
    /// </summary>
    public partial class TestWindow1 : Window
    {

        /// <summary>
        /// Assigned in the constructor before DataContext is set, so bindings find it on their
        /// first evaluation.
        /// </summary>
        public DelegateCommand CloseActiveTabCommand { get; private set; }
        public TestWindow1()
        {
            InitializeComponent();

            CloseActiveTabCommand = new DelegateCommand(CloseActiveTab);


            //数据绑定
            this.DataContext = this;

        }

        private void CloseActiveTab()
        {
            MessageBox.Show("执行了");
        }



    }
}
