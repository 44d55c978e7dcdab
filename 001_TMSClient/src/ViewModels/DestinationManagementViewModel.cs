/*
 * Backs the destination list screen. It loads destinations, with their postcode counts and merged
 * aliases, into a DataTable and lets the user select rows, filter, edit, delete, batch-save, and
 * import from or export to Excel. The constructor sets the permission flags, wires each command to
 * a method and runs Query at once. Query loads in the background and Search loads synchronously,
 * and both replace DataTable, the shared state that Save, Delete, Export and IsSelectAll read. Add
 * and Update open DestinationEditWindow and reload only when the dialog returns true; Save and
 * Delete post JSON and reload on success.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.LC;
using System.ComponentModel;
using System.IO;
namespace TMS.Client.ViewModels
{
    public class DestinationManagementViewModel : NotificationObject
    {
        /// <summary>
        /// Query sets this through IsLoading, so change notification is raised: true when the
        /// background load starts and false when it completes.
        /// </summary>
        private bool _isLoading = false;

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public Action<string> SearchAction { get; set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }

        private bool _isDisplayM;
        /// <summary>
        /// True when the current user holds the W_Des permission.
        /// </summary>
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); }
        }
        private string _desAuth;
        /// <summary>
        /// Holds "Visible" or "Collapsed", the names of WPF Visibility values, and follows
        /// IsDisplayM.
        /// </summary>
        public string DesAuth
        {
            get
            {
                return _desAuth;
            }
            set
            {
                _desAuth = value; RaisePropertyChanged("DesAuth");
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Query, Search and Import replace the table whole rather than editing it. If Query's
        /// background load failed, it is set to null.
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// dataTable 数据
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }
        /// <summary>
        /// The currently selected row. Update reads its ID column, and only shows a message when
        /// the row is null.
        /// </summary>
        private DataRowView _row;
        /// <summary>
        /// 选中行共用
        /// </summary>
        public DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }
        // 全选
        private bool? _IsSelectAll = false;
        /// <summary>
        /// 全选
        /// </summary>
        public bool? IsSelectAll
        {
            get
            {
                return _IsSelectAll;
            }
            // A null (indeterminate) value is stored and raised but leaves the rows alone. True or
            // false is written into every row's IsSelected column, which Save and Delete later
            // filter on.
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll != null && DataTable != null)
                {
                    foreach (DataRow dr in DataTable.Rows)
                    {
                        dr["IsSelected"] = value;
                    }
                }
                RaisePropertyChanged("IsSelectAll");
            }
        }

        public DestinationManagementViewModel()
        {
            // IsDisplayM and DesAuth are computed only here; nothing else in the class sets them.
            IsDisplayM = UserPermition.HasPermition("W_Des");
            if (IsDisplayM)
            {
                DesAuth = "Visible";
            }
            else
            {
                DesAuth = "Collapsed";
            }
            //初始化按钮
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand(Update);
            SaveCommand = new DelegateCommand(Save);
            SearchAction = new Action<string>(Search);
            ExportCommand = new DelegateCommand(Export);
            ImportCommand = new DelegateCommand(Import);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            // Loads the grid as soon as the view model is built. The load completes
            // asynchronously, so DataTable is still null when the constructor returns.
            QueryCommand.Execute();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {
                // Aliases come from two places: t_des.alias and the t_des_alias rows joined with '
                // | '. The subquery drops alias rows equal to the main alias, ignoring case, and
                // the CASE joins what remains. For example, a main alias North with extra aliases
                // north and N1 gives North | N1.
                string sql = @"
                select t.id,
                       t.name,
                       t.code,
                       t.postcode_expression,
                       t.phone_expression,
                       t.memo,
                       t.create_user,
                       t.create_date,
                       t.modify_user,
                       t.modify_date,
                       t.status,
                       (select count(t3.postcode) from t_des_postcode t3 where t3.des_id = t.id) as postcode_count,
                       (
                         case 
                           when t.alias is not null and tmp.alias is not null then t.alias||' | '||tmp.alias 
                           when t.alias is null then tmp.alias 
                           else t.alias
                          end
                       ) alias
                  from t_des t
             left join 
                      (
                       select t1.des_id,listagg(t1.alias,' | ') within group (order by des_id) as alias 
                         from t_des_alias t1 
                   inner join t_des t2 on t1.des_id = t2.id
                        where t2.alias is null or upper(t1.alias) != upper(t2.alias) group by des_id
                      ) tmp
                    on t.id = tmp.des_id order by t.modify_date desc
                            ";
                if (!string.IsNullOrEmpty(sql))
                {
                    // Emptying the current table first blanks the grid while the background load
                    // runs. The ?. covers the first call from the constructor, when no table
                    // exists yet.
                    DataTable?.Clear();
                    // The query runs on a worker thread so the UI is not blocked.
                    // RunWorkerCompleted is raised back on the starting thread when that thread
                    // has a synchronization context, as the WPF UI thread does.
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += (object sender, DoWorkEventArgs e) =>
                    {
                        try
                        {
                            IsLoading = true;
                            DataTable dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                            e.Result = dt;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    backgroundWorker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                    {
                        // If DoWork caught an exception, e.Result was never set. DataTable then
                        // becomes null, and IsLoading is still cleared.
                        DataTable = (DataTable)e.Result;
                        IsLoading = false;
                    };
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        public void Add()
        {
            try
            {
                // The dialog's view model gets a null Id here, while Update passes the selected
                // row's ID. The list reloads only when the dialog returns true.
                DestinationEditWindow win = new DestinationEditWindow();
                (win.DataContext as DestinationEditViewModel).Id = null;
                if (win.ShowDialog() == true)
                {
                    Query();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 批量保存
        /// </summary>
        public void Save()
        {
            try
            {
                // Selection is read through each row's IsSelected text, so a value that is not
                // true/false text makes bool.Parse throw, and the outer catch shows the message.
                // With no table the list is null, and the empty-selection message is shown.
                var list = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                if (list != null && list.Count > 0)
                {
                    List<object> param = new List<object>();
                    foreach (var dr in list)
                    {
                        // Only these six columns are sent, under the JSON property names given
                        // here, and ID is not among them. Rows loaded from the database and rows
                        // brought in by Import are posted alike.
                        var des = new
                        {
                            code = Converter.Convert<string>(dr["CODE"]),
                            name = Converter.Convert<string>(dr["NAME"]),
                            postcodeExpression = Converter.Convert<string>(dr["POSTCODE_EXPRESSION"]),
                            phoneExpression = Converter.Convert<string>(dr["PHONE_EXPRESSION"]),
                            alias = Converter.Convert<string>(dr["ALIAS"]),
                            postcodeCount = Converter.Convert<string>(dr["POSTCODE_COUNT"])
                        };
                        param.Add(des);
                    }
                    try
                    {
                        var parms = JsonConvert.SerializeObject(param);

                        // The whole selection goes in one request as a JSON array. The result is
                        // judged only by response.Status, and on success the list reloads from the
                        // database.
                        var response = DataRequest.Post<int?>("/des/addBatch", parms);
                        if (response.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + response.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            try
            {
                var list = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
                if (list.Count > 0)
                {
                    // Nothing is deleted unless the user confirms with OK.
                    var result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Des"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        List<object> param = new List<object>();
                        foreach (var dr in list)
                        {
                            // Every selected row must already have an ID. One row without it, such
                            // as an imported row, stops the whole delete before any request is
                            // sent.
                            if (string.IsNullOrEmpty(dr["ID"].ToString()))
                            {
                                MessageBox.Show(Language.Get("Lang.PleaseSaveFirst"));
                                return;
                            }
                            // Each row becomes an object with a single id entry, so IDs 5 and 9
                            // serialize to [{"id":5},{"id":9}]. long.Parse throws on a non-numeric
                            // ID, and the outer catch reports it.
                            Dictionary<string, long> p = new Dictionary<string, long>();
                            p.Add("id", long.Parse(dr["ID"].ToString()));
                            param.Add(p);
                        }
                        try
                        {
                            var parms = JsonConvert.SerializeObject(param);

                            var response = DataRequest.Post<int?>("/des/delete", parms);
                            if (response.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + response.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void Update()
        {
            int? id = null;
            if (Row != null)
            {
                // A row whose ID converts to no value has not been saved yet and cannot be edited.
                id = Converter.Convert<int?>(Row["ID"]);
                if (!id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.PleaseSaveFirst"));
                }
                else
                {
                    // The dialog's view model gets the row's ID before ShowDialog, and the list
                    // reloads only when the dialog returns true.
                    DestinationEditWindow win = new DestinationEditWindow();
                    (win.DataContext as DestinationEditViewModel).Id = id;
                    if (win.ShowDialog() == true)
                    {
                        Query();
                    }
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Search(string str)
        {
            // Called through SearchAction with the user's text. Unlike Query, it loads on the
            // calling thread. An empty string yields where 1=1, so the format slot always holds a
            // valid WHERE clause.
            string where = "";
            if (string.IsNullOrEmpty(str))
            {
                where = "where 1=1";
            }
            else
            {
                // Uppercasing matches the upper() applied to name and code, which makes the match
                // case-insensitive. Doubling single quotes keeps the text inside the SQL literal:
                // ab'c becomes AB''C, and the clause reads like '%AB''C%'.
                string keyword = str.ToUpper().Replace("'", "''");
                where = string.Format("where upper(t.name) like '%{0}%' or upper(t.code) like '%{1}%'", keyword, keyword);
            }

            try
            {
                // Same statement as Query, with the filter placed after the join condition and
                // before the ordering.
                string sql = string.Format(@"
                select t.id,
                       t.name,
                       t.code,
                       t.postcode_expression,
                       t.phone_expression,
                       t.memo,
                       t.create_user,
                       t.create_date,
                       t.modify_user,
                       t.modify_date,
                       t.status,
                       (select count(t3.postcode) from t_des_postcode t3 where t3.des_id = t.id) as postcode_count,
                       (
                         case 
                           when t.alias is not null and tmp.alias is not null then t.alias||' | '||tmp.alias 
                           when t.alias is null then tmp.alias 
                           else t.alias
                          end
                       ) alias
                  from t_des t
             left join 
                      (
                       select t1.des_id,listagg(t1.alias,' | ') within group (order by des_id) as alias 
                         from t_des_alias t1 
                   inner join t_des t2 on t1.des_id = t2.id
                        where t2.alias is null or upper(t1.alias) != upper(t2.alias) group by des_id
                      ) tmp
                    on t.id = tmp.des_id {0}  order by t.modify_date desc", where);

                DataTable = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public void Export()
        {
            // Each column pairs a localized header with the DataTable column it reads. The current
            // table is exported as it stands, including any Search filter or unsaved imported
            // rows.
            List<global::Export.ExcelGridTextColumn> list = new List<global::Export.ExcelGridTextColumn>();
            list.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.Name"), "NAME"));
            list.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.Code"), "CODE"));
            list.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.Alias"), "ALIAS"));
            list.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.PostcodeRule"), "POSTCODE_EXPRESSION"));
            list.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.PhoneRules"), "PHONE_EXPRESSION"));
            list.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.NumberOfPostcode"), "POSTCODE_COUNT"));
            ExportUtils.ToExcel(DataTable, list, Language.Get("Lang.Des"));
        }

        public void Import()
        {
            // Keys are localized header texts and values are the DataTable columns they map to,
            // the same six pairs Export uses. IsSelected and ID are also mapped, with ID under an
            // empty key.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add(Language.Get("Lang.Name"), "NAME");
            dic.Add(Language.Get("Lang.Code"), "CODE");
            dic.Add(Language.Get("Lang.Alias"), "ALIAS");
            dic.Add(Language.Get("Lang.PostcodeRule"), "POSTCODE_EXPRESSION");
            dic.Add(Language.Get("Lang.PhoneRules"), "PHONE_EXPRESSION");
            dic.Add(Language.Get("Lang.NumberOfPostcode"), "POSTCODE_COUNT");
            dic.Add("IsSelected", "IsSelected");
            dic.Add("", "ID");
            // The imported table replaces DataTable without touching the server. Its rows reach
            // the server only when selected and sent with Save, and Delete refuses them because
            // they have no ID.
            DataTable = ExportUtils.ImportExcel(dic);
        }

        public void DownloadTemplate()
        {
            string filename = Language.Get("Lang.DesTemplate");
            // The source path is the current working directory plus the localized template name,
            // the same text passed as the file name.
            string filepath = Directory.GetCurrentDirectory() + string.Format("\\{0}", Language.Get("Lang.DesTemplate"));
            ExportUtils.DownloadTemplate(filename, filepath);
        }
    }
}
