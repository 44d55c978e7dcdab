/*
 * Imports waybill numbers for the express template chosen in ExpressModelCode. BatchImport reads
 * an Excel column into OrederNumbers as CRLF-separated text, which the user may also type. Save
 * splits that text, posts it to addBatch in chunks of at most 1000, and records every returned
 * failure in DataTable along with the total, success and failure counters. Init has to run first
 * because it creates DataTable, which both BatchImport and the failure branch of Save use.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Threading;
using NLog;
using TMS.Client.Models;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.LC
{
    class WaybillNumberImportViewModel : NotificationObject
    {
        #region 命令

        /// <summary>
        /// Runs Init; it has to fire before the import and save commands so that DataTable exists.
        /// </summary>
        public DelegateCommand InitCommand { get; private set; }

        public DelegateCommand BatchImportCommand { get; private set; }

        public DelegateCommand DownloadTemplateCommand { get; private set; }

        public DelegateCommand SaveCommand { get; private set; }

        #endregion

        #region 属性
        /// <summary>
        /// Holds one row per failed waybill, with the number and the server's reason; Init rebuilds
        /// it and each run clears it.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// 导入失败的单号及原因
        /// </summary>
        public DataTable DataTable
        {
            get
            {
                return _dataTable;
            }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }

        private string _expressModelCode;
        /// <summary>
        /// 快递模板code
        /// </summary>
        public string ExpressModelCode
        {
            get
            {
                return _expressModelCode;
            }
            set
            {
                _expressModelCode = value;
                RaisePropertyChanged("ExpressModelCode");
            }
        }

        /// <summary>
        /// CRLF-separated waybill numbers; Save splits the text on exactly "\r\n", so numbers
        /// separated by a bare LF stay joined.
        /// </summary>
        private string _orederNumbers;
        /// <summary>
        /// 订单号集合
        /// </summary>
        public string OrederNumbers
        {
            get
            {
                return _orederNumbers;
            }
            set
            {
                _orederNumbers = value;
                RaisePropertyChanged("OrederNumbers");
            }
        }

        /// <summary>
        /// Set by BatchImport to the count of non-blank Excel cells, then reset and recounted by
        /// Save from the split text.
        /// </summary>
        private int _totalNumber;
        /// <summary>
        /// 共计
        /// </summary>
        public int TotalNumber
        {
            get
            {
                return _totalNumber;
            }
            set
            {
                _totalNumber = value;
                RaisePropertyChanged("TotalNumber");
            }
        }

        private int _saveSuccessNumber;
        /// <summary>
        /// 成功条数
        /// </summary>
        public int SaveSuccessNumber
        {
            get
            {
                return _saveSuccessNumber;
            }
            set
            {
                _saveSuccessNumber = value;
                RaisePropertyChanged("SaveSuccessNumber");
            }
        }

        /// <summary>
        /// Localized status text: empty after an Excel import, "executing" while Save runs and "run
        /// complete" when it ends.
        /// </summary>
        private string _excuteType;
        /// <summary>
        /// 执行状态
        /// </summary>
        public string ExcuteType
        {
            get
            {
                return _excuteType;
            }
            set
            {
                _excuteType = value;
                RaisePropertyChanged("ExcuteType");
            }
        }

        private int _saveFailedNumber;
        /// <summary>
        /// 失败条数
        /// </summary>
        public int SaveFailedNumber
        {
            get
            {
                return _saveFailedNumber;
            }
            set
            {
                _saveFailedNumber = value;
                RaisePropertyChanged("SaveFailedNumber");
            }
        }



        #endregion

        public WaybillNumberImportViewModel()
        {
            InitCommand = new DelegateCommand(Init);
            BatchImportCommand = new DelegateCommand(BatchImport);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            SaveCommand = new DelegateCommand(Save);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Replaces any previous table, so running Init again also drops earlier failure rows.
            this.DataTable = new DataTable();
            DataTable.Columns.Add("OrderNumber");
            DataTable.Columns.Add("Reason");
            DataTable.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            // Counters and old failures are reset first so that each save reports only its own
            // run; the null-conditional lets this line run even before Init.
            this.DataTable?.Clear();
            this.SaveFailedNumber = 0;
            this.SaveSuccessNumber = 0;
            this.TotalNumber = 0;
            // Without a chosen template nothing is sent, and the counters stay at zero.
            if (string.IsNullOrEmpty(ExpressModelCode))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ExpressModel"));
            }
            else
            {
                int count = 1;
                int max = 1000;
                ExcuteType = Language.TryGet("Lang.Excuting");
                //【2-1】判断文本框中的数据条数是否大于1000 因为1000 以上的单次导入，会导致接口奔溃
                //【2-2】统计文本框中的数据条数，拼接成数组（字符串）
                //【2-3】统计当前任务共计多少条，累计成功多少条，累计失败多少条
                string[] orderNumbers = (OrederNumbers ?? string.Empty).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // RemoveEmptyEntries drops blank lines, so the total counts only the non-empty
                // entries.
                TotalNumber = orderNumbers.Length;
                // The batch count rounds up: 2500 numbers give ceil(2500/1000) = 3 batches,
                // covering indexes 0–999, 1000–1999 and 2000–2499; zero numbers give zero batches,
                // and nothing is posted.
                count = (int)Math.Ceiling((Double)TotalNumber / (Double)max); //执行次数
                //【2-4】传值导入后端新单号处理接口
                for (int i = 1; i < count + 1; i++)
                {
                    //【2-5】循环标记执行次数，控制了每次传给接口的数据条数不超过1000条
                    string waybillNums = "";

                    // The second bound stops the final batch at the end of the array, so the last
                    // chunk may hold fewer than 1000 numbers.
                    for (int j = max * (i - 1); j < max * i && j < TotalNumber; j++)
                    {
                        waybillNums = waybillNums + orderNumbers[j] + "\r\n";
                    }
                    // Removes the trailing CRLF; every batch holds at least one number, so a
                    // separator is always there to find.
                    waybillNums = waybillNums.Substring(0, waybillNums.LastIndexOf("\r\n"));
                    var paramModel = new
                    {
                        expressModelCode = ExpressModelCode,
                        waybillNum = waybillNums//批量单号
                    };
                    if (string.IsNullOrEmpty(paramModel.waybillNum))
                    {
                        return;
                    }
                    string param = JsonConvert.SerializeObject(paramModel);
                    // Each batch is a separate request, and a failed batch does not stop the later
                    // ones.
                    var result = DataRequest.Post<List<ReturnData>>("/waybillnumber/addBatch", param, 60000, true);
                    //【2-6】计算每次新单号处理接口的调用的导入条数，累加增加成功条数
                    if (result.Status == "success")
                    {
                        this.SaveSuccessNumber = this.SaveSuccessNumber + max;
                    }
                    else
                    {//【2-7】统计每次新单号处理接口的返回的错误集合，累加增加失败条数
                        // Each ReturnData carries a failed waybill number in Value and its reason
                        // in Message, and each one adds one failure row and one to the failure
                        // count.
                        foreach (ReturnData item in result.Data)
                        {
                            var newRow = DataTable.NewRow();
                            newRow["OrderNumber"] = Converter.Convert<string>(item.Value);
                            newRow["Reason"] = Converter.Convert<string>(item.Message);
                            DataTable.Rows.Add(newRow);
                            this.SaveFailedNumber++;
                        }
                    }
                }//for//执行次数变量循环控制
                // The success count is recomputed as total minus failures; for example, 2500
                // numbers with 3 returned failures report 2497 successes.
                this.SaveSuccessNumber = TotalNumber - SaveFailedNumber;
                //【3-9】修改执行状态为批量执行完成
                ExcuteType = Language.Get("Lang.RunCompelete");
            }
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        private void DownloadTemplate()
        {
            //输出Excel的Sheet的名称和注释
            string SheetName = Language.Get("Lang.NumberTemplate");
            //输出Excel的名称和存放路径
            var path = (System.IO.Directory.GetCurrentDirectory() + String.Format(@"\{0}", Language.Get("Lang.NumberTemplate")));

            // Writes the template into the current working directory, named after the localized
            // template name.
            ExportUtils.DownloadTemplate(SheetName, path);
        }

        /// <summary>
        /// 批量导入
        /// </summary>
        private void BatchImport()
        {
            // Resets the counters and the failure list before reading; DataTable.Clear needs Init
            // to have created the table.
            this.TotalNumber = 0;
            this.ExcuteType = "";
            this.SaveFailedNumber = 0;
            this.SaveSuccessNumber = 0;
            this.DataTable.Clear();
            //记录错误信息
            string errorMessage = string.Empty;
            var dtInfo = new DataTable();

            //输出Excel的列头名和绑定数据名
            Dictionary<string, string> columnNames = new Dictionary<string, string>();
            // Maps the localized waybill-number column header in the sheet to the WAYBILL_NUM
            // column of the imported table.
            columnNames.Add(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM");
            try
            {
                dtInfo = ExportUtils.ImportExcel(columnNames);
                // The text is replaced only after the Excel read succeeds; if ImportExcel throws,
                // the previous numbers stay in place.
                this.OrederNumbers = "";
                foreach (DataRow item in dtInfo.Rows)
                {
                    // Each blank cell adds one "does not exist" line; two blank rows, for example,
                    // produce two lines in a single message box.
                    if (string.IsNullOrWhiteSpace(item["WAYBILL_NUM"].ToString()))
                    {
                        errorMessage = errorMessage + Language.Get("Lang.Alert.NotExist", "Lang.WaybillNumber") + "\r";
                    }
                    else
                    {

                        // Each number is followed by CRLF, which matches the separator that Save
                        // splits on.
                        OrederNumbers = OrederNumbers + item["WAYBILL_NUM"].ToString() + "\r\n";
                        // Counts only the non-blank cells, giving a preview total that Save
                        // recomputes when it runs.
                        this.TotalNumber++;
                    }
                }
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(errorMessage);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
