/*
 * Keeps an in-memory DataTable of cost-sharing rows for one batch number and posts each row to
 * /fm/cost/share. Query replaces the rows with the merged costs of the batch in CostNo. Add and
 * Modify copy values from a CostAllocationWindow dialog into a new row or into the selected Row.
 * Delete removes every row whose IsSelected is true, and Save posts rows one at a time, writing
 * each outcome into the row. Row is the grid's current row; Modify, Delete and Save do nothing
 * while it is null.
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
using TMS.Client.Utils;
using TMS.Client.Views.FM;

namespace TMS.Client.ViewModels.FM {
    class CostSharingViewModel : NotificationObject {
        #region Commond

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand ModifyCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }


        #endregion Commond

        #region 数据绑定

        private bool _isLoading = false;

        private DataTable _dataTable;
        public DataTable DataTable {
            get { return _dataTable; }
            set {
                _dataTable = value;
                this.RaisePropertyChanged("DataTable");
            }
        }
        public bool IsLoading {
            get { return _isLoading; }
            set {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }


        private DataRowView _row;

        public DataRowView Row {
            get { return _row; }
            set {
                _row = value;
                this.RaisePropertyChanged("Row");
            }
        }
        private int _id;
        public int Id {
            get { return _id; }
            set {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        private int _type;
        public int Type {
            get { return _type; }
            set {
                _type = value;
                this.RaisePropertyChanged("Type");
            }
        }

        private int _lable;

        public int Lable {
            get { return _lable; }
            set {
                _lable = value;
                this.RaisePropertyChanged("Lable");
            }
        }


        private string _costName;

        public string CostName {
            get { return _costName; }
            set {
                _costName = value;
                this.RaisePropertyChanged("CostName");
            }
        }

        /// <summary>
        /// 编号
        /// </summary>
        private string _costNo;

        public string CostNo {
            get { return _costNo; }
            set {
                _costNo = value;
                this.RaisePropertyChanged("CostNo");
            }
        }


        private string _memo;

        private string Memo {
            get { return _memo; }
            set {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }

        private decimal _money;

        public decimal Money {
            get { return _money; }
            set {
                _money = value;
                this.RaisePropertyChanged("Money");
            }
        }

        #endregion 数据绑定

        /// <summary>
        /// The columns are created once here and the table instance is never replaced, so every
        /// later read and write uses these column names.
        /// </summary>
        public CostSharingViewModel() {
            DataTable = new DataTable();
            // Rows loaded by Query leave IsSelected as DBNull. Its ToString is "", not "True", so
            // those rows survive Delete until they are checked.
            DataTable.Columns.Add("IsSelected", typeof(bool));
            DataTable.Columns.Add("ID", typeof(decimal));
            DataTable.Columns.Add("AMOUNT", typeof(decimal));
            DataTable.Columns.Add("COST_TYPE", typeof(string));
            DataTable.Columns.Add("WAYBILLNUM", typeof(string));
            DataTable.Columns.Add("TYPE", typeof(string));
            DataTable.Columns.Add("NUM", typeof(string));
            // Holds Save's per-row outcome text. Save writes to "RunResult", which still finds
            // this column because DataTable column lookup falls back to a case-insensitive match.
            DataTable.Columns.Add("RUNRESULT", typeof(string));
            QueryCommand = new DelegateCommand(Query);
            AddCommand = new DelegateCommand(Add);
            SaveCommand = new DelegateCommand<Window>(Save);
            DeleteCommand = new DelegateCommand(Delete);
            ModifyCommand = new DelegateCommand(Modify);
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query() {

            try {
                // An empty or null batch number leaves the table exactly as it was.
                if (CostNo == null || CostNo == "") {
                    return;
                }
                // Joins merged costs to site forwarding on the batch number. Single quotes are
                // doubled, so a number such as AB'1 becomes the literal 'AB''1'.
                string query = $@"
                                              select t.id, t.amount,t.name, t.type, t.num
                                              from t_merged_cost t
                                              inner join t_site_forwarding c
                                                on t.num = c.batch_num
                                                where c.batch_num = '{CostNo.Replace("'", "''")}'";
                var dt = Utils.DataRequest.Query(query);
                // Rows are cleared only after the query returns, so a query that throws (caught
                // below) leaves the previous rows in place.
                DataTable.Rows.Clear();
                foreach (DataRow dr in dt.Rows) {
                    DataRow newRow = DataTable.NewRow();
                    newRow["AMOUNT"] = Converter.Convert<decimal>(dr["AMOUNT"]);
                    // The database TYPE becomes COST_TYPE, while the table's TYPE gets the fixed
                    // apportion type "order". WAYBILLNUM stays DBNull, which Save sends as an
                    // empty string.
                    newRow["COST_TYPE"] = dr["TYPE"].ToString();
                    newRow["TYPE"] = "order";
                    newRow["NUM"] = dr["NUM"].ToString();

                    DataTable.Rows.Add(newRow);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void Add() {
            // A row is appended only when the dialog returns true. The new row is marked selected,
            // so a later Delete removes it.
            CostAllocationWindow win = new CostAllocationWindow();
            if (win.ShowDialog() == true) {
                DataRow newRow = DataTable.NewRow();
                newRow["IsSelected"] = true;
                newRow["AMOUNT"] = win.Amount;
                newRow["COST_TYPE"] = win.CostType;
                newRow["WAYBILLNUM"] = win.WaybillNum;
                newRow["TYPE"] = win.ApportionType;
                newRow["NUM"] = win.CostNo;
                DataTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void Modify() {
            if (Row == null) {
                return;
            }
            // Pre-fills the dialog through its CostAllocationViewModel DataContext, then reads the
            // edited values back from the window. DBNull cells become empty strings through
            // ToString.
            CostAllocationWindow win = new CostAllocationWindow();
            (win.DataContext as CostAllocationViewModel).Amount = Converter.Convert<decimal>(Row["AMOUNT"].ToString());
            (win.DataContext as CostAllocationViewModel).CostType = Row["COST_TYPE"].ToString();
            (win.DataContext as CostAllocationViewModel).ApportionType = Row["TYPE"].ToString();
            (win.DataContext as CostAllocationViewModel).CostNo = Row["NUM"].ToString();
            (win.DataContext as CostAllocationViewModel).WaybillNum = Row["WAYBILLNUM"].ToString();
            if (win.ShowDialog() == true) {
                // Edits apply only on a true dialog result. The row is then marked selected like
                // an added row.
                Row["IsSelected"] = true;
                Row["AMOUNT"] = win.Amount;
                Row["COST_TYPE"] = win.CostType;
                Row["WAYBILLNUM"] = win.WaybillNum;
                Row["TYPE"] = win.ApportionType;
                Row["NUM"] = win.CostNo;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete() {
            // Removes all checked rows, not just Row. They are collected first because removing
            // rows while enumerating DataTable.Rows would throw InvalidOperationException.
            if (Row == null) {
                return;
            }
            List<DataRow> list = new List<System.Data.DataRow>();
            foreach (DataRow dr in DataTable.Rows) {
                if (dr["IsSelected"].ToString().Equals("True")) {
                    list.Add(dr);
                }
            }
            foreach (DataRow row in list) {
                DataTable.Rows.Remove(row);
            }
        }


        /// <summary>
        /// 保存
        /// </summary>
        public void Save(Window win) {
            // This first pass checks every amount before anything is sent. A single row with
            // amount 0 or -5 stops the whole save, and no row is posted.
            if (Row == null) {
                return;
            }
            foreach (DataRow dr in DataTable.Rows) {
                if (Converter.Convert<decimal>(dr["AMOUNT"].ToString()) <= 0) {
                    MessageBox.Show(Language.Get("Lang.TheAmountCannotBeLessThan0"));
                    return;
                }
            }
            // Each row is posted separately. A failed post marks only that row as ExcuteFailed,
            // and an exception shows its message before moving on to the next row, so earlier
            // successful rows stay submitted.
            foreach (DataRow dr in DataTable.Rows) {
                var para = new { costType = dr["COST_TYPE"].ToString(), type = dr["TYPE"].ToString(), amount = Converter.Convert<decimal>(dr["AMOUNT"].ToString()), waybillNum = dr["WAYBILLNUM"].ToString(), num = dr["NUM"].ToString() };
                if (para.amount <= 0) {
                    MessageBox.Show(Language.Get("Lang.TheAmountCannotBeLessThan0"));
                    return;
                }
                try {
                    string content = JsonConvert.SerializeObject(para);
                    Result<int?> result = DataRequest.Post<int?>("/fm/cost/share", content, 5 * 60 * 1000);
                    if (result.Status == "success") {
                        // The outcome goes into the row itself, so the grid shows a per-row result
                        // and the row remains in the table after saving.
                        dr["RunResult"] = Language.Get("Lang.RunSuccess");
                    } else {
                        dr["RunResult"] = Language.Get("Lang.ExcuteFailed");
                    }
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }

    }


}
