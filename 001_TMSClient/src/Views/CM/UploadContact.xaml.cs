/*
 * WPF window that loads its XAML and carries a byte array, LocalTemplateFile, which stays null
 * unless assigned externally.
 */
using System.Windows;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// UploadContact.xaml 的交互逻辑
    /// </summary>
    public partial class UploadContact : Window
    {
        public byte[] LocalTemplateFile { get; set; }
        public UploadContact()
        {
            InitializeComponent();
        }      
    }
}
