/*
 * Lists, edits and deletes sorting rules. Rows come from table t_sorting_rule into the bound
 * DataTable. When the view reports a new selection, SelectionChange copies the current row into
 * the editable properties Id, Name, Description and Rule. Save and Delete then post to the server
 * and reload the list. A null Id marks a row added locally and not yet stored: Save sends it to
 * the add endpoint instead of update, and Delete removes it from the table without a server call.
 * A permission check in the constructor decides once whether the editing area is shown.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class IntelligentSortingViewModel : NotificationObject
    {
        /// <summary>
        /// Runs the permission check once; the two strings are WPF Visibility names, so the view
        /// can bind SortingRuleAuth directly to an element's Visibility. SearchAction is a plain
        /// delegate rather than a command because it takes the search text as its argument.
        /// </summary>
        public IntelligentSortingViewModel()
        {
            string auth = "W_SortingRule";
            IsDisplayM = UserPermition.HasPermition(auth);
            if (IsDisplayM)
            {
                SortingRuleAuth = "Visible";
            }
            else
            {
                SortingRuleAuth = "Collapsed";
            }

            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand(Save);
            SelectionChangeCommand = new DelegateCommand(SelectionChange);
            SearchAction = new Action<string>(Search);
        }

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        /// <summary>
        /// 查询命令
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand SelectionChangeCommand { get; private set; }
        public Action<string> SearchAction { get; set; }

        private bool _isDisplayM;

        /// <summary>
        /// Result of the permission check. Like every property here, its setter raises
        /// PropertyChanged so bindings refresh.
        /// </summary>
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                this.RaisePropertyChanged(() => this.IsDisplayM);
            }
        }
        private string _sortingRuleAuth;


        /// <summary>
        /// Either "Visible" or "Collapsed", chosen only in the constructor from IsDisplayM.
        /// </summary>
        public string SortingRuleAuth
        {
            get { return _sortingRuleAuth; }
            set
            {
                _sortingRuleAuth = value;
                this.RaisePropertyChanged(() => this.SortingRuleAuth);
            }
        }

        /// <summary>
        /// 数据
        /// </summary>
        private DataTable _data;

        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged(() => this.Data);
            }
        }


        /// <summary>
        /// 当前行
        /// </summary>
        private DataRowView _row;

        /// <summary>
        /// Row the view currently has selected. SelectionChange reads its fields and Delete uses it
        /// to remove unsaved rows.
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged(() => this.Row);
            }
        }


        /// <summary>
        /// 当前行索引
        /// </summary>
        private int? _selectedIndex;

        /// <summary>
        /// Add and Search set this to 0 to move the selection to the first row of Data.
        /// </summary>
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                this.RaisePropertyChanged(() => this.SelectedIndex);
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        private int? _id;

        /// <summary>
        /// Key of the rule being edited. It stays null for a row created by Add, and that null
        /// picks the add branch in Save and the local-remove branch in Delete.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged(() => this.Id);
            }
        }

        /// <summary>
        /// 是否有ID
        /// </summary>
        private bool _isValue;

        /// <summary>
        /// Mirrors Id.HasValue and is set only at the end of SelectionChange.
        /// </summary>
        public bool IsValue
        {
            get { return _isValue; }
            set
            {
                _isValue = value;
                this.RaisePropertyChanged(() => this.IsValue);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged(() => this.Name);
            }
        }

        /// <summary>
        /// 说明
        /// </summary>
        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                this.RaisePropertyChanged(() => this.Description);
            }
        }

        /// <summary>
        /// 规则
        /// </summary>
        private string _rule;

        public string Rule
        {
            get { return _rule; }
            set
            {
                _rule = value;
                this.RaisePropertyChanged(() => this.Rule);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            try
            {
                // Loads every rule with no filter; Search runs the same column list with a where
                // clause.
                var sql = @"
                        select t.id,
                               t.name,
                               t.description,
                               t.rule,
                               t.status,
                               t.create_user,
                               t.create_date,
                               t.modify_user,
                               t.modify_date
                          from t_sorting_rule t
                        ";
                // Replaces Data as a whole, so rows inserted by Add and not yet saved disappear on
                // reload. Any failure is shown in a message box instead of being thrown.
                this.Data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// Requires Data to be loaded by Query or Search first. Inserts a local row at position 0
        /// that has only a default name and no id, then selects it; nothing is sent to the server
        /// until Save.
        /// </summary>
        public void Add()
        {
            var row = Data.NewRow();
            row["Name"] = Language.Get("Lang.NewSortingRule");
            Data.Rows.InsertAt(row, 0);
            SelectedIndex = 0;
        }


        public void Delete()
        {
            // A row with no Id has never been stored, so it is only removed from the local table.
            if ((!Id.HasValue) && Row != null)
            {
                Data.Rows.Remove(Row.Row);
            }
            else if (Id.HasValue)
            {
                MessageBoxResult r = MessageBox.Show(Language.Get("Lang.Tips.ConfirmDelete", "Lang.SortingRule"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (r == MessageBoxResult.OK)
                {
                    // The id is sent inside a one-element array, so Id 5 is posted as [{"id":5}].
                    List<Object> parameterList = new List<Object>();
                    var p1 = new { id = Id };
                    parameterList.Add(p1);
                    string jsonParm = JsonConvert.SerializeObject(parameterList);
                    var result = DataRequest.Post<int?>("/sortingRule/delete", jsonParm, 60000);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                        // Reloading after a successful delete drops the removed rule from the
                        // grid.
                        Query();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The Rule check comes before the branch, so both add and update require a non-empty rule.
        /// A name is required only when adding.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(Rule))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Rule"));
                return;
            }
            // No Id means the current row came from Add, so it is created on the server.
            if (!Id.HasValue)
            {
                var p = new
                {
                    name = Converter.Convert<string>(Name),
                    description = Converter.Convert<string>(Description),
                    rule = Converter.Convert<string>(Rule),
                };
                // Whitespace-only names are rejected here, although the Rule check above lets
                // whitespace through.
                if (string.IsNullOrWhiteSpace(p.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }
                var parameter = JsonConvert.SerializeObject(p);
                var result = DataRequest.Post<int?>("/sortingRule/add", parameter, 60000);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
            else
            {
                // Updates always send status 1 together with the edited fields.
                var p = new
                {
                    id = Converter.Convert<int?>(Id),
                    name = Converter.Convert<string>(Name),
                    description = Converter.Convert<string>(Description),
                    rule = Converter.Convert<string>(Rule),
                    status = 1
                };
                if (!p.id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.SmartSorting"));
                    return;
                }
                var parameter = JsonConvert.SerializeObject(p);
                var result = DataRequest.Post<int?>("/sortingRule/update", parameter, 60000);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }

        /// <summary>
        /// DataRow lookup by column name ignores case when there is no exact match, so "ID" finds
        /// the id column returned by the query. If Row is null, the editable properties keep their
        /// previous values and IsValue follows the old Id.
        /// </summary>
        public void SelectionChange()
        {
            if (Row != null)
            {
                Id = Converter.Convert<int?>(Row["ID"]);
                Name = Converter.Convert<string>(Row["NAME"]);
                Description = Converter.Convert<string>(Row["DESCRIPTION"]);
                Rule = Converter.Convert<string>(Row["RULE"]);
            }
            if (Id.HasValue)
            {
                IsValue = true;
            }
            else
            {
                IsValue = false;
            }
        }

        /// <summary>
        /// An empty string gives "where 1=1" and returns every rule. Otherwise single quotes are
        /// doubled inside the pattern: O'Neil becomes like '%O''Neil%'.
        /// </summary>
        public void Search(string str)
        {
            string strWhere = "";
            if (string.IsNullOrEmpty(str))
            {
                strWhere = "where 1=1";
            }
            else
            {
                strWhere = string.Format("where t.name like '%{0}%'", str.Replace("'", "''"));
            }
            try
            {
                var sql = string.Format(@"
                        select t.id,
                               t.name,
                               t.description,
                               t.rule,
                               t.status,
                               t.create_user,
                               t.create_date,
                               t.modify_user,
                               t.modify_date
                          from t_sorting_rule t {0}", strWhere);
                this.Data = DataRequest.Query(sql);
                // Moves the selection to the first result after each search.
                SelectedIndex = 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
