/*
 * Client selection window exposing single and multiple selection results as settable properties;
 * nothing in this code assigns them.
 */
using System.Collections.Generic;
using System.Windows;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// 客户选择: 确定后 ClientId/ClientName 为第一个选中的客户, MultipleClientId/MultipleClientName 为全部选中的客户
    /// </summary>
    public partial class ClientSelectWindow : Window
    {
        public ClientSelectWindow()
        {
            InitializeComponent();
        }

        public int? ClientId { get; set; }

        public string ClientName { get; set; }

        /// <summary>
        /// Both lists start null until assigned.
        /// </summary>
        public List<int?> MultipleClientId { get; set; }

        public List<string> MultipleClientName { get; set; }
    }
}
