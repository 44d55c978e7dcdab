/*
 * Shows what a client still owes on published bills. Confirming a client in the selection dialog
 * triggers Query. Query clears the current selection and reloads that client's bills, each with
 * its item total and withheld total. FindRemainAmount then subtracts the two for the bill in Row.
 * Row must be set from the view before FindRemainAmount runs.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Data;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// 应收款: 选择客户后列出其已发布的账单, 选中账单时算出剩余应收金额 (账单金额减去已代扣金额)
    /// </summary>
    public class ReceivableViewModel : NotificationObject
    {
        public DelegateCommand ClientCommand { get; private set; }

        private int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set { _clientId = value; RaisePropertyChanged("ClientId"); }
        }

        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; RaisePropertyChanged("ClientName"); }
        }

        private DataTable _dataList;
        /// <summary>
        /// 客户的账单: ID, BILL_NUM, BILL_AMOUNT, WITHHOLD_AMOUNT
        /// </summary>
        public DataTable DataList
        {
            get { return _dataList; }
            set { _dataList = value; RaisePropertyChanged("DataList"); }
        }

        private DataRowView _row;
        /// <summary>
        /// 选中的账单
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        private decimal? _remainAmount;
        /// <summary>
        /// 剩余应收金额
        /// </summary>
        public decimal? RemainAmount
        {
            get { return _remainAmount; }
            set { _remainAmount = value; RaisePropertyChanged("RemainAmount"); }
        }

        public ReceivableViewModel()
        {
            ClientCommand = new DelegateCommand(Client);
        }

        public void Client()
        {
            var win = new ClientSelectWindow();
            // Only a confirmed dialog changes the client and reloads; cancelling leaves the
            // current list in place.
            if (win.ShowDialog() == true)
            {
                ClientId = win.ClientId;
                ClientName = win.ClientName;
                Query();
            }
        }

        /// <summary>
        /// 查询客户已发布 (status = 2) 的账单及其账单金额和已代扣金额
        /// </summary>
        public void Query()
        {
            // Cleared first, so the remaining amount shown can never belong to a bill from the
            // previous client's list.
            Row = null;
            RemainAmount = null;
            // Both totals fall back to 0 through nvl, so a bill with no items or no withholding
            // still shows numeric amounts. Withholding is matched by bill number, not by bill id.
            // Rows come newest id first.
            DataList = DataRequest.Query(@"
                            select cb.id,
                                   cb.bill_num,
                                   (select nvl(sum(i.amount), 0) from t_client_bill_item i where i.bill_id = cb.id) as bill_amount,
                                   (select nvl(sum(w.amount), 0) from t_withhold w where w.bill_num = cb.bill_num) as withhold_amount
                              from t_client_bill cb
                             where cb.client_id = ?
                               and cb.status = 2
                             order by cb.id desc", new object[] { ClientId }, true);
        }

        /// <summary>
        /// 剩余应收金额 = 账单金额 - 已代扣金额; 没有选中账单时为空
        /// </summary>
        public void FindRemainAmount()
        {
            if (Row == null)
            {
                RemainAmount = null;
                return;
            }
            // Columns are read by their upper-case names. Example: BILL_AMOUNT 500 and
            // WITHHOLD_AMOUNT 120 give 380. The result is negative when more was withheld than
            // billed.
            RemainAmount = Converter.Convert<decimal>(Row["BILL_AMOUNT"]) - Converter.Convert<decimal>(Row["WITHHOLD_AMOUNT"]);
        }
    }
}
