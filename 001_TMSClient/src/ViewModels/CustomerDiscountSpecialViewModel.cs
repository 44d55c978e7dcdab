/*
 * Edits the special-discount rules of one client discount row, which are held as a JSON array
 * string in Special. The caller sets Id and Special before showing the window. Query builds an
 * empty table with fixed columns, and DataGridInit fills it from Special, turning stored fractions
 * into percentages. AddLine and DeleteLine edit that table. Save checks it, converts percentages
 * back to fractions, writes the JSON into Special and confirms the dialog. Nothing is sent to a
 * server here; the caller reads Special back after a confirmed dialog.
 */
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using TMS.Client.Utils;
using TMS.Client.Models;
using TMS.Client.Data;
using TMS.Client.Views;
using TMS.Client.Views.CM;
using TMS.Client.Views.WIN;
namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 客户优惠设置
    /// </summary>
    public class CustomerDiscountSpecialViewModel : NotificationObject
    {
        private DataRowView _row;

        private DataTable _dataList;


        private DataTable _dataTable;

        private int? _id;

        /// <summary>
        /// Destination list for the destination column, loaded once in the constructor.
        /// </summary>
        private List<Destination> _dataDes;
        private string _special;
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

        public DataRowView Row
        {
            get { return _row; }
            // Also notifies IsReadOnly, because that value is computed from Row.
            set { _row = value; RaisePropertyChanged("Row"); RaisePropertyChanged("IsReadOnly"); }
        }

        public DataTable DataList
        {
            get { return _dataList; }
            set { _dataList = value; RaisePropertyChanged("DataList"); }
        }

        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }

        /// <summary>
        /// 当前主表选中行
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }
        public List<Destination> DataDes
        {
            get
            {
                return _dataDes;
            }

            set
            {
                _dataDes = value;
                RaisePropertyChanged("DataDes");
            }
        }
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly
        {
            // True whenever a row is selected and false when none is.
            get { return Row == null ? false : true; }
        }

        public string Special
        {
            get
            {
                return _special;
            }

            set
            {
                _special = value;
                RaisePropertyChanged("Special");
            }
        }
        #endregion 属性


        /// <summary>
        /// 构造方法
        /// </summary>
        public CustomerDiscountSpecialViewModel()
        {
            DataDes = new DynamicDataProvider().Destination;
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
        }


        /// <summary>
        /// Rebuilds the table from scratch on each call, so unsaved edits are replaced by the rows
        /// in Special.
        /// </summary>
        public new void Query()
        {
            DataTable = new DataTable();
            DataTable.Columns.Add("DES",typeof(string));
            // Only DES is given a type explicitly; the other columns use the DataColumn default
            // type, string.
            DataTable.Columns.Add("WEIGHTBEGIN");
            DataTable.Columns.Add("WEIGHTEND");
            DataTable.Columns.Add("FILEDISCOUNT");
            DataTable.Columns.Add("PAKAGEDISCOUNT");
            DataTable.Columns.Add("WATERBAGDISCOUNT");
            DataTable.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);
            // Must run after the columns exist, because it writes into them by name.
            DataGridInit();
        }

        private void DataGridInit()
        {
            string speData = Special;
            // A null or empty Special leaves the table with its columns and no rows.
            if (string.IsNullOrEmpty(speData))
            {
                return;
            }
            // Expects a JSON array whose keys match the names Save writes, so a saved list reloads
            // as it was.
            JArray jarr = (JArray)JsonConvert.DeserializeObject(speData); 
            DataRow dr=null;
            if (jarr!=null)
            {
                foreach (JToken jo in jarr)
                {
                    dr = DataTable.NewRow();
                    dr["DES"] = Converter.Convert<string>(jo["des"]);
                    // A missing or null key gives null instead of throwing.
                    dr["WEIGHTBEGIN"] = (double?)jo["weightBegin"];
                    dr["WEIGHTEND"] = (double?)jo["weightEnd"];
                    double? fileDiscount = (double?)jo["fileDiscount"];
                    double? pakageDiscount = (double?)jo["pakageDiscount"];
                    double? waterbagDiscount = (double?)jo["waterbagDiscount"];
                    // Fractions are shown as percentages, so 0.15 becomes 15; a null discount
                    // stays null.
                    dr["FILEDISCOUNT"] = (fileDiscount * 100);
                    dr["PAKAGEDISCOUNT"] = (pakageDiscount * 100);
                    dr["WATERBAGDISCOUNT"] = (waterbagDiscount * 100);

                    DataTable.Rows.Add(dr);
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
            // Requires Query to have created DataTable first.
            DataRow nr = DataTable.NewRow();
            DataTable.Rows.Add(nr);
        }
        /// <summary>
        /// 删除行
        /// </summary>
        public void DeleteLine()
        {
            // Checked rows are collected before removal, because Rows cannot be changed while it
            // is being enumerated.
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
            // Only a missing table is refused; an empty table is saved as having no rules.
            if (DataTable == null)
            {
                MessageBox.Show(Language.Get("Lang.NoData"));
                return;
            }
            else
            {
                List<object> lineList = new List<object>();

                DataRowCollection drs = DataTable.Rows;
                // Stops at the first invalid row with a message, leaving Special and the dialog
                // unchanged.
                foreach (DataRow dr in drs)
                {
                    string destinationName= Converter.Convert<string>(dr["DES"]);
                    double? weightBegin = Converter.Convert<double?>(dr["WEIGHTBEGIN"]);
                    double? weightEnd = Converter.Convert<double?>(dr["WEIGHTEND"]);
                    double? fileDiscount = Converter.Convert<double?>(dr["FILEDISCOUNT"]);
                    double? PakageDiscount = Converter.Convert<double?>(dr["PAKAGEDISCOUNT"]);
                    double? WaterbagDiscount = Converter.Convert<double?>(dr["WATERBAGDISCOUNT"]);
                    if (string.IsNullOrEmpty(destinationName))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Des"));
                        return;
                    }
                    // One weight bound is enough; either the begin or the end may be left empty.
                    if (!weightBegin.HasValue && !weightEnd.HasValue)
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Weight"));
                        return;
                    }
                    // At least one of the three discounts is required; no 0..100 range is checked
                    // here.
                    if (!fileDiscount.HasValue && !PakageDiscount.HasValue && !WaterbagDiscount.HasValue)
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Discount"));
                        return;
                    }
                    // Turns percentages back into fractions, so 15 becomes 0.15.
                    fileDiscount = fileDiscount == null ? null : fileDiscount / 100;
                    PakageDiscount = PakageDiscount == null ? null : PakageDiscount / 100;
                    WaterbagDiscount = WaterbagDiscount == null ? null : WaterbagDiscount / 100;
                    // These property names are the keys DataGridInit reads, with the capitalized
                    // locals renamed to match.
                    var temp = new { des = destinationName, weightBegin, weightEnd, fileDiscount,
                        pakageDiscount = PakageDiscount,
                        waterbagDiscount = WaterbagDiscount };
                    lineList.Add(temp);
                }

                string postData= JsonConvert.SerializeObject(lineList);
                // An empty list is stored as an empty string, which the detail screen shows as ✘.
                Special = postData=="[]"?"":postData;
                // Confirms the dialog; the caller copies Special into its row only on this true
                // result.
                win.DialogResult = true;
            }
        }
    }
}
