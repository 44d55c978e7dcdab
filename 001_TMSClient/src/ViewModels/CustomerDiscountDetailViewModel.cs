/*
 * Lets a user pick a client, load that client's discount rows into an editable table, attach
 * special-discount JSON to rows, and post every row back in one request. Client sets ClientId and
 * calls Query, which replaces DataTable. AddLine, DeleteLine and Detail change that table in place
 * or swap it for a new one, and Save reads every row of it. Discounts are shown as percentages in
 * the grid: the query multiplies the stored fractions by 100, and Save divides by 100 before
 * sending. Save needs a selected client and closes the window only when the server reports
 * success.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Utils;
using TMS.Client.Views;
using TMS.Client.Views.CM;
using TMS.Client.Views.WIN;
namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 客户优惠设置
    /// </summary>
    public class CustomerDiscountDetailViewModel : NotificationObject
    {
        /// <summary>
        /// Set once in the constructor from the "W_ClientDiscount" permission; ClientDiscountAuth
        /// mirrors it as a visibility name.
        /// </summary>
        private bool _isDisplayM;

        /// <summary>
        /// Holds "Visible" or "Collapsed", so a view can bind visibility straight to the permission
        /// result.
        /// </summary>
        private string _clientDiscountAuth;
        private DataRowView _row;

        private DataTable _dataTable;
        public string _clientName;
        public int? _clientId;
        #region 命令
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand DetailCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        #endregion 命令

        #region 属性
        public bool IsDisplayM
        {
            get
            {
                return _isDisplayM;
            }

            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }
        public string ClientDiscountAuth
        {
            get
            {
                return _clientDiscountAuth;
            }

            set
            {
                _clientDiscountAuth = value;
                RaisePropertyChanged("ClientDiscountAuth");
            }
        }
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }


        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }

        public string ClientName
        {
            get
            {
                return _clientName;
            }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        public int? ClientId
        {
            get
            {
                return _clientId;
            }

            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }
        #endregion 属性


        /// <summary>
        /// 构造方法
        /// </summary>
        public CustomerDiscountDetailViewModel()
        {
            // The permission is checked only at construction, so a change in permissions takes
            // effect only for a new instance.
            IsDisplayM = UserPermition.HasPermition("W_ClientDiscount");
            if (IsDisplayM)
            {
                ClientDiscountAuth = "Visible";
            }
            else
            {
                ClientDiscountAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            DetailCommand = new DelegateCommand(Detail);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            ClientCommand = new DelegateCommand(Client);
        }


        /// <summary>
        /// 客户选择器
        /// </summary>
        public void Client()
        {
            // Only a confirmed dialog changes the client; cancelling keeps the current client and
            // table.
            ClientSelectWindow win = new ClientSelectWindow();
            bool? dialog = win.ShowDialog();
            if (dialog == true)
            {
                ClientId = win.ClientId;
                ClientName = win.ClientName;
                // Reloads so the grid shows the newly chosen client's rows.
                Query();
            }
        }
        public new void Query()
        {
            // Discounts are stored as fractions and shown multiplied by 100, so 0.85 becomes 85.
            // The special column shows ✔ when special_discount has any text and ✘ when it is null
            // or empty.
            string sql = @"
                select t.id,
                       t.client_id,
                       t.discount0 * 100 as discount0,
                       t.discount1 * 100 as discount1,
                       t.discount2 * 100 as discount2,
                       t.create_user,
                       t.create_date,
                       t.modify_user,
                       t.modify_date,
                       t.status,
                       t.memo,
                       m.id                 express_model_id,
                       m.name               express_model_name,
                       c.name               client_name,
                       c.manager_name,
                       t.special_discount,
                       decode(nvl(length(to_char(t.special_discount)),0),0,'✘','✔') special 
                  from t_client_discount t
                  left join t_express_model m
                    on t.express_model_id = m.id
                  left join t_client c
                    on t.client_id = c.id
                 where t.client_id = ?
                ";


            try
            {
                // Empties the old table first, so if the request throws, the grid shows no rows
                // rather than the previous client's rows.
                DataTable?.Clear();
                // ClientId is the only bind value, matching the single ? placeholder in the query.
                DataTable = DataRequest.Query(sql, new object[] { ClientId },DataColumnUtils.IsSelectedDefaultFalse,false);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        public void Detail()
        {   //特殊优惠设置
            // Nothing opens when no row is selected.
            if (Row!=null)
            {
                // The special window gets the row's id and its current special JSON before it is
                // shown, because its view model reads Special to fill its grid.
                CustomerDiscountSpecialWindow win = new CustomerDiscountSpecialWindow();
                (win.DataContext as CustomerDiscountSpecialViewModel).Id = Converter.Convert<int?>(Row["ID"]);
                (win.DataContext as CustomerDiscountSpecialViewModel).Special = Converter.Convert<string>(Row["SPECIAL_DISCOUNT"]);
                bool? dialog = win.ShowDialog();
                if (dialog == true)
                {
                    // Writes back only on confirm; the edited JSON stays in the local row until
                    // Save posts the table.
                    Row["SPECIAL_DISCOUNT"] = (win.DataContext as CustomerDiscountSpecialViewModel).Special;
                    // Recomputes the ✔/✘ flag with the same rule as the query's decode, so the
                    // grid matches what a reload would show.
                    if (string.IsNullOrEmpty(Row["SPECIAL_DISCOUNT"].ToString()))
                    {
                        Row["SPECIAL"] = "✘";
                    }
                    else
                    {
                        Row["SPECIAL"] = "✔";
                    }
                }
            }
        }


        public void Close(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// 添加行
        /// </summary>
        public void AddLine()
        {
            // Before a client has been queried there is no table to add to.
            if (DataTable == null)
            {
                return;
            }
            DataRow nr = DataTable.NewRow();
            DataTable.Rows.Add(nr);
            // ToTable copies the rows into a new table, and assigning it raises DataTable's change
            // notification so the bound grid refreshes.
            DataTable = DataTable.DefaultView.ToTable();
        }
        /// <summary>
        /// 删除行
        /// </summary>
        public void DeleteLine()
        {
            if (DataTable == null)
            {
                return;
            }
            // Checked rows are gathered first, because removing from Rows while enumerating it
            // throws.
            List<DataRow> deleteList = new List<DataRow>();
            foreach (DataRow dr in DataTable.Rows)
            {
                //判断是否勾选
                if (dr["IsSelected"].ToString().Equals("True"))
                {
                    deleteList.Add(dr);
                }
            }
            foreach (var item in deleteList)
            {
                DataTable.Rows.Remove(item);
            }
        }
        public void Save(Window win)
        {
            // Grid values are percentages, so 100 is both the upper limit and the divisor that
            // turns them back into fractions.
            int bft = 100;
            // An empty table is rejected, so every posted request carries at least one line.
            if (DataTable == null || DataTable.Rows.Count.Equals(0))
            {
                MessageBox.Show(Language.Get("Lang.NoData"));
                return;
            }
            else
            {
                List<object> lineList = new List<object>();

                DataRowCollection drs = DataTable.Rows;
                //判空
                if (!ClientId.HasValue)
                {
                    // Validation stops at the first problem and posts nothing; rows are checked in
                    // table order.
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Client"));
                    return;
                }
                // Records the express model ids already seen, so two rows for the same model can
                // be rejected.
                Dictionary<int?, bool> dic = new Dictionary<int?, bool>();
                foreach (DataRow dr in drs)
                {
                    int? expId = Converter.Convert<int?>(dr["EXPRESS_MODEL_ID"]);
                    decimal? d0 = Converter.Convert<decimal?>(dr["DISCOUNT0"]);
                    decimal? d1 = Converter.Convert<decimal?>(dr["DISCOUNT1"]);
                    decimal? d2 = Converter.Convert<decimal?>(dr["DISCOUNT2"]);
                    string  s = Converter.Convert<string>(dr["SPECIAL_DISCOUNT"]);
                    // Each row needs an express model and at least one of its three discounts.
                    if (!expId.HasValue)
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.ExpressModel"));
                        return;
                    }

                    if (!d0.HasValue && !d1.HasValue && !d2.HasValue)
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Discount"));
                        return;
                    }

                    // Each discount that is given must lie in 0..100 inclusive: 100 passes, while
                    // 100.5 or -1 fails.
                    if ((d0.HasValue && (d0 < 0 || d0 > bft))
                        || (d1.HasValue && (d1 < 0 || d1 > bft))
                        || (d2.HasValue && (d2 < 0 || d2 > bft)))
                    {
                        MessageBox.Show(Language.Get("Lang.Validate.InvalidFormat", "Lang.Discount"));
                        return;
                    }
                    // A second row with the same express model rejects the whole save.
                    if (dic.ContainsKey(expId))
                    {
                        MessageBox.Show(Language.Get("Lang.Validate.Repeat", "Lang.ExpressModel"));
                        return;
                    }
                    //转成小数
                    d0 = d0 == null ? null : d0 / bft;
                    // Each present percentage becomes a fraction, so 85 becomes 0.85; a missing
                    // discount stays null.
                    d1 = d1 == null ? null : d1 / bft;
                    d2 = d2 == null ? null : d2 / bft;
                    // specialDiscount passes the row's JSON text through unchanged, as Detail set
                    // it.
                    var temp = new { expressModelId = Converter.Convert<int?>(dr["EXPRESS_MODEL_ID"]), discount0 = d0, discount1 = d1, discount2 = d2, specialDiscount = s };
                    dic[temp.expressModelId] = true;
                    lineList.Add(temp);
                }
                // One payload carries the client id together with every validated row.
                var builder = new { clientId = ClientId, list = lineList };
                string postData = JsonConvert.SerializeObject(builder);

                var result = DataRequest.Post<int?>("/client/discount", postData);

                // Only the status "success" counts; any other status keeps the window open and
                // shows the server's message.
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // Setting DialogResult closes the dialog and returns true to the caller of
                    // ShowDialog.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }
    }
}
