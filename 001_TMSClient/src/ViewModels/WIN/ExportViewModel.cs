/*
 * Runs an export dialog that writes a DataTable to a file through ExcelGrid. The view binds
 * DataSouce, Columns and the option flags. Browse fills LocalDirectory from a save dialog. Save
 * takes the checked rows, or the whole table once the user confirms, hands them with Columns to
 * ExcelGrid.ToExcel, and may then close the window and open the file. SpeedOfProgress carries
 * status text back to the view, and Save exports nothing until a path has been chosen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Export;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.WIN
{
    public class ExportViewModel : NotificationObject
    {

        public DelegateCommand BrowseCommand { get; private set; }  //保存文件
        public DelegateCommand<Window> SaveCommand { get; set; }    //保存
        public DelegateCommand<Window> CancelCommand { get; set; }  //取消

        /// <summary>
        /// The backing fields are public; assigning one directly skips RaisePropertyChanged, so
        /// bound controls would not refresh.
        /// </summary>
        public DataTable _dataSouce;
        public DataTable DataSouce {
            get {
                return this._dataSouce;
            }
            set {
                this._dataSouce = value;
                RaisePropertyChanged("DataSouce");
            }
        }

        public List<ExcelGridTextColumn> _columns;
        public List<ExcelGridTextColumn> Columns {
            get {
                return this._columns;
            }
            set {
                this._columns = value;
                RaisePropertyChanged("Columns");
            }
        }

        public string _name;
        public string Name {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string _localDirectory;
        public string LocalDirectory {
            get
            {
                return this._localDirectory;
            }
            set
            {
                this._localDirectory = value;
                RaisePropertyChanged("LocalDirectory");
            }
        }

        /// <summary>
        /// Starts with the not-started text; Save replaces it with exporting, success or failure
        /// text.
        /// </summary>
        public string _speedOfProgress = Language.Get("Lang.NotStarted");
        public string SpeedOfProgress {
            get
            {
                return this._speedOfProgress;
            }
            set
            {
                this._speedOfProgress = value;
                RaisePropertyChanged("SpeedOfProgress");
            }
        }

        public bool _csvCheck;
        public bool CsvCheck {
            get
            {
                return this._csvCheck;
            }
            set
            {
                this._csvCheck = value;
                RaisePropertyChanged("CsvCheck");
            }
        }

        /// <summary>
        /// Close and Open both default to true, so after a successful export the window closes and
        /// the file is launched unless the user clears them.
        /// </summary>
        public bool _close = true;
        public bool Close {
            get
            {
                return this._close;
            }
            set
            {
                this._close = value;
                RaisePropertyChanged("Close");
            }
        }

        public bool _open = true;
        public bool Open {
            get
            {
                return this._open;
            }
            set
            {
                this._open = value;
                RaisePropertyChanged("Open");
            }
        }


        public bool _excelCheck = true;
        public bool ExcelCheck {
            get {
                return this._excelCheck;
            }
            set {
                this._excelCheck = value;
                RaisePropertyChanged("ExcelCheck");
            }
        }

        public ExportViewModel()
        {
            this.BrowseCommand = new DelegateCommand(this.Browse);
            this.SaveCommand = new DelegateCommand<Window>(this.Save);
            this.CancelCommand = new DelegateCommand<Window>(this.Cancel);
        }

        /// <summary>
        /// 将DataGrid里面的数据导入到EXCEL
        /// </summary>
        /// <param name="win"></param>
        public void Save(Window win)
        {
            try
            {
                // The filter needs a boolean IsSelected column in DataSouce; if that column is
                // missing, or DataSouce is null, the exception reaches the catch below and shows
                // up only as a failure status.
                DataRow[] rows = DataSouce.Select("IsSelected = True");
                ExcelGrid gd = new ExcelGrid();
                gd.Columns.AddRange(Columns);

                // No checked rows means asking whether to export the whole table; choosing Cancel
                // returns before any status change or file write.
                if (rows.Length == 0)
                {
                    if (MessageBox.Show(Language.Get("Lang.ConfirmExportAll"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        SpeedOfProgress = Language.Get("Lang.ExportingPleaseWait");
                        gd.ItemSource = DataSouce;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Clone copies only the schema, giving an empty table with the same columns,
                    // so the checked rows can be loaded without altering DataSouce; with 3 of 10
                    // rows checked, the new table holds just those 3.
                    gd.ItemSource = DataSouce.Clone();

                    rows.CopyToDataTable(gd.ItemSource, LoadOption.OverwriteChanges);
                }

                // The path is checked only after row selection, so the export-all confirmation can
                // appear even when no file has been chosen yet.
                if (!string.IsNullOrWhiteSpace(this.LocalDirectory))
                {
                    SpeedOfProgress = Language.Get("Lang.ExportingPleaseWait");
                    gd.ToExcel(this.LocalDirectory, null);
                    SpeedOfProgress = Language.Get("Lang.ExportSucces");
                    if (this.Close)
                    {
                        // Closing the window does not end this method; the Open step below still
                        // runs afterwards.
                        win.Close();
                    }
                    if (this.Open)
                    {
                        // Passes the saved file's path to Process.Start so the system launches it.
                        Process.Start(LocalDirectory);
                    }
                
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseSaveSelected"));
                    return;
                }
            }
            catch (Exception e)
            {
                // Only the exception message is kept, appended after the failure text and a colon.
                string reason = e.Message;
                SpeedOfProgress = Language.Get("Lang.ExportFailure") + ":" + reason;
            }
        }

        /// <summary>
        /// 保存文件,选择要保存的路径
        /// </summary>
        public void Browse() {
            Microsoft.Win32.SaveFileDialog fileDialog = new Microsoft.Win32.SaveFileDialog();
            // ExcelCheck only picks the dialog filter and extension here; Save does not read it or
            // CsvCheck: the chosen file's extension decides whether ExcelGrid writes Excel or CSV.
            if (ExcelCheck)
            {
                fileDialog.Filter = "excel|*.xlsx";
                fileDialog.DefaultExt = "xlsx";
            }
            else
            {
                fileDialog.Filter = "CSV|*.csv";
                fileDialog.DefaultExt = "csv";
            }
            // The default file name is the yyyyMMdd stamp; with Name set to "Report" it becomes
            // "Report-" followed by that stamp.
            string fileName = DateTime.Now.ToString("yyyyMMdd");
            if (!string.IsNullOrWhiteSpace(Name))
            {
                fileName = Name + "-" + DateTime.Now.ToString("yyyyMMdd");
            }
            
            fileDialog.FileName = fileName;
            bool? result = fileDialog.ShowDialog();
            // ShowDialog returns a nullable bool; cancelling gives false, so LocalDirectory keeps
            // any path chosen earlier.
            if (result == true)
            {
                LocalDirectory = fileDialog.FileName;
            }
        }

        /// <summary>
        /// 取消保存
        /// </summary>
        public void Cancel(Window win)
        {
            // Closes the window without exporting and leaves SpeedOfProgress unchanged.
            win.Close();
        }
    }
}
