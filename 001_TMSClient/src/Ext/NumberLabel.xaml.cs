/*
 * A label whose NumberType, starting at 0, steps through 0, 1, 2 and 3 and back to 0 each time
 * Label_MouseUp runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace TMS.Client.Ext
{
    /// <summary>
    /// NumberLabel.xaml 的交互逻辑
    /// </summary>
    public partial class NumberLabel : Label
    {
        public static readonly DependencyProperty NumberTypeProperty = DependencyProperty.Register(
            "NumberType",
            typeof(int),
            typeof(NumberLabel),
            new PropertyMetadata(0));

        public int NumberType
        {
            get { return (int)GetValue(NumberTypeProperty); }
            set { SetValue(NumberTypeProperty, value); }
        }

        public NumberLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both parameters default to null and are unused, so code can also advance the cycle by
        /// calling it with no arguments.
        /// </summary>
        private void Label_MouseUp(object sender = null, MouseButtonEventArgs e = null)
        {
            // Only 0 to 3 are cycled; a NumberType set from outside to any other value, such as 7,
            // is left unchanged by this handler.
            if (NumberType == 0)
            {
                NumberType = 1;
            }
            else if (NumberType == 1)
            {
                NumberType = 2;
            }
            else if (NumberType == 2)
            {
                NumberType = 3;
            }
            else if (NumberType == 3)
            {
                NumberType = 0;
            }
        }
    }
}
