/*
 * Subclasses WPF's DataGridCheckBoxColumn under the same name, loading its companion XAML markup
 * at construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Ext
{
    public partial class DataGridCheckBoxColumn : System.Windows.Controls.DataGridCheckBoxColumn
    {
        public DataGridCheckBoxColumn()
            : base()
        {
            this.InitializeComponent();
        }
    }
}
