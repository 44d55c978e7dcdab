/*
 * Lists, edits and deletes service provider records in the t_service_provider table. Query or
 * Search loads rows into Data. SelectionChange copies the current Row into the editable
 * properties, and Save sends those properties as JSON to the add or update endpoint. Delete posts
 * the IDs of checked rows. Every successful write calls Query again, which reloads the table, sets
 * the selection to the first row and refreshes the fields. The W_ServiceProvider permission, read
 * once in the constructor, decides whether the editing buttons are shown.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class ServiceProviderManagementViewModel : NotificationObject
    {
        /// <summary>
        /// Set only in the constructor from the permission check; ServiceProviderAuth carries the
        /// same decision as a string.
        /// </summary>
        bool _isDisplayM;
        /// <summary>
        /// Holds "Visible" or "Collapsed", the names of WPF Visibility values, so a binding can
        /// turn it straight into a visibility.
        /// </summary>
        string _serviceProviderAuth;

        /// <summary>
        /// Besides the queried columns, this table must carry an IsSelected column, because Add
        /// writes to it and Delete parses it as a bool for each row.
        /// </summary>
        DataTable _data;
        /// <summary>
        /// This class never assigns Row itself, so SelectionChange reads whatever row the view last
        /// bound here.
        /// </summary>
        DataRowView _row;
        int? _selectedIndex;

        /// <summary>
        /// A null or zero value makes Save take the insert branch; any other value makes it take
        /// the update branch.
        /// </summary>
        int? _id;
        string _name;
        string _address;
        string _contact;
        string _phone;
        string _account;
        decimal? _discount;
        string _memo;

        /// <summary>
        /// 新增命令
        /// </summary>
        public DelegateCommand AddCommand
        {
            get; private set;
        }

        /// <summary>
        /// 删除命令
        /// </summary>
        public DelegateCommand DeleteCommand
        {
            get; private set;
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        public DelegateCommand QueryCommand
        {
            get; private set;
        }

        /// <summary>
        /// 保存命令
        /// </summary>
        public DelegateCommand SaveCommand
        {
            get; private set;
        }

        /// <summary>
        /// 选项改变命令
        /// </summary>
        public DelegateCommand SelectionChangeCommand
        {
            get; private set;
        }

        /// <summary>
        /// 查询关键字
        /// </summary>
        public Action<string> SearchAction
        {
            // The constructor sets this to Search, so the view can run a keyword search by
            // invoking it with the typed text.
            get;
            set;
        }

        /// <summary>
        /// 是否显示保存、新增和删除按钮
        /// </summary>
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        /// <summary>
        /// 管理权限
        /// </summary>
        public string ServiceProviderAuth
        {
            get { return _serviceProviderAuth; }
            set
            {
                _serviceProviderAuth = value;
                RaisePropertyChanged("ServiceProviderAuth");
            }
        }

        /// <summary>
        /// 数据集
        /// </summary>
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// 左侧选择行
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        /// <summary>
        /// 左侧选择行号
        /// </summary>
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("Address");
            }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Contact
        {
            get { return _contact; }
            set
            {
                _contact = value;
                RaisePropertyChanged("Contact");
            }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged("Phone");
            }
        }

        /// <summary>
        /// 账户信息
        /// </summary>
        public string Account
        {
            get { return _account; }
            set
            {
                _account = value;
                RaisePropertyChanged("Account");
            }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? Discount
        {
            get { return _discount; }
            set
            {
                _discount = value;
                RaisePropertyChanged("Discount");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }

        public ServiceProviderManagementViewModel()
        {
            // Users without this permission see the Save, Add and Delete buttons hidden, but the
            // commands themselves stay usable.
            IsDisplayM = UserPermition.HasPermition("W_ServiceProvider");
            if (IsDisplayM)
            {
                ServiceProviderAuth = "Visible";
            }
            else
            {
                ServiceProviderAuth = "Collapsed";
            }

            // Each command is created without a can-execute predicate, so Prism treats it as
            // always executable.
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand(Save);
            SelectionChangeCommand = new DelegateCommand(SelectionChange);
            SearchAction = new Action<string>(Search);

        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {
                // This is the same column list Search uses, but with no filter, so every provider
                // row is loaded.
                string dsql = @"
                        select t.id,
                               t.name,
                               t.address,
                               t.contact,
                               t.phone,
                               t.account,
                               t.memo,
                               t.discount
                          from t_service_provider t
                        ";
                // Replaces the whole table; checkmarks and unsaved rows added by Add are lost.
                Data = DataRequest.Query(dsql, DataColumnUtils.IsSelectedDefaultFalse);
                // Resets the selection to the first row and then copies that row into the fields.
                // On an empty result Row may be null, and SelectionChange then clears every field.
                SelectedIndex = 0;
                SelectionChange();
            }
            catch (Exception e)
            {
                // On failure the message is shown and Data keeps its previous contents.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        ///  新建服务商记录
        /// </summary>
        public void Add()
        {
            // Needs Data to be set already by Query or Search; the new row gets only a name, an ID
            // and the IsSelected flag.
            DataRow dr = Data.NewRow();
            dr["Name"] = Language.Get("Lang.NewItem"); ;
            // An ID of 0 marks the row as unsaved, so once it is copied into Id, Save posts it to
            // the add endpoint.
            dr["ID"] = "0";
            dr["IsSelected"] = "False";
            // Inserting at the top lets SelectedIndex 0 point at the new row. The fields are not
            // refreshed here; that waits for SelectionChangeCommand.
            Data.Rows.InsertAt(dr, 0);
            SelectedIndex = 0;
        }

        /// <summary>
        /// 删除所选服务商记录
        /// </summary>
        public void Delete()
        {
            try
            {
                // Keeps the ID of every row whose IsSelected text parses to true. bool.Parse
                // throws on any other text, and the outer catch reports it.
                List<string> ids = Data.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();
                if (ids.Count > 0)
                {
                    // Nothing is sent unless the user confirms with OK.
                    MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.ServiceProvider"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // Builds one object per ID. For example, IDs "3" and "7" serialize as
                        // [{"id":3},{"id":7}].
                        List<object> json = new List<object>();
                        foreach (var id in ids)
                        {
                            Dictionary<string, long> js = new Dictionary<string, long>();
                            js.Add("id", long.Parse(id.ToString()));
                            json.Add(js);
                        }
                        try
                        {
                            string jsonStr = JsonConvert.SerializeObject(json);
                            Result<int?> message = DataRequest.Post<int?>("/serviceProvider/delete", jsonStr, 60000, true);
                            // Only the status text "success" counts as success; the table is then
                            // reloaded so the deleted rows disappear.
                            if (message.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + message.Message);
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            return;
                        }
                    }
                }
                else
                {
                    // Shown when no row is checked.
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            //新增
            if (Id == null || Id == 0)
            {
                // Insert branch, taken when Id is null or 0, for example after Add. The payload
                // has no id or active field.
                var js = new
                {
                    name = Name.Convert<string>(),
                    address = Address.Convert<string>(),
                    contact = Contact.Convert<string>(),
                    phone = Phone.Convert<string>(),
                    account = Account.Convert<string>(),
                    discount = Discount.Convert<decimal?>(),
                    memo = Memo.Convert<string>()
                };

                // A name that is empty or only whitespace stops the save before any request is
                // sent.
                if (string.IsNullOrWhiteSpace(js.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.ServiceProvider"));
                    return;
                }

                string jsonStr = JsonConvert.SerializeObject(js);
                try
                {
                    // On success Query reloads the table, which also moves the selection back to
                    // the first row.
                    Result<int?> message = DataRequest.Post<int?>("/serviceProvider/add", jsonStr, 60000, true);
                    if (message.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + message.Message);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            else
            {
                // Update branch: the payload also carries the record id and active set to 1, next
                // to the same editable fields as an insert.
                var js = new
                {
                    id = Id.Convert<int?>(),
                    active = 1,
                    name = Name.Convert<string>(),
                    address = Address.Convert<string>(),
                    contact = Contact.Convert<string>(),
                    phone = Phone.Convert<string>(),
                    account = Account.Convert<string>(),
                    discount = Discount.Convert<decimal?>(),
                    memo = Memo.Convert<string>()
                };

                if (js.id == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ServiceProvider"));
                    return;
                }

                string jsonStr = JsonConvert.SerializeObject(js);
                // Unlike the insert branch, this request is not wrapped in try/catch, so its
                // exceptions propagate to whatever executed SaveCommand.
                Result<int?> message = DataRequest.Post<int?>("/serviceProvider/update", jsonStr, 60000, true);
                if (message.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + message.Message);
                }
            }
        }

        /// <summary>
        /// 选择行改变时更新数据
        /// </summary>
        public void SelectionChange()
        {
            // Column names are upper case here while Add writes "Name" and "ID". DataTable column
            // lookup falls back to a case-insensitive match, so both reach the same columns.
            if (Row != null)
            {
                Id = Row["ID"].Convert<int?>();
                Name = Row["NAME"].Convert<string>();
                Address = Row["ADDRESS"].Convert<string>();
                Contact = Row["CONTACT"].Convert<string>();
                Phone = Row["PHONE"].Convert<string>();
                Account = Row["ACCOUNT"].Convert<string>();
                Discount = Row["DISCOUNT"].Convert<decimal?>();
                Memo = Row["MEMO"].Convert<string>();
            }
            else
            {
                // With no row selected every field is cleared, so a Save from this state takes the
                // insert branch and stops on the empty name.
                Id = null;
                Name = null;
                Address = null;
                Contact = null;
                Phone = null;
                Account = null;
                Discount = null;
                Memo = null;
            }
        }


        /// <summary>
        /// 查询
        /// </summary>
        public void Search(string str)
        {
            // Builds the WHERE clause: an empty keyword gives "where 1=1", so every row matches.
            string where = "";

            if (string.IsNullOrEmpty(str))
            {
                where = "where 1=1";
            }
            else
            {
                where = string.Format("where t.name like '%{0}%'", str.Replace("'", "''"));
            }
            try
            {
                string dsql = string.Format(@"
                        select t.id,
                               t.name,
                               t.address,
                               t.contact,
                               t.phone,
                               t.account,
                               t.memo,
                               t.discount
                          from t_service_provider t {0}", where);
                // Reloads and resets the selection exactly as Query does, but only with the
                // filtered rows.
                Data = DataRequest.Query(dsql, DataColumnUtils.IsSelectedDefaultFalse);
                SelectedIndex = 0;
                SelectionChange();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
