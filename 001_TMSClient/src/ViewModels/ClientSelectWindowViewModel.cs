/*
 * Shows a client-picker dialog: it loads all clients into a DataTable, narrows them by keyword and
 * hands the user's choice back to the calling window. LoadedCommand and FilterCommand both run
 * Loaded, which fills Data on a BackgroundWorker from a fixed column template and toggles
 * IsLoading around the work. OK reads the IsSelected flags the grid writes into Data and stores
 * the chosen ids and names, plus the first of each, on the ClientSelectWindow. It then sets
 * DialogResult so the caller can read those values.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 客户选择对话框
    /// </summary>
    public class ClientSelectWindowViewModel : NotificationObject
    {

        /// <summary>
        /// 模板
        /// </summary>
        private readonly DataTable _template;
        /// <summary>
        /// Bound to the view's load event; it runs the same Loaded method as FilterCommand.
        /// </summary>
        public DelegateCommand LoadedCommand { get; private set; }

        /// <summary>
        /// Filtering does not work on the rows already shown: it reloads every client and applies
        /// KeyWords again.
        /// </summary>
        public DelegateCommand FilterCommand { get; private set; }
        public DelegateCommand<ClientSelectWindow> OKCommand { get; private set; }
        public DelegateCommand<ClientSelectWindow> CancelCommand { get; private set; }

        private DataTable _data;

        /// <summary>
        /// 数据源
        /// </summary>
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        private string _keyWords;

        public string KeyWords
        {
            get { return _keyWords; }
            set
            {
                _keyWords = value;
                this.RaisePropertyChanged("KeyWords");
            }
        }

        private bool _isLoading = false;

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        public ClientSelectWindowViewModel()
        {
            LoadedCommand = new DelegateCommand(Loaded);
            FilterCommand = new DelegateCommand(Loaded);
            OKCommand = new DelegateCommand<ClientSelectWindow>(OK);
            CancelCommand = new DelegateCommand<ClientSelectWindow>(Cancel);

            // Column schema that each load clones, so each result table starts empty with the same
            // seven columns. IsSelected is the checkbox column that OK reads.
            _template = new DataTable();
            _template.Columns.Add("ID", typeof(int)); //ID列
            _template.Columns.Add("NAME", typeof(string)); //姓名
            _template.Columns.Add("EMAIL", typeof(string));//邮箱
            _template.Columns.Add("MOBLIE_PHONE", typeof(string));  //手机号
            _template.Columns.Add("MANAGER_NAME", typeof(string)); //负责人
            _template.Columns.Add("CREATE_DATE", typeof(string)); //创建时间
            _template.Columns.Add("IsSelected", typeof(bool)); //是否选择状态

        }
        /// <summary>
        /// 加载数据
        /// </summary>
        public void Loaded()
        {
            BackgroundWorker workder = new BackgroundWorker();

            workder.DoWork += (sender, e) =>
            {
                try
                {
                    IsLoading = true;

                    #region 客户

                    // Clone copies the columns but no rows, so a reload never keeps rows from an
                    // earlier result.
                    var columns = _template.Clone();

                    //获取全部的客户
                    var provider = new DynamicDataProvider();
                    provider.Cache = true;
                    var clients = provider.Client;

                    // A null KeyWords becomes an empty string, so the filter below is skipped and
                    // every client is listed.
                    var keyWords = KeyWords == null ? "" : KeyWords.Trim();

                    foreach (var client in clients)
                    {
                        // Nulls become empty strings so the IndexOf calls below can run on clients
                        // with missing fields.
                        var name = client.Name ?? "";
                        var email = client.Email ?? "";
                        var mobliePhone = client.MobilePhone ?? "";
                        var manager = client.ManagerName ?? "";

                        // A row is kept if the keyword occurs in any of the four fields. The match
                        // is case-sensitive: a keyword "139" keeps a client whose mobile is
                        // "13912345678", even if the name and email don't contain it.
                        if (!string.IsNullOrWhiteSpace(keyWords))
                        {
                            //姓名、邮箱、手机号、负责人
                            if (name.IndexOf(keyWords) < 0 && email.IndexOf(keyWords) < 0 && mobliePhone.IndexOf(keyWords) < 0 && manager.IndexOf(keyWords) < 0)
                            {
                                continue;
                            }
                        }

                        var dr = columns.NewRow();
                        dr["ID"] = client.Id;
                        dr["NAME"] = client.Name;
                        dr["EMAIL"] = client.Email;
                        dr["MOBLIE_PHONE"] = client.MobilePhone;
                        dr["MANAGER_NAME"] = client.ManagerName;
                        // A null creation date is stored as an empty string; otherwise only the
                        // date part is kept, as year-month-day.
                        dr["CREATE_DATE"] = client.CreateDate.HasValue ? client.CreateDate.Value.ToString("yyyy-MM-dd") : "";
                        dr["IsSelected"] = false;
                        columns.Rows.Add(dr);

                    }
                    // The finished table is assigned once, so the grid gets a single change
                    // notification rather than one per row.
                    Data = columns;
                    #endregion

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }

            };


            // Runs after DoWork finishes, whether or not it caught an exception, so the loading
            // flag is always cleared.
            workder.RunWorkerCompleted += (sender, e) =>
            {
                IsLoading = false;
            };

            workder.RunWorkerAsync();
        }

        /// <summary>
        /// 确定
        /// </summary>
        public void OK(ClientSelectWindow win)
        {
            // Nothing has loaded yet, so the dialog stays open and no result is set.
            if (Data == null) return;

            // New lists on every click, so a second OK does not add to the ids from the first.
            win.MultipleClientId = new List<int?>();
            win.MultipleClientName = new List<string>();

            /***********选择优先顺序说明*************/
            /*
                 1、手工勾选的是最优先的(主要用于选择多个且 IsSelected=1的选项)
                 2、如果手工勾选没有，就取IsVisible=1的
             */

            //取IsSelected=1的，可能多个
            foreach (DataRow row in Data.Rows)
            {
                var id = Converter.Convert<int?>(row["ID"]);
                var name = Converter.Convert<string>(row["NAME"]) ?? "";

                if (Converter.Convert<bool?>(row["IsSelected"]) == true)
                {
                    win.MultipleClientId.Add(id);
                    win.MultipleClientName.Add(name);
                }
            }

            //如果没有手工勾选的，就取第一个IsVisible=true的
            if (win.MultipleClientId.Count == 0 && Data.Columns.Contains("IsVisible"))
            {
                foreach (DataRow row in Data.Rows)
                {
                    var id = Converter.Convert<int?>(row["ID"]);
                    var name = Converter.Convert<string>(row["NAME"]) ?? "";

                    //有值取第一个，添加isVisible=true的
                    if (Converter.Convert<bool?>(row["IsVisible"]) == true)
                    {
                        win.MultipleClientId.Add(id);
                        win.MultipleClientName.Add(name);
                        break;
                    }
                }
            }


            // With several rows ticked, ClientId and ClientName take the first in table order.
            // With none, both are set to null.
            if (win.MultipleClientId.Count > 0)
            {
                win.ClientId = win.MultipleClientId[0];
                win.ClientName = win.MultipleClientName[0];
            }
            else
            {
                win.ClientId = null;
                win.ClientName = null;
            }

            // Setting DialogResult on a window opened with ShowDialog closes it and returns true
            // to the caller, even when no client was chosen.
            win.DialogResult = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel(Window win)
        {
            try
            {
                if (win != null)
                {
                    win.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
