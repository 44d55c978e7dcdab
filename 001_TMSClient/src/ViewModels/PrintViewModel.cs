/*
 * Collects print settings in a dialog: paper size, order source and a label name chosen from a
 * list. Query loads label names for the current Type into a table and a view over it. OK turns the
 * boolean paper and source flags into code strings in PaperSize and OrderSource and closes the
 * window with DialogResult true, which tells the caller to read them; Cancel closes without
 * setting a result. By default thermal paper and the ORDER_PER source are selected and every hint
 * text starts as "Collapsed".
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using System.Data;
using Microsoft.Practices.Prism.Commands;
using TMS.Client.Utils;
using System.Windows;

namespace TMS.Client.ViewModels
{
    public class PrintViewModel : NotificationObject
    {

        //提示
        private string _paperSizeVisi = "Collapsed";
        /// <summary>
        /// Hint visibilities are kept as Visibility names in text so a binding can show or hide
        /// each hint.
        /// </summary>
        private string _orderVisi = "Collapsed";
        private string _printTempleteVisi = "Collapsed";
        private string _printNumVisi = "Collapsed";

        //纸张设置
        private bool _thermalPaper =true;
        /// <summary>
        /// Thermal paper starts selected and A4 does not, so OK gives THERMAL_PAPER unless A4 is
        /// set.
        /// </summary>
        private bool _a4 = false;

        //来源选择
        private bool _orderPre = true;
        /// <summary>
        /// Of the four source flags only _orderPre starts true, giving ORDER_PER as the default
        /// source.
        /// </summary>
        private bool _officialOrder = false;
        private bool _orderPreFirst = false;
        private bool _officialOrderFirst = false;

        private string _lableName;
        public string PaperSizeVisi
        {
            get { return _paperSizeVisi; }
            set { _paperSizeVisi = value; RaisePropertyChanged("PaperSizeVisi"); }
        }
        public string OrderVisi
        {
            get { return _orderVisi; }
            set { _orderVisi = value; RaisePropertyChanged("OrderVisi"); }
        }
        public string PrintTempleteVisi
        {
            get { return _printTempleteVisi; }
            set { _printTempleteVisi = value; RaisePropertyChanged("PrintTempleteVisi"); }
        }
        public string PrintNumVisi
        {
            get { return _printNumVisi; }
            set { _printNumVisi = value; RaisePropertyChanged("PrintNumVisi"); }
        }
        public string LableName
        {
            get { return _lableName; }
            set { _lableName = value; RaisePropertyChanged("LableName"); }
        }
        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; RaisePropertyChanged("Type"); }
        }

     
        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("MyProperty"); }
        }
        private DataView _data;
        public DataView Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }


        public bool ThermalPaper
        {
            get { return _thermalPaper; }
            set { _thermalPaper = value; RaisePropertyChanged("ThermalPaper"); }
        }
        private int? _printNum;
        /// <summary>
        /// Kept for binding only; OK does not read it.
        /// </summary>
        public int? PrintNum
        {
            get { return _printNum; }
            set { _printNum = value; RaisePropertyChanged("PrintNum"); }
        }
        public bool A4
        {
            get { return _a4; }
            set { _a4 = value; RaisePropertyChanged("A4"); }
        }


        public bool OrderPre
        {
            get { return _orderPre; }
            set { _orderPre = value; RaisePropertyChanged("OrderPre"); }
        }
        public bool OfficialOrder
        {
            get { return _officialOrder; }
            set { _officialOrder = value; RaisePropertyChanged("OfficialOrder"); }
        }
        public bool OrderPreFirst
        {
            get { return _orderPreFirst; }
            set { _orderPreFirst = value; RaisePropertyChanged("OrderPreFirst"); }
        }

        public bool OfficialOrderFirst
        {
            get { return _officialOrderFirst; }
            set { _officialOrderFirst = value; RaisePropertyChanged("OfficialOrderFirst"); }
        }

        public PrintViewModel()
        {
            this.QueryCommand = new DelegateCommand(Query);
            this.OKCommand = new DelegateCommand<Window>(OK);
            this.CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        /// <summary>
        /// 查询标签名称
        /// </summary>
        public void Query()
        {
            // Without a Type nothing is queried and the previous label list stays.
            if (!string.IsNullOrEmpty(this.Type))
            {
                try
                {
                    // Single quotes in Type are doubled so the value cannot end the SQL string
                    // literal early, e.g. A'B becomes A''B.
                    string querySql = string.Format("select name from t_label where type='{0}'", this.Type.Replace("'", "''"));
                    this.DataTable = DataRequest.Query(querySql, DataColumnUtils.IsSelectedDefaultFalse);
                    // The view wraps the same table, so both properties expose the same rows.
                    this.Data = this.DataTable.AsDataView();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
            }
        }

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> OKCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        public string PaperSize
        {
            get { return _paperSize; }
            set { _paperSize = value; RaisePropertyChanged("PaperSize"); }
        }
        public string OrderSource
        {
            get { return _orderSource; }
            set { _orderSource = value; RaisePropertyChanged("OrderSource"); }
        }

        private string _paperSize;
        private string _orderSource;

        public void OK(Window win)
        {
            
            try
            {

                // Each check overwrites the one before, so when several flags are true the last
                // one wins, e.g. OrderPre and OfficialOrderFirst both true give ORDER_FIRST. When
                // no flag in a group is true its property keeps its previous value, which starts
                // as null.
                if (this.ThermalPaper)
                {
                    this.PaperSize = "THERMAL_PAPER";
                }
                if (this.A4)
                {
                    this.PaperSize = "A4_PAPER";
                }
                if (this.OrderPre)
                {
                    this.OrderSource = "ORDER_PER";
                }
                if (this.OfficialOrder)
                {
                    this.OrderSource = "ORDER";
                }
                if (this.OrderPreFirst)
                {
                    this.OrderSource = "ORDER_PER_FIRST";
                }
                if (this.OfficialOrderFirst)
                {
                    this.OrderSource = "ORDER_FIRST";
                }

                // A true DialogResult marks the settings as confirmed for the caller.
                win.DialogResult = true;
                win.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Cancel(Window win)
        {
            try
            {
                
                // A null window is skipped, so invoking the command with no parameter does
                // nothing.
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
