/*
 * Runs parameterised database reports chosen from a tree. Query fetches the reports visible to the
 * current account and every report variable definition, then LoadChildren builds the Node tree
 * from the cached report table. Selecting a node (Selected) turns that report's variable rows into
 * editable ReportVariable inputs, filling defaults and choice lists. Run converts each input into
 * an SQL literal, substitutes it into the node's SQL template and executes the result on a
 * background worker, publishing ReportResult, SQL and IsLoading. Query must run before Selected,
 * which reads the cached variable table, and Selected before Run, which reads SelectedItem and
 * Variables.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TMS.Client.ViewModels
{
    public class ReportRunViewModel : NotificationObject
    {
        private ObservableCollection<Node> _data;
        private ObservableCollection<ReportVariable> _variables = new ObservableCollection<ReportVariable>();//查询项
        private DataTable _dataUser;//用户
        private bool _isLoading = false;//正在查询
        private DataTable _reportResult;//查询 报表 结果
        /// <summary>
        /// Set only when Run starts a query, so it holds the last executed statement with every @
        /// placeholder already replaced, which Log displays.
        /// </summary>
        private String _sql;//查询 报表的SQL

        private int Counter { get; set; } = 1;

        /// <summary>
        ///     查询Command
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// The command parameter is the report TreeView itself; Selected reads its SelectedItem
        /// rather than a bound value.
        /// </summary>
        public DelegateCommand<TreeView> SelectedCommand { get; private set; }
        public DelegateCommand LogCommand { get; private set; }
        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand RunCommand { get; private set; }

        /// <summary>
        /// All report rows visible to the account, cached by Query; LoadChildren filters it by
        /// PARENT_ID to build each tree level.
        /// </summary>
        private DataTable ReportDataTable { get; set; }

        /// <summary>
        /// Variable definitions for every report, loaded once by Query, which orders them by report
        /// and display index; Selected filters this table by REPORT_ID instead of querying per
        /// selection.
        /// </summary>
        private DataTable ReportVariableDataTable { get; set; }

        /// <summary>
        ///     类型
        /// </summary>
        public ObservableCollection<Node> Data
        {
            get { return _data; }
            set
            {
                this._data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        ///     变量
        /// </summary>
        public ObservableCollection<ReportVariable> Variables
        {
            get { return _variables; }
            set
            {
                this._variables = value;
                this.RaisePropertyChanged("Variables");
                // HasVariables is derived from the collection, so replacing the collection must
                // notify that property too.
                this.RaisePropertyChanged("HasVariables");
            }
        }

        /// <summary>
        ///     用户
        /// </summary>
        public DataTable DataUser
        {
            get { return _dataUser; }
            set
            {
                this._dataUser = value;
                this.RaisePropertyChanged("DataUser");
            }
        }

        /// <summary>
        ///     是否有变量
        /// </summary>
        public bool HasVariables
        {
            get
            {
                // True once Selected has added at least one input, which includes the trailing
                // Button entry it appends.
                return _variables != null && _variables.Count > 0;
            }
        }

        /// <summary>
        ///     显示是否查询中
        /// </summary>
        public bool IsLoading
        {
            get { return this._isLoading; }
            set
            {
                this._isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        ///     报表结果
        /// </summary>
        public DataTable ReportResult
        {
            get { return _reportResult; }
            set
            {
                _reportResult = value;
                this.RaisePropertyChanged("ReportResult");
            }
        }


        /// <summary>
        ///     报表的SQL
        /// </summary>
        public String SQL
        {
            get { return this._sql; }
            set
            {
                this._sql = value;
                this.RaisePropertyChanged("SQL");
            }
        }

        private Node _selectedItem;
        public Node SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                this._selectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
            }
        }

        public ReportRunViewModel()
        {
            this.QueryCommand = new DelegateCommand(Query);
            this.SelectedCommand = new DelegateCommand<TreeView>(Selected);
            this.LogCommand = new DelegateCommand(Log);
            this.RefreshCommand = new DelegateCommand(Refresh);
            this.RunCommand = new DelegateCommand(Run);
            // Runs the report query straight away so the tree is populated as soon as the view
            // model is constructed.
            this.QueryCommand.Execute();
        }

        /// <summary>
        /// 获取孩子节点
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<Node> LoadChildren(int? parentId = 0, Node parent = null)
        {
            //查找子节点
            var rows = ReportDataTable.Select($"PARENT_ID = {parentId}");

            // Builds one tree level from the rows whose PARENT_ID equals parentId, recursing with
            // each row's ID for the next level; the default 0 makes rows with PARENT_ID 0 the
            // roots. Example: rows (1, parent 0), (2, parent 1), (3, parent 1) yield one root 1
            // whose Children hold 2 and 3.
            var data = new ObservableCollection<Node>();

            foreach (var row in rows)
            {
                var id = Converter.Convert<int?>(row["ID"]);

                var node = new Node
                {
                    Id = id,
                    IsExpanded = parent == null,
                    ParentId = parentId,
                    Name = Converter.Convert<string>(row["NAME"]),
                    Parent = parent
                };
                // Children are built before the rest of the node is filled, so the whole subtree
                // exists once this node is added; recursion depth equals tree depth.
                node.Children = LoadChildren(id, node);
                // Tag1 carries the report's SQL template with @variable placeholders; Run reads it
                // back from SelectedItem.
                node.Tag1 = Converter.Convert<string>(row["REPORT_SQL"]);

                // These assignments override the initializer, so every node at every depth ends up
                // expanded and marked selected, and the loop below re-expands each ancestor chain.
                node.IsExpanded = true;
                node.IsSelected = true;
                //设置所有的父节点全部展开
                var pn = node.Parent;
                while (pn != null)
                {
                    pn.IsExpanded = true;
                    pn = pn.Parent;
                }

                data.Add(node);
            }
            return data;
        }


        /// <summary>
        /// 获取父节点
        /// </summary>
        /// <param name="collection">集合</param>
        /// <param name="pid">父节点ID</param>
        /// <returns></returns>
        public Node GetParent(ObservableCollection<Node> collection, int? pid)
        {
            // Depth-first search for the node whose Id equals pid, checking each node before its
            // children and stopping at the first match. A null pid, or no match anywhere, yields
            // null.
            if (pid == null)
            {
                //ID为空，父类ParentCategory为顶级类
                return null;
            }
            Node parent = null;
            foreach (var item in collection)
            {
                if (item.Id == pid)
                {
                    parent = item;
                    break;
                }
                else if (item.Children != null)
                {
                    parent = GetParent(item.Children, pid);
                    if (parent != null)
                    {
                        break;
                    }
                }
            }
            return parent;
        }

        /// <summary>
        ///     查询方法（查询数据要显示）
        /// </summary>
        public void Query()
        {
            //报表 变量
            var sqlReportVariable = @" 
                 select t.id,
                       t.report_id,
                       t.display_index,
                       t.name,
                       t.variable,
                       t.input_type,
                       t.input_dictionary,
                       t1.sql as input_dictionary_sql,
                       t.input_enum,
                       t.default_value,
                       t.is_display,
                       t.is_editable,
                       t.is_require,
                       t.memo
                  from t_report_variable t
                  left join t_report_dictionary t1 on t.input_dictionary = t1.name
                 order by t.report_id, t.display_index";

            // Doubles single quotes so an account name containing an apostrophe stays one string
            // literal inside the SQL below; a null account becomes an empty name.
            var account = (Environmental.Account ?? "").Replace("'", "''");

            // Starts from the reports linked to any role of this account and walks upward through
            // parent_id (connect by r.id = prior r.parent_id), so every ancestor folder of a
            // permitted report is included; distinct drops ancestors reached from several reports.
            var queryReport = $@" 
                                            select distinct *
                                              from t_report r
                                             start with r.id in (select report_id
                                                                   from t_report_role
                                                                  where role_id in (select role_id
                                                                                      from t_user_role ur
                                                                                      left join t_user u
                                                                                        on u.id = ur.user_id
                                                                                     where u.account = '{account}'))
                                            connect by r.id = prior r.parent_id order by r.parent_id";

            // Both tables must be loaded before LoadChildren and Selected use them; Query does not
            // catch errors, so a failing request propagates to its caller, including the
            // constructor.
            ReportDataTable = DataRequest.Query(queryReport);

            ReportVariableDataTable = DataRequest.Query(sqlReportVariable);

            // Rebuilding the tree replaces Data entirely, so expansion and selection state from
            // the previous tree is not carried over.
            Data = LoadChildren();
        }

        /// <summary>
        /// Builds and executes the selected report's SQL. Each variable becomes an SQL literal plus
        /// a .length figure, both substituted into the template, and the query then runs on a
        /// BackgroundWorker. A required variable left empty stops the whole run with a message
        /// before anything executes.
        /// </summary>
        public void Run()
        {
            if (ReportResult != null)
            {
                // Clearing rows first empties the grid at once, so stale results are not shown
                // while the new query runs or after validation stops it.
                ReportResult.Rows.Clear();
            }

            if (SelectedItem != null)
            {
                var sql = SelectedItem.Tag1 as string;
                var replacements = new List<KeyValuePair<string, string>>();

                // Each branch sets value to a quoted literal and num to a length figure; an input
                // with no value keeps value null, which becomes '' below.
                foreach (var variable in Variables)
                {
                    String value = null;

                    int num = 0;

                    if (variable.InputType.Equals("Dictionary"))
                    {
                        var str = (variable.DictionaryValue ?? "");
                        // Quotes are doubled to keep the text one literal, and num is the length
                        // of the unquoted text, e.g. it's gives 'it''s' with num 4.
                        value = $"'{str.Replace("'", "''")}'";
                        num = str.Length;
                    }
                    else if (variable.InputType.Equals("Enum"))
                    {
                        var str = (variable.EnumValue ?? "");
                        value = $"'{str.Replace("'", "''")}'";
                        num = str.Length;
                    }
                    else if (variable.InputType.Equals("In"))
                    {
                        if (!String.IsNullOrWhiteSpace(variable.InValue))
                        {
                            var inparams = new List<string>();
                            // Quotes are removed rather than doubled, items are trimmed and blanks
                            // dropped, and num counts items instead of characters. Example: a,
                            // b,,c becomes 'a','b','c' with num 3, ready for an IN (...) list.
                            var array = variable.InValue.Replace("'", "").Split(',');
                            for (var i = 0; i < array.Length; i++)
                            {
                                var str = (array[i] ?? "").Replace("'", "").Trim();
                                if (!String.IsNullOrWhiteSpace(str))
                                {
                                    inparams.Add($"'{str}'");
                                }
                            }
                            value = String.Join(",", inparams);
                            num = inparams.Count;
                        }
                    }
                    else if (variable.InputType.Equals("Date"))
                    {
                        var date = variable.DateTimeValue;
                        if (date != null)
                        {
                            // Dates are formatted as yyyy-MM-dd text, so num is always 10 for a
                            // set date.
                            var str = date.Value.ToString("yyyy-MM-dd");
                            value = $"'{str}'";
                            num = str.Length;
                        }
                    }
                    else if (variable.InputType.Equals("Number"))
                    {
                        if (variable.NumberValue != null)
                        {
                            // The number is also emitted as a quoted literal; num is the length of
                            // its text, e.g. 12.5 gives '12.5' with num 4.
                            var str = variable.NumberValue.ToString();
                            value = $"'{str}'";
                            num = str.Length;
                        }
                    }
                    else if (variable.InputType.Equals("Text"))
                    {
                        if (variable.TextValue != null)
                        {
                            //去掉单引号
                            var str = variable.TextValue.Replace("'", "");
                            // Unlike Dictionary and Enum, Text input has its quotes stripped, not
                            // doubled, so it's becomes 'its'.
                            value = $"'{str}'";
                            num = str.Length;
                        }
                    }

                    // Unset input and an empty string both end up as the literal '', which the
                    // required check below treats as empty; an In list holding only blanks also
                    // yields ''.
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        value = "''";
                    }

                    //验证是否必填项
                    if (variable.IsRequire && value.Equals("''"))
                    {
                        // The first required variable found empty aborts Run before any
                        // substitution or query, leaving the cleared result in place.
                        MessageBox.Show(Language.Get("Lang.Alert.Required", variable.Name));
                        return;
                    }

                    // Only named variables produce replacements: one for @name.length carrying num
                    // and one for @name carrying the literal.
                    if (!String.IsNullOrEmpty(variable.Variable))
                    {
                        //添加上length属性的替换
                        replacements.Add(new KeyValuePair<string, string>("@" + variable.Variable + ".length", num.ToString()));
                        replacements.Add(new KeyValuePair<string, string>("@" + variable.Variable, value));
                    }
                }

                if (sql != null)
                {
                    // Longest keys go first so @x.length is replaced before @x; otherwise @x would
                    // turn it into 'v'.length. The same order keeps @id from altering part of
                    // @idx.
                    foreach (var r in replacements.OrderByDescending(p => p.Key.Length))
                    {
                        sql = sql.Replace(r.Key, r.Value);
                    }
                }

                // A missing template, or one that is empty, runs nothing and leaves IsLoading
                // unchanged.
                if (!String.IsNullOrEmpty(sql))
                {
                    var worker = new BackgroundWorker();
                    worker.DoWork += (sender, e) =>
                    {
                        try
                        {
                            // These assignments run on the worker thread; RunWorkerCompleted
                            // resets IsLoading afterwards whether or not the query failed, because
                            // the catch keeps exceptions inside DoWork.
                            IsLoading = true;
                            SQL = sql;
                            ReportResult = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    };
                    worker.RunWorkerCompleted += (sender, e) =>
                    {
                        IsLoading = false;
                    };
                    worker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        ///     选中变更
        /// </summary>
        public void Selected(TreeView tree)
        {
            // SelectedItem becomes null when nothing is selected or the selection is not a Node;
            // then only the inputs are cleared.
            SelectedItem = tree.SelectedItem as Node;

            if (SelectedItem == null)
            {
                Variables.Clear();
            }
            else
            {
                // Filters the variable rows cached by Query, so picking a report does not query
                // variable definitions again; dictionary choices below are still fetched on every
                // selection.
                var rows = ReportVariableDataTable.Select($"REPORT_ID = {SelectedItem.Id}");

                Variables.Clear();

                foreach (var row in rows)
                {
                    var name = Converter.Convert<string>(row["NAME"]);
                    var variable = Converter.Convert<string>(row["VARIABLE"]);
                    var inputtype = Converter.Convert<string>(row["INPUT_TYPE"]);
                    var inputdictionary = Converter.Convert<string>(row["INPUT_DICTIONARY"]);
                    var inputdictionarysql = Converter.Convert<string>(row["INPUT_DICTIONARY_SQL"]);
                    var inputenum = Converter.Convert<string>(row["INPUT_ENUM"]);
                    var defaultvalue = Converter.Convert<string>(row["DEFAULT_VALUE"]);
                    // Missing flags fall back to visible, editable and optional.
                    var isdisplay = Converter.Convert<bool?>(row["IS_DISPLAY"]) ?? true;
                    var iseditable = Converter.Convert<bool?>(row["IS_EDITABLE"]) ?? true;
                    var isrequire = Converter.Convert<bool?>(row["IS_REQUIRE"]) ?? false;
                    var obj = new ReportVariable
                    {
                        Name = name,
                        Variable = variable,
                        InputType = inputtype,
                        DefaultValue = defaultvalue,
                        IsDisplay = isdisplay,
                        IsEditable = iseditable,
                        IsRequire = isrequire
                    };
                    // Each input type gets its own choice list or typed default; a type not
                    // handled here throws, leaving the inputs added so far in Variables.
                    if (inputtype.Equals("Dictionary"))
                    {
                        var dic = new Dictionary<string, string>();
                        // The dictionary's own SQL, joined in from t_report_dictionary, is run
                        // each time the report is selected; its VALUE column becomes the key and
                        // NAME the shown text.
                        var dt = DataRequest.Query(inputdictionarysql);
                        // An optional input gets an empty key first so the user can choose
                        // nothing, which Run turns into ''. Dictionary.Add throws on a repeated
                        // key, including a VALUE that is itself empty when this entry exists.
                        if (!obj.IsRequire)
                        {
                            //添加空
                            dic.Add("", Language.Get("Lang.None"));
                        }
                        foreach (DataRow r in dt.Rows)
                        {
                            dic.Add(Converter.Convert<string>(r["VALUE"]), Converter.Convert<string>(r["NAME"]));
                        }

                        obj.InputDictionary = dic;
                        // The default may name either the stored value or its displayed text; the
                        // first entry matching either one selects its key.
                        if (!String.IsNullOrEmpty(defaultvalue))
                        {
                            foreach (var e in dic)
                            {
                                if ((e.Key != null && e.Key.Equals(defaultvalue))
                                    || (e.Value != null && e.Value.Equals(defaultvalue)))
                                {
                                    obj.DictionaryValue = e.Key;
                                    break;
                                }
                            }
                        }

                    }
                    else if (inputtype.Equals("Enum"))
                    {
                        var list = new List<string>();
                        if (!obj.IsRequire)
                        {
                            //添加空
                            list.Add("");
                        }
                        // Items are split on commas without trimming, so a, b yields the items a
                        // and " b".
                        var array = inputenum.Split(',');
                        foreach (var arr in array)
                        {
                            list.Add(arr);
                        }

                        obj.InputEnum = list.ToArray();

                        // The default is matched only against the configured items and must equal
                        // one exactly; otherwise EnumValue stays unset.
                        foreach (var arr in array)
                        {
                            if (arr != null && arr.Equals(defaultvalue))
                            {
                                obj.EnumValue = arr;
                                break;
                            }
                        }
                    }
                    else if (inputtype.Equals("Date"))
                    {
                        obj.DateTimeValue = DateUtils.GetTime(defaultvalue, "yyyy-MM-dd");
                    }
                    else if (inputtype.Equals("Number"))
                    {
                        decimal d = 0;
                        // An unparsable or missing default leaves NumberValue unset rather than
                        // zero.
                        if (decimal.TryParse(defaultvalue, out d))
                        {
                            obj.NumberValue = d;
                        }
                    }
                    else if (inputtype.Equals("In"))
                    {
                        obj.InValue = defaultvalue;
                    }
                    else if (inputtype.Equals("Text"))
                    {
                        obj.TextValue = defaultvalue;
                    }
                    else
                    {
                        throw new Exception("invalid input variable type");
                    }
                    Variables.Add(obj);
                }

                // A final entry of type Button is appended after the real inputs; in Run it
                // matches no input branch and so gets the empty literal ''.
                Variables.Add(new ReportVariable()
                {
                    InputType = "Button"
                });
            }

            // Raised here because Variables was changed in place rather than reassigned, so its
            // setter never ran.
            this.RaisePropertyChanged("HasVariables");
        }

        /// <summary>
        ///     日志
        /// </summary>
        public void Log()
        {
            // Shows the last SQL that Run started, with placeholders already substituted; before
            // any run it is null.
            var tw = new TextWindow();
            tw.Text = SQL;
            tw.ShowDialog();
        }

        /// <summary>
        ///     刷新
        /// </summary>
        public void Refresh()
        {
            // Re-executes the selected report with the current input values; the report tree is
            // not reloaded, which only Query does.
            Run();
        }
    }
}
