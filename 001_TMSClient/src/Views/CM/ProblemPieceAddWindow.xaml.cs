/*
 * Code-behind for a WPF window; its constructor builds the markup-defined element tree and nothing
 * else.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// ProblemPieceAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ProblemPieceAddWindow : Window
    {
        public ProblemPieceAddWindow()
        {
            InitializeComponent();
        }
    }
}
