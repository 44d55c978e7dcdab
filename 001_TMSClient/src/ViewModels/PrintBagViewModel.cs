/*
 * Collects print settings for bag labels in a dialog and builds a comma-separated list of bag
 * numbers from a prefix, a date part and a counter. Query loads label names for the current Type
 * into a table and a view over it. OK first builds BagNums, then turns the paper and source flags
 * into code strings in PaperSize and OrderSource, and closes the window with DialogResult true so
 * the caller can read those properties. By default thermal paper and the ORDER_PER source are
 * selected, and every hint text starts as "Collapsed".
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.Prism.ViewModel;
using System.Data;
using Microsoft.Practices.Prism.Commands;
using TMS.Client.Utils;
using System.Windows;

namespace TMS.Client.ViewModels
{
    public class PrintBagViewModel : NotificationObject
    {

        //提示
        private string _paperSizeVisi = "Collapsed";
        /// <summary>
        /// Hint visibilities are stored as Visibility names in text and all start collapsed.
        /// </summary>
        private string _orderVisi = "Collapsed";
        private string _printTempleteVisi = "Collapsed";
        private string _printNumVisi = "Collapsed";

        //纸张设置
        private bool _thermalPaper =true;
        /// <summary>
        /// With _thermalPaper true and this false, OK picks THERMAL_PAPER unless A4 is switched on.
        /// </summary>
        private bool _a4 = false;

        //来源选择
        private bool _orderPre = true;
        /// <summary>
        /// Of the four source flags only _orderPre starts true, so the default OrderSource is
        /// ORDER_PER.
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

        private string _preExt;
        public string PreExt
        {
            get { return _preExt; }
            set { _preExt = value; RaisePropertyChanged("PreExt"); }
        }

        private string _middleNum;
        public string MiddleNum
        {
            get { return _middleNum; }
            set { _middleNum = value; RaisePropertyChanged("MiddleNum"); }
        }

        /// <summary>
        /// First counter value of the generated bag numbers; OK adds 0, 1, 2 and so on to it.
        /// </summary>
        private int? _endNum;
        public int? EndNum
        {
            get { return _endNum; }
            // Padding and then converting back to int drops the leading zeros again, so EndNum
            // stores the plain number, e.g. 7 stays 7. A null value is stored as null.
            set { _endNum = value == null ? null : Converter.Convert<int?>(value.ToString().PadLeft(3, '0')); RaisePropertyChanged("EndNum"); }
        }

        /// <summary>
        /// How many bag numbers OK generates.
        /// </summary>
        private int? _num;
        public int? Num
        {
            get { return _num; }
            set { _num = value; RaisePropertyChanged("Num"); }
        }

        /// <summary>
        /// OK appends to this text and nothing here resets it, so a second OK on the same instance
        /// adds to the earlier list.
        /// </summary>
        private string _BagNums;
        public string BagNums
        {
            get { return _BagNums; }
            set { _BagNums = value; RaisePropertyChanged("BagNums"); }
        }

        
        public PrintBagViewModel()
        {
            // Fixed at construction as six digits (two-digit year, month, day) and not refreshed
            // while the dialog stays open.
            this.MiddleNum = DateTime.Now.ToString("yyMMdd");
            this.QueryCommand = new DelegateCommand(Query);
            this.OKCommand = new DelegateCommand<Window>(OK);
            this.CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        /// <summary>
        /// 查询标签名称
        /// </summary>
        public void Query()
        {
            // An empty Type skips the query and leaves the table and view as they were.
            if (!string.IsNullOrEmpty(this.Type))
            {
                try
                {
                    // Doubling single quotes keeps Type inside the SQL string literal, e.g. O'B
                    // becomes O''B.
                    string querySql = string.Format("select name from t_label where type='{0}'", this.Type.Replace("'", "''"));
                    this.DataTable = DataRequest.Query(querySql, DataColumnUtils.IsSelectedDefaultFalse);
                    // Data is a view over the same table, so rows seen through the view are the
                    // rows held in DataTable.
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
            // If count, prefix or start number is missing, OK returns without a message and the
            // dialog stays open.
            if (this.Num == null || string.IsNullOrEmpty(this.PreExt) || this.EndNum == null)
            {
                return;
            }
            else
            {
                // Example: PreExt " BG ", EndNum 7 and Num 3 give BG + MiddleNum + 007, then 008
                // and 009, each followed by a comma. The counter is padded to at least three
                // digits, so 1000 stays four digits. A Num of 0 adds nothing.
                for (int i = 0; i < this.Num; i++)
                {
                    BagNums += this.PreExt.Trim() + this.MiddleNum + (this.EndNum + i).ToString().PadLeft(3, '0') + ",";
                }
            }
            try
            {
                // Checks run in order and later ones overwrite earlier ones, so if several flags
                // are true the last wins, e.g. ThermalPaper and A4 both true give A4_PAPER. If no
                // flag is true the property keeps its previous value.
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

                // DialogResult true is what tells the caller to read BagNums and the codes; Cancel
                // closes without it.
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
                
                // A null window is ignored, so the command does nothing when invoked without a
                // parameter.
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
