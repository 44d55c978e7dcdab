/*
 * Edits a tree of reports and, for the selected report, its ordered input variables and assigned
 * roles, reading and writing through DataRequest. Query caches every report row and every variable
 * row in two tables, and LoadChildren builds the Node tree from PARENT_ID links. Selected copies
 * the chosen node into the editable properties, rebuilds Variables from the cached variable rows
 * and loads the report's roles. The variable commands change only the local Variables table. Save
 * and Clear send the properties and Variables as JSON, and TempId lets the reloaded tree reselect
 * the report just saved.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Utils;
using TMS.Client.ViewModels.CF;
using TMS.Client.Views.CF;
using TMS.Client.Views.RPT;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 报表管理视图模型
    /// </summary>
    public class ReportManagementViewModel : NotificationObject
    {
        /// <summary>
        /// 构造器
        /// </summary>
        public ReportManagementViewModel()
        {
            // SelectedCommand takes the TreeView itself, so Selected reads the tree's SelectedItem
            // directly instead of relying on a bound property.
            this.QueryCommand = new DelegateCommand(this.Query);
            this.SelectedCommand = new DelegateCommand<TreeView>(this.Selected);
            this.CreateCommand = new DelegateCommand(this.Create);
            this.ModifyCommand = new DelegateCommand(this.Modify);
            this.SaveCommand = new DelegateCommand(this.Save);
            this.DeleteCommand = new DelegateCommand(this.Delete);
            this.RefreshCommand = new DelegateCommand(this.Refresh);
            this.AddVariableCommand = new DelegateCommand(this.AddVariable);
            this.ModifyVariableCommand = new DelegateCommand(this.ModifyVariable);
            this.DeleteVariableCommand = new DelegateCommand(this.DeleteVariable);
            this.MoveUpCommand = new DelegateCommand(this.MoveUp);
            this.MoveDownCommand = new DelegateCommand(this.MoveDown);
            this.ExportCommand = new DelegateCommand(this.Export);
            this.SelectRoleCommand = new DelegateCommand(this.SelectRole);
            this.ClearCommand = new DelegateCommand(this.Clear);
            // The schema is built here so the grid has columns before any report is selected.
            // Selected, AddVariable, ModifyVariable, Save and Clear all address these column names
            // as literals, so a rename here has to be repeated in each of them.
            this.Variables = new DataTable();
            this.Variables.Columns.Add(new DataColumn("REPORT_ID", typeof(int)));
            this.Variables.Columns.Add(new DataColumn("DISPLAY_INDEX", typeof(int)));
            this.Variables.Columns.Add(new DataColumn("NAME", typeof(string)));
            this.Variables.Columns.Add(new DataColumn("VARIABLE", typeof(string)));
            this.Variables.Columns.Add(new DataColumn("INPUT_TYPE", typeof(string)));
            this.Variables.Columns.Add(new DataColumn("INPUT_DICTIONARY", typeof(string)));
            this.Variables.Columns.Add(new DataColumn("INPUT_ENUM", typeof(string)));
            this.Variables.Columns.Add(new DataColumn("DEFAULT_VALUE", typeof(string)));
            this.Variables.Columns.Add(new DataColumn("IS_DISPLAY", typeof(int)));
            this.Variables.Columns.Add(new DataColumn("IS_EDITABLE", typeof(int)));
            this.Variables.Columns.Add(new DataColumn("IS_REQUIRE", typeof(int)));
            this.Variables.Columns.Add(new DataColumn("MEMO", typeof(string)));
        }

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<TreeView> SelectedCommand { get; private set; }
        public DelegateCommand CreateCommand { get; private set; }
        public DelegateCommand ModifyCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand AddVariableCommand { get; private set; }
        public DelegateCommand ModifyVariableCommand { get; private set; }
        public DelegateCommand DeleteVariableCommand { get; private set; }
        public DelegateCommand MoveUpCommand { get; private set; }
        public DelegateCommand MoveDownCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand SelectRoleCommand { get; private set; }
        public DelegateCommand ClearCommand { get; private set; }

        /// <summary>
        /// 接收的报表总数据表
        /// </summary>
        private DataTable ReportDataTable { get; set; }
        /// <summary>
        /// 接收的指定报表的变量总数据表
        /// </summary>
        private DataTable ReportVariableDataTable { get; set; }
        /// <summary>
        /// 该报表的权限数据表
        /// </summary>
        private DataTable _dataPerm = null;

        /// <summary>
        /// 报表树形列表数据
        /// </summary>
        private ObservableCollection<Node> _data = null;
        /// <summary>
        /// Holds the root nodes. Query replaces the whole collection, while Create and Delete add
        /// or remove root nodes in place.
        /// </summary>
        public ObservableCollection<Node> Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
                this.RaisePropertyChanged("Data");
            }
        }
        /// <summary>
        /// 选中的报表权限的数据表
        /// </summary>
        public DataTable DataPerm
        {
            // Holds the (NAME, ID) rows returned by the role query in Selected, which joins them
            // into RoleName and RoleId.
            get { return this._dataPerm; }
            set { this._dataPerm = value; this.RaisePropertyChanged("DataPerm"); }
        }
        /// <summary>
        /// 选中的报表指定的变量数据表
        /// </summary>
        private DataTable _variable = null;
        /// <summary>
        /// The setter raises a change notification because MoveUp and MoveDown replace the whole
        /// table with a sorted copy rather than reordering its rows.
        /// </summary>
        public DataTable Variables
        {
            get
            {
                return this._variable;
            }
            set
            {
                this._variable = value;
                this.RaisePropertyChanged("Variables");
            }
        }
        /// <summary>
        /// 选中报表的角色名称
        /// </summary>
        private string _roleName = null;
        /// <summary>
        /// Setting a null, empty or whitespace name also blanks RoleId, so stale ids don't remain
        /// behind an empty name. A non-empty name leaves RoleId untouched, which is why callers
        /// assign RoleName first and RoleId after it.
        /// </summary>
        public string RoleName
        {
            get
            {
                return this._roleName;
            }
            set
            {
                this._roleName = value;
                if (string.IsNullOrWhiteSpace(_roleName))
                {
                    this.RoleId = string.Empty;
                }
                this.RaisePropertyChanged("RoleName");
            }
        }
        /// <summary>
        /// 选中报表的角色id
        /// </summary>
        private string _roleId = null;
        /// <summary>
        /// Holds a comma-separated id list, as built in Selected or returned by the role dialog.
        /// Save sends it unchanged as roleId.
        /// </summary>
        public string RoleId
        {
            get
            {
                return this._roleId;
            }
            set
            {
                this._roleId = value;
                this.RaisePropertyChanged("RoleId");
            }
        }
        /// <summary>
        /// 选中的报表变量
        /// </summary>
        private DataRowView _selectedReportVariable = null;
        /// <summary>
        /// This is the grid's current row. ModifyVariable edits it through the view, and
        /// DeleteVariable, MoveUp and MoveDown act on its underlying Row.
        /// </summary>
        public DataRowView SelectedReportVariable
        {
            get
            {
                return this._selectedReportVariable;
            }
            set
            {
                this._selectedReportVariable = value;
                this.RaisePropertyChanged("SelectedReportVariable");
            }
        }
        /// <summary>
        /// 树形列表选中项
        /// </summary>
        private Node _selectedItem = null;
        /// <summary>
        /// A node whose Id is null was created locally by Create and has not been saved yet. Create
        /// and Delete branch on that.
        /// </summary>
        public Node SelectedItem
        {
            get
            {
                return this._selectedItem;
            }
            set
            {
                this._selectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
            }
        }
        /// <summary>
        /// 报表编号
        /// </summary>
        private int? _id = null;
        /// <summary>
        /// Save posts to /report/add when this is null and to /report/update otherwise.
        /// </summary>
        public int? Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        /// <summary>
        /// 报表名称
        /// </summary>
        private string _name = null;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// 父级报表名称
        /// </summary>
        private string _parentName = null;
        public string ParentName
        {
            get
            {
                return this._parentName;
            }
            set
            {
                this._parentName = value;
                this.RaisePropertyChanged("ParentName");
            }
        }
        /// <summary>
        /// 父级报表编号
        /// </summary>
        private int? _parentId = null;
        /// <summary>
        /// A value of 0 marks a root report, matching Selected for parentless nodes, Create for new
        /// roots, and the default filter in LoadChildren.
        /// </summary>
        public int? ParentId
        {
            get
            {
                return this._parentId;
            }
            set
            {
                this._parentId = value;
                this.RaisePropertyChanged("ParentId");
            }
        }
        /// <summary>
        /// 报表SQL语句
        /// </summary>
        private string _sql = null;
        /// <summary>
        /// Loaded from the node's Tag1, which LoadChildren fills from the REPORT_SQL column.
        /// </summary>
        public string SQL
        {
            get
            {
                return this._sql;
            }
            set
            {
                this._sql = value;
                this.RaisePropertyChanged("SQL");
            }
        }
        /// <summary>
        /// Id值临时计数器
        /// </summary>
        private int? TempId { get; set; }
        /// <summary>
        /// 计数器,用来为显示索引赋值
        /// </summary>
        private int Counter { get; set; } = 1;
        /// <summary>
        /// 加载子节点树
        /// </summary>
        /// <param name="parentId">父级编号</param>
        /// <param name="parent">父级节点实体</param>
        /// <returns>ObservableCollection<Node></returns>
        private ObservableCollection<Node> LoadChildren(int? parentId = 0, Node parent = null)
        {
            // Builds the nodes for one level by selecting the cached rows whose PARENT_ID equals
            // parentId, with 0 for the roots, and recursing into each row's id. For example, rows
            // (id 1, parent 0), (2, 1) and (3, 1) produce root 1 with children 2 and 3. The parent
            // links must form a tree, because a row that is its own ancestor would recurse without
            // end.
            DataRow[] children = this.ReportDataTable.Select($"PARENT_ID = {parentId}");
            var list = new ObservableCollection<Node>();
            foreach (DataRow row in children)
            {
                int? id = Converter.Convert<int?>(row["ID"]);
                // Tag1 carries the report SQL, so Selected can restore it without another query.
                // Only nodes created at the top level start expanded.
                Node node = new Node()
                {
                    Id = id,
                    IsExpanded = parent != null ? false : true, //根节点展开,子节点合拢
                    ParentId = parentId,
                    Name = Converter.Convert<string>(row["NAME"]),
                    Parent = parent,
                    Tag1 = Converter.Convert<string>(row["REPORT_SQL"])
                };
                // The node is passed down as the parent, so every child gets a Parent reference.
                // This is what the ancestor walk below and Delete rely on.
                node.Children = this.LoadChildren(id, node);
                // Selects the node whose id Save stored and expands it. Then it follows the Parent
                // links upward and expands every ancestor so the node is visible. For example,
                // after saving report 3 under report 1, node 3 is selected and node 1 is expanded.
                // TempId is only set by Save, so later queries keep reselecting the same id.
                if (id == this.TempId)
                {
                    node.IsExpanded = true;
                    node.IsSelected = true;
                    Node pNode = node.Parent;
                    while (pNode != null)
                    {
                        pNode.IsExpanded = true;
                        pNode = pNode.Parent;
                    }
                }
                list.Add(node);
            }
            return list;
        }
        /// <summary>
        /// 选择角色
        /// </summary>
        public void SelectRole()
        {
            // The role fields change only when the dialog returns true. Cancelling leaves the
            // current roles in place.
            SelectRoleWindow window = new SelectRoleWindow();
            if (window.ShowDialog() == true)
            {
                try
                {
                    // If the DataContext is not a SelectRoleViewModel, the as cast yields null and
                    // the resulting exception is caught and shown below.
                    string roleName = (window.DataContext as SelectRoleViewModel).RoleName;
                    string roleId = (window.DataContext as SelectRoleViewModel).RoleId;
                    
                    // RoleName is assigned before RoleId because an empty name makes the RoleName
                    // setter blank RoleId. The chosen ids are then written afterwards.
                    this.RoleName = roleName;
                    this.RoleId = roleId;
                    
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }
        /// <summary>
        /// 清除报表信息
        /// </summary>
        public void Clear()
        {
            // With no report selected, nothing is sent.
            if (this.SelectedItem == null)
            {
                return;
            }
            // Resends the current report and its variables to /report/update, but with an empty
            // roleId in place of RoleId. On success only the local role fields are cleared. Any
            // unsaved edits to the name, SQL or variables are sent along with it.
            List<object> variables = new List<object>();
            int index = 0;
            try
            {
                foreach (DataRow row in this.Variables.Rows)
                {
                    // displayIndex is renumbered from 0 in the table's row order, not taken from
                    // the DISPLAY_INDEX column. Because MoveUp and MoveDown leave the table
                    // sorted, the row order is the display order. Three rows are sent as 0, 1 and
                    // 2.
                    variables.Add(new
                    {
                        displayIndex = index++,
                        reportId = this.Id,
                        name = Converter.Convert<string>(row["NAME"]),
                        variable = Converter.Convert<string>(row["VARIABLE"]),
                        inputType = Converter.Convert<string>(row["INPUT_TYPE"]),
                        inputDictionary = Converter.Convert<string>(row["INPUT_DICTIONARY"]),
                        inputEnum = Converter.Convert<string>(row["INPUT_ENUM"]),
                        defaultValue = Converter.Convert<string>(row["DEFAULT_VALUE"]),
                        isDisplay = Converter.Convert<int>(row["IS_DISPLAY"]),
                        isEditable = Converter.Convert<int>(row["IS_EDITABLE"]),
                        isRequire = Converter.Convert<int>(row["IS_REQUIRE"]),
                        memo = Converter.Convert<string>(row["MEMO"])
                    });
                }
                // The anonymous property names become the JSON keys that the update endpoint
                // receives.
                var report = new
                {
                    id = this.Id,
                    parentId = this.ParentId,
                    name = this.Name,
                    reportSQL = this.SQL,
                    memo = "",
                    roleId = string.Empty,
                    variables = variables
                };
                string body = JsonConvert.SerializeObject(report);
                Result<int?> result = DataRequest.Post<int?>("/report/update", body);
                // Success is judged only by the literal status "success". Any other status shows
                // the returned message.
                if (result.Status == "success")
                {
                    this.RoleName = string.Empty;
                    this.RoleId = string.Empty;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
            catch (Exception e)
            {
                // Failures while converting rows, serializing or posting are reported as a save
                // failure. The local role fields stay unchanged.
                MessageBox.Show(Language.Get("Lang.SaveFailed") + ":" + e.Message);
            }
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public void Query()
        {
            // Every variable of every report is fetched at once. Selected then filters this cache
            // on the client instead of querying per report.
            string variableSql = @"
                select t.id,
                       t.report_id,
                       t.display_index,
                       t.name,
                       t.variable,
                       t.input_type,
                       t.input_dictionary,
                       t.input_enum,
                       t.default_value,
                       t.is_display,
                       t.is_editable,
                       t.is_require,
                       t.memo
                  from t_report_variable t";
            // Both caches are refreshed before the tree is rebuilt, so nodes and variables come
            // from the same load. Unsaved nodes from Create disappear because the tree is rebuilt
            // only from server rows.
            this.ReportDataTable = DataRequest.Query("select t.id, t.parent_id, t.name, t.report_sql from t_report t");
            this.ReportVariableDataTable = DataRequest.Query(variableSql);
            this.Data = this.LoadChildren();
        }
        /// <summary>
        /// 查询选中情况
        /// </summary>
        /// <param name="tree">报表树形控件</param>
        public void Selected(TreeView tree)
        {
            // SelectedItem becomes null when nothing is selected or when the selected item is not
            // a Node. That empties the editing fields.
            this.SelectedItem = tree.SelectedItem as Node;
            if (this.SelectedItem == null)
            {
                this.Name = "";
                this.ParentName = "";
                this.ParentId = null;
                this.SQL = "";

                // Rows.Clear empties the table in place and keeps its columns, so AddVariable can
                // still add rows afterwards.
                this.Variables.Rows.Clear();
            }
            else
            {
                this.Id = this.SelectedItem.Id;
                this.Name = this.SelectedItem.Name;
                if (this.SelectedItem.Parent != null)
                {
                    this.ParentId = this.SelectedItem.Parent.Id;
                    this.ParentName = this.SelectedItem.Parent.Name;
                }
                else
                {
                    // A root node gets ParentId 0, the root marker that LoadChildren and Create
                    // use, so saving it keeps it at the top level.
                    this.ParentId = 0;
                    this.ParentName = "";
                }
                this.SQL = this.SelectedItem.Tag1 as string;

                // Rebuilding Variables from the cache discards any unsaved variable edits from the
                // previously selected report. The cache itself only changes on Query.
                this.Variables.Rows.Clear();
                // An unsaved node has no Id, so it starts with an empty variable list.
                if (this.Id.HasValue)
                {
                    DataRow[] vars = this.ReportVariableDataTable.Select($"REPORT_ID = {this.Id}");
                    foreach (DataRow var in vars)
                    {
                        DataRow row = this.Variables.NewRow();
                        row["REPORT_ID"] = Converter.Convert<int?>(var["REPORT_ID"]);
                        // DISPLAY_INDEX comes from the ever-increasing Counter, not from the
                        // stored display_index. The values stay unique and ascending in load
                        // order. For example, two variables loaded first get 1 and 2, and three
                        // loaded on the next selection get 3, 4 and 5.
                        row["DISPLAY_INDEX"] = this.Counter++;
                        row["NAME"] = Converter.Convert<string>(var["NAME"]);
                        row["VARIABLE"] = Converter.Convert<string>(var["VARIABLE"]);
                        row["INPUT_TYPE"] = Converter.Convert<string>(var["INPUT_TYPE"]);
                        row["INPUT_DICTIONARY"] = Converter.Convert<string>(var["INPUT_DICTIONARY"]);
                        row["INPUT_ENUM"] = Converter.Convert<string>(var["INPUT_ENUM"]);
                        row["DEFAULT_VALUE"] = Converter.Convert<string>(var["DEFAULT_VALUE"]);
                        // Missing flag values are stored as DBNull instead of null.
                        row["IS_DISPLAY"] = NullToDBNull(Converter.Convert<int?>(var["IS_DISPLAY"]));
                        row["IS_REQUIRE"] = NullToDBNull(Converter.Convert<int?>(var["IS_REQUIRE"]));
                        row["IS_EDITABLE"] = NullToDBNull(Converter.Convert<int?>(var["IS_EDITABLE"]));
                        row["MEMO"] = Converter.Convert<string>(var["MEMO"]);

                        this.Variables.Rows.Add(row);
                    }
                }
                // The role lookup sits in its own try block, so a failed request only shows a
                // message. The report fields and variables set above stay in place.
                try
                {
                    string sql = @"
                            select 
                                    r.name,
                                    r.id 
                                    from 
                                    t_report_role t 
                                    left join t_role r 
                                    on t.role_id=r.id 
                                    where t.report_id = ?";
                    // The report id is bound to the ? placeholder from the parameter array instead
                    // of being written into the SQL text.
                    this.DataPerm = DataRequest.Query(sql, new object[]
                    {
                        this.Id
                    }, true);
                    // Each value is prefixed with a comma, and Substring(1) then drops the leading
                    // comma. For example, roles A (5) and B (7) build ",A,B" and ",5,7", which
                    // become "A,B" and "5,7".
                    if (this.DataPerm.Rows.Count > 0)
                    {
                        string roleName = "";
                        string roleId = "";
                        foreach (DataRow row in this.DataPerm.Rows)
                        {
                            roleName = roleName + "," + Converter.Convert<string>(row["NAME"]);
                            roleId = roleId + "," + Converter.Convert<string>(row["ID"]);
                        }

                        // The name is assigned first for the same reason as in SelectRole: its
                        // setter may blank RoleId.
                        this.RoleName = roleName.Substring(1);
                        this.RoleId = roleId.Substring(1);
                    }
                    else
                    {
                        this.RoleName = string.Empty;
                        this.RoleId = string.Empty;
                    }

                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        public void Save()
        {
            // The payload is built in the current row order, with displayIndex renumbered from 0
            // exactly as in Clear. Unlike Clear, it sends the chosen RoleId.
            List<object> variables = new List<object>(); //变量集合对象
      
            int index = 0;
            foreach (DataRow row in this.Variables.Rows)
            {
                variables.Add(new
                {
                    displayIndex = index++,
                    reportId = this.Id,
                    name = Converter.Convert<string>(row["NAME"]),
                    variable = Converter.Convert<string>(row["VARIABLE"]),
                    inputType = Converter.Convert<string>(row["INPUT_TYPE"]),
                    inputDictionary = Converter.Convert<string>(row["INPUT_DICTIONARY"]),
                    inputEnum = Converter.Convert<string>(row["INPUT_ENUM"]),
                    defaultValue = Converter.Convert<string>(row["DEFAULT_VALUE"]),
                    isDisplay = Converter.Convert<int>(row["IS_DISPLAY"]),
                    isEditable = Converter.Convert<int>(row["IS_EDITABLE"]),
                    isRequire = Converter.Convert<int>(row["IS_REQUIRE"]),
                    memo = Converter.Convert<string>(row["MEMO"])
                });
            }
            var report = new
            {
                id = this.Id,
                parentId = this.ParentId,
                name = this.Name,
                reportSQL = this.SQL,
                memo = "",
                roleId = this.RoleId,
                variables = variables  //变量集合
            };
            // A report name is required. It is checked after the payload is built, and nothing is
            // posted when the name is empty.
            if (string.IsNullOrEmpty(report.name))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                return;
            }
            string body = JsonConvert.SerializeObject(report);
            // A null id means the node came from Create and was never saved, so it must be added
            // rather than updated.
            if (report.id == null)
            {
                var result = DataRequest.Post<int?>("/report/add", body);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));

                    // The server's new id is kept so that the Query below can find the rebuilt
                    // node in LoadChildren and select it. The local placeholder node is replaced
                    // by the server row.
                    this.TempId = result.Data; //把服务器传回来的新增Id保存到变量
                    this.Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
            else
            {
                var result = DataRequest.Post<int?>("/report/update", body);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));

                    // For an update the report keeps its id, so that same id drives reselection
                    // after the reload.
                    this.TempId = report.id; //把报表Id保存到变量
                    this.Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }
        /// <summary>
        /// 创建新报表项
        /// </summary>
        public void Create()
        {
            // With nothing selected, a new root is appended with ParentId 0 and a null Id. It
            // exists only in the tree until it is selected and saved.
            if (this.SelectedItem == null)
            {
                this.Data.Add(new Node()
                {
                    Id = null,
                    ParentId = 0,
                    Name = Language.Get("Lang.NewItem"),
                    Children = new ObservableCollection<Node>(),
                    Parent = null,
                    Tag1 = "",

                });
            }
            else
            {
                // Children are refused under an unsaved node, because its null Id would become the
                // child's ParentId. The parent has to be saved first.
                if (this.SelectedItem.Id == null)
                {
                    return;
                }
                // The parent is expanded so the new child is visible. The new node is not
                // selected, so Save still acts on the current selection.
                this.SelectedItem.IsExpanded = true;
                Node node = new Node()
                {
                    Id = null,
                    ParentId = this.SelectedItem.Id,
                    Name = Language.Get("Lang.NewItem"),
                    Children = new ObservableCollection<Node>(),
                    Parent = this.SelectedItem,
                    Tag1 = "",

                };
                // A node whose Children collection is null gets no child added.
                if (this.SelectedItem.Children != null)
                {
                    this.SelectedItem.Children.Add(node);
                }
            }
        }
        /// <summary>
        /// 删除报表项
        /// </summary>
        public void Delete()
        {
            // An unsaved node is only removed from the tree. A saved one is deleted on the server
            // first and removed from the tree after a success status.
            if (this.SelectedItem != null)
            {

                if (this.SelectedItem.Id == null)
                {
                    if (this.SelectedItem.Parent != null)
                    {
                        this.SelectedItem.Parent.Children.Remove(this.SelectedItem);
                    }
                    else
                    {
                        this.Data.Remove(this.SelectedItem);
                    }
                }
                else
                {
                    // The child check sees only children present in the local tree. It also blocks
                    // deletion while an unsaved child node exists.
                    if (this.SelectedItem.Children != null && this.SelectedItem.Children.Count > 0)
                    {
                        MessageBox.Show(Language.Get("Lang.PleaseDeleteChildrenFirst"));
                        return;
                    }
                    // Only the id is sent. It is the Id that Selected copied from the selected
                    // node.
                    var report = new
                    {
                        id = this.Id,
                    };
                    string body = JsonConvert.SerializeObject(report);
                    var result = DataRequest.Post<int?>("/report/delete", body);
                    // The node is removed from its parent's Children, or from Data for a root. The
                    // editing fields keep the deleted report's values.
                    if (result.Status == "success")
                    {
                        if (this.SelectedItem.Parent != null)
                        {
                            this.SelectedItem.Parent.Children.Remove(this.SelectedItem);
                        }
                        else
                        {
                            this.Data.Remove(this.SelectedItem);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + result.Message);
                    }
                }
            }
        }
        public void Modify()
        {

        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Reloads both caches and rebuilds the tree. Any unsaved nodes are discarded.
            this.Query();
        }
        /// <summary>
        /// 添加变量
        /// </summary>
        public void AddVariable()
        {
            // The Loaded handler presets the dialog's flags before it is shown. A confirmed dialog
            // appends a row only to the local table, and Save persists it later.
            ReportVariableWindow window = new ReportVariableWindow();
            window.Loaded += ReportVariableAddWindow_Loaded;
            if (window.ShowDialog() == true)
            {
                ReportVariableViewModel viewModel = window.DataContext as ReportVariableViewModel;
                DataRow row = this.Variables.NewRow();
                // REPORT_ID is DBNull for an unsaved report. Save fills reportId from Id anyway.
                row["REPORT_ID"] = NullToDBNull(this.Id);
                // Counter is larger than every DISPLAY_INDEX handed out so far, so the new
                // variable sorts after the existing ones.
                row["DISPLAY_INDEX"] = this.Counter++;
                row["NAME"] = NullToDBNull(viewModel.Name);
                row["VARIABLE"] = NullToDBNull(viewModel.Variable);
                row["INPUT_TYPE"] = NullToDBNull(viewModel.InputType);
                row["INPUT_DICTIONARY"] = NullToDBNull(viewModel.InputDictionary);
                row["INPUT_ENUM"] = NullToDBNull(viewModel.InputEnum);
                row["DEFAULT_VALUE"] = NullToDBNull(viewModel.DefaultValue);
                row["IS_DISPLAY"] = NullToDBNull(viewModel.IsDisplay);
                row["IS_EDITABLE"] = NullToDBNull(viewModel.IsEditable);
                row["IS_REQUIRE"] = NullToDBNull(viewModel.IsRequire);
                row["MEMO"] = NullToDBNull(viewModel.Memo);

                this.Variables.Rows.Add(row);
            }
        }
        /// <summary>
        /// 修改变量
        /// </summary>
        public void ModifyVariable()
        {
            // Writes go through the DataRowView into the row in Variables, in place. DISPLAY_INDEX
            // and REPORT_ID keep their values, so the position doesn't change.
            if (this.SelectedReportVariable == null)
            {
                return;
            }
            ReportVariableWindow window = new ReportVariableWindow();
            // The Loaded handler copies the selected row into the dialog before it appears, so the
            // user edits existing values.
            window.Loaded += ReportVariableModifyWindow_Loaded;
            if (window.ShowDialog() == true)
            {
                ReportVariableViewModel viewModel = window.DataContext as ReportVariableViewModel;
                this.SelectedReportVariable["NAME"] = NullToDBNull(viewModel.Name);
                this.SelectedReportVariable["VARIABLE"] = NullToDBNull(viewModel.Variable);
                this.SelectedReportVariable["INPUT_TYPE"] = NullToDBNull(viewModel.InputType);
                this.SelectedReportVariable["INPUT_DICTIONARY"] = NullToDBNull(viewModel.InputDictionary);
                this.SelectedReportVariable["INPUT_ENUM"] = NullToDBNull(viewModel.InputEnum);
                this.SelectedReportVariable["DEFAULT_VALUE"] = NullToDBNull(viewModel.DefaultValue);
                this.SelectedReportVariable["IS_DISPLAY"] = NullToDBNull(viewModel.IsDisplay);
                this.SelectedReportVariable["IS_EDITABLE"] = NullToDBNull(viewModel.IsEditable);
                this.SelectedReportVariable["IS_REQUIRE"] = NullToDBNull(viewModel.IsRequire);
                this.SelectedReportVariable["MEMO"] = NullToDBNull(viewModel.Memo);
            }
        }
        /// <summary>
        /// A new variable starts with the display, editable and required flags all switched on.
        /// </summary>
        private void ReportVariableAddWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ReportVariableWindow window = sender as ReportVariableWindow;
            ReportVariableViewModel viewModel = window.DataContext as ReportVariableViewModel;

            viewModel.IsDisplay = true;
            viewModel.IsEditable = true;
            viewModel.IsRequire = true;
        }
        /// <summary>
        /// The flags are held as numbers in the table and turned into booleans here for the dialog.
        /// AddVariable and ModifyVariable store the dialog values back through NullToDBNull.
        /// </summary>
        private void ReportVariableModifyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ReportVariableWindow window = sender as ReportVariableWindow;
            ReportVariableViewModel viewModel = window.DataContext as ReportVariableViewModel;

            viewModel.Name = Converter.Convert<string>(this.SelectedReportVariable["NAME"]);
            viewModel.Variable = Converter.Convert<string>(this.SelectedReportVariable["VARIABLE"]);
            viewModel.InputType = Converter.Convert<string>(this.SelectedReportVariable["INPUT_TYPE"]);
            viewModel.InputDictionary = Converter.Convert<string>(this.SelectedReportVariable["INPUT_DICTIONARY"]);
            viewModel.InputEnum = Converter.Convert<string>(this.SelectedReportVariable["INPUT_ENUM"]);
            viewModel.DefaultValue = Converter.Convert<string>(this.SelectedReportVariable["DEFAULT_VALUE"]);
            viewModel.IsDisplay = Converter.Convert<bool>(this.SelectedReportVariable["IS_DISPLAY"]);
            viewModel.IsEditable = Converter.Convert<bool>(this.SelectedReportVariable["IS_EDITABLE"]);
            viewModel.IsRequire = Converter.Convert<bool>(this.SelectedReportVariable["IS_REQUIRE"]);
            viewModel.Memo = Converter.Convert<string>(this.SelectedReportVariable["MEMO"]);  
        }
        /// <summary>
        /// 删除变量
        /// </summary>
        public void DeleteVariable()
        {
            // The row is removed only locally. The gap it leaves in DISPLAY_INDEX doesn't matter,
            // because Save renumbers from 0.
            if (this.SelectedReportVariable != null)
            {
                this.Variables.Rows.Remove(this.SelectedReportVariable.Row);
            }
        }
        /// <summary>
        /// 上移
        /// </summary>
        public void MoveUp()
        {
            if (this.SelectedReportVariable == null)
            {
                return;
            }
            // Moving means swapping DISPLAY_INDEX with the row above and rebuilding the table
            // sorted by that column. For example, values 1, 2, 3 with the second row selected
            // become 2, 1, 3, and the sorted copy puts that row first. The first row, or a row not
            // found in the table (index -1), is left unmoved.
            int index = this.Variables.Rows.IndexOf(this.SelectedReportVariable.Row);
            if (index > 0)
            {
                // The as int? cast gives null when the cell holds DBNull.
                int? pre = this.Variables.Rows[index - 1]["DISPLAY_INDEX"] as int?;
                int? next = this.Variables.Rows[index]["DISPLAY_INDEX"] as int?;
                this.Variables.Rows[index]["DISPLAY_INDEX"] = pre;
                this.Variables.Rows[index - 1]["DISPLAY_INDEX"] = next;
            }
            // Sorting the default view and copying it with ToTable produces a new table whose
            // physical row order matches DISPLAY_INDEX. IndexOf on the next move depends on that
            // order.
            this.Variables.DefaultView.Sort = "DISPLAY_INDEX ASC";
            this.Variables = this.Variables.DefaultView.ToTable();
        }
        /// <summary>
        /// 下移
        /// </summary>
        public void MoveDown()
        {
            // Mirrors MoveUp but swaps DISPLAY_INDEX with the row below. For example, values 1, 2,
            // 3 with the first row selected become 2, 1, 3.
            if (this.SelectedReportVariable == null)
            {
                return;
            }
            int index = this.Variables.Rows.IndexOf(this.SelectedReportVariable.Row);
            // The last row, or a row not found in the table, is left unmoved, but the table is
            // still re-sorted and replaced below.
            if (index >= 0 && index < this.Variables.Rows.Count - 1)
            {
                int? next = this.Variables.Rows[index]["DISPLAY_INDEX"] as int?;
                int? pre = this.Variables.Rows[index + 1]["DISPLAY_INDEX"] as int?;
                this.Variables.Rows[index]["DISPLAY_INDEX"] = pre;
                this.Variables.Rows[index + 1]["DISPLAY_INDEX"] = next;
            }
            this.Variables.DefaultView.Sort = "DISPLAY_INDEX ASC";
            this.Variables = this.Variables.DefaultView.ToTable();
        }
        /// <summary>
        /// 导出
        /// </summary>
        public void Export()
        {
            MessageBox.Show("程序员正在玩命开发中");
        }
        /// <summary>
        /// 空值转DBNull
        /// </summary>
        /// <param name="value">  </param>
        /// <returns></returns>
        private object NullToDBNull(object value)
        {
            // Null becomes DBNull.Value before being written into a DataRow cell. Every other
            // value, including empty strings and false, passes through unchanged.
            if (value == null)
            {
                return System.DBNull.Value;
            }
            return value;
        }
    }
}
