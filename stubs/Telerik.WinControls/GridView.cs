// Stand-in for RadGridView of Telerik UI for WinForms (not served by any registry): a plain DataGridView with
// Telerik's column collection, column visibility and MasterTemplate settings.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode
    {
        None,
        Fill
    }

    /// <summary>The table layout of a grid (the only one the stand-in draws).</summary>
    public class TableViewDefinition
    {
    }

    /// <summary>A grid column: Name is the key of its cells, FieldName the bound property.</summary>
    public class GridViewDataColumn
    {
        internal GridViewDataColumn(DataGridViewColumn column)
        {
            Column = column;
        }

        internal DataGridViewColumn Column { get; private set; }

        public string Name
        {
            get { return Column.Name; }
            set { Column.Name = value; }
        }

        public string HeaderText
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public string FieldName
        {
            get { return Column.DataPropertyName; }
            set { Column.DataPropertyName = value; }
        }

        public bool IsVisible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn() : base(new DataGridViewTextBoxColumn())
        {
        }
    }

    /// <summary>The columns of a grid.</summary>
    public class GridViewColumnCollection
    {
        private readonly DataGridView grid;

        internal GridViewColumnCollection(DataGridView grid)
        {
            this.grid = grid;
        }

        public void Add(GridViewDataColumn column)
        {
            grid.Columns.Add(column.Column);
        }

        /// <summary>A text column named and bound by name.</summary>
        public void Add(string name, string headerText)
        {
            Add(new GridViewTextBoxColumn { Name = name, HeaderText = headerText, FieldName = name });
        }

        public void Clear()
        {
            grid.Columns.Clear();
        }

        public GridViewDataColumn this[string name]
        {
            get
            {
                DataGridViewColumn column = grid.Columns[name];
                return column == null ? null : new GridViewDataColumn(column);
            }
        }
    }

    /// <summary>The settings of a grid's rows and columns.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private readonly DataGridView grid;

        internal GridViewTemplate(DataGridView grid)
        {
            this.grid = grid;
        }

        public bool AllowAddNewRow
        {
            get { return grid.AllowUserToAddRows; }
            set { grid.AllowUserToAddRows = value; }
        }

        public bool AllowEditRow
        {
            get { return !grid.ReadOnly; }
            set { grid.ReadOnly = !value; }
        }

        public bool AutoGenerateColumns
        {
            get { return grid.AutoGenerateColumns; }
            set { grid.AutoGenerateColumns = value; }
        }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? GridViewAutoSizeColumnsMode.Fill : GridViewAutoSizeColumnsMode.None; }
            set { grid.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        /// <summary>The stand-in has no cell context menu and no grouping: these two are kept only.</summary>
        public bool AllowCellContextMenu { get; set; }

        public bool AllowDragToGroup { get; set; }

        public TableViewDefinition ViewDefinition { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A grid of rows and columns; a click selects the whole row.</summary>
    public class RadGridView : DataGridView
    {
        private readonly GridViewColumnCollection columns;
        private readonly GridViewTemplate masterTemplate;

        public RadGridView()
        {
            columns = new GridViewColumnCollection(this);
            masterTemplate = new GridViewTemplate(this);
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
        }

        public new GridViewColumnCollection Columns
        {
            get { return columns; }
        }

        public GridViewTemplate MasterTemplate
        {
            get { return masterTemplate; }
        }
    }
}
