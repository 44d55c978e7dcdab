/*
 * Backs a quick order-entry screen where the user types a waybill number, picks a client, express
 * mode and destination, and saves one order at a time. Save checks the bound fields and posts them
 * as JSON to the server. It then queries the saved order back and appends it as a row to the Data
 * table, which the screen lists and Export writes to Excel. Weight is either typed into
 * ScaleWeight or pushed by the electronic balance through ReceiveWeight, which accepts readings
 * only while balance weighing is enabled in settings. SelectDes filters the destination list as
 * the user types, and Clear resets the input fields while keeping the saved rows.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Spire.Pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;
using TMS.Client.Views.OM;
using TMS.Client.Views.WIN;
using Export;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Measurement record with a barcode, a machine code, nullable weight, length, width, height
    /// and volume figures, and a nullable scanner time.
    /// </summary>
    class Volumetric
    {
        public string barcode { get; set; }
        public string machineCode { get; set; }
        public decimal? weight { get; set; }
        public decimal? length { get; set; }
        public decimal? width { get; set; }
        public decimal? high { get; set; }
        public decimal? volume { get; set; }
        public int? scannerTime { get; set; }
    }
    public class OrderInputQuickViewModel : NotificationObject
    {
        /// <summary>
        ///否允许下拉菜单
        /// </summary>
        private bool _isDropDownOpen = false;
        /// <summary>
        /// Full destination list that SelectDes filters from; DesList holds the filtered result
        /// that the drop-down shows.
        /// </summary>
        private List<Destination> _saveDes;
        private List<Destination> _desList;
        /// <summary>
        /// Backing field of Des, the destination text the user types; it starts empty rather than
        /// null, so SelectDes can call ToString and ToCharArray on it before any input.
        /// </summary>
        private string _dex = "";
        /// <summary>
        /// Backing field of CargoType; it starts at 1 and Clear does not reset it, so the last
        /// chosen cargo type carries over between orders. Save sends it as a string.
        /// </summary>
        private int _cargoType = 1;

        /// <summary>
        /// 入口类型：1页面请求（根据值进行相应操作）
        /// </summary>
        private int _inputType = 1;

        /// <summary>
        /// Rows of the orders saved in this session; the constructor sets up the columns and Save
        /// fills them.
        /// </summary>
        private DataTable _data;
        private DataRowView _row;

        #region View返回值
        private string _waybillNum;
        private string _transferNum;
        private int? _clientId;
        private string _clientName;
        private decimal? _scaleWeight;
        private string _operMemo;
        private string _expressModelCode;
        private string _message;
        private bool? _isSuccess;

        /// <summary>
        /// Counts consecutive identical nonzero balance readings in ReceiveWeight; a value of -1
        /// stops further counting.
        /// </summary>
        private int counter = 0;
        #endregion

        private Dictionary<string, object> _attributes;
        #region Command
        public DelegateCommand SelectDesCommand { get; private set; }
        public DelegateCommand LoadCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand PrintCommand { get; private set; }
        public DelegateCommand SettingCommand { get; private set; }
        public DelegateCommand WeightInputCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand ClearClientNameCommand { get; private set; }
        public DelegateCommand ScanCommand { get; private set; }
        public DelegateCommand ClearCommand { get; private set; }
        public DelegateCommand KeyupCommand { get; private set; }

        public DelegateCommand ExportCommand { get; private set; }
        #endregion

        #region 属性
        public List<Destination> SaveDes
        {
            get { return _saveDes; }
            set
            {
                _saveDes = value;
                RaisePropertyChanged("SaveDes");
            }
        }
        public List<Destination> DesList
        {
            get { return _desList; }
            set
            {
                _desList = value;
                RaisePropertyChanged("DesList");
            }
        }
        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set
            {
                _isDropDownOpen = value;
                RaisePropertyChanged("IsDropDownOpen");
            }
        }
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        public string WaybillNum
        {
            get { return _waybillNum; }
            set
            {
                _waybillNum = value;
                RaisePropertyChanged("WaybillNum");
            }
        }
        public string TransferNum
        {
            get { return _transferNum; }
            set
            {
                _transferNum = value;
                RaisePropertyChanged("TransferNum");
            }
        }
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }
        public decimal? ScaleWeight
        {
            get { return _scaleWeight; }
            set
            {
                _scaleWeight = value;
                RaisePropertyChanged("ScaleWeight");
            }
        }
        public string OperMemo
        {
            get { return _operMemo; }
            set
            {
                _operMemo = value;
                RaisePropertyChanged("OperMemo");
            }
        }

        public string Des
        {
            get { return _dex; }
            set
            {
                _dex = value;
                RaisePropertyChanged("Des");
            }
        }

        public string ExpressModelCode
        {
            get { return _expressModelCode; }
            set
            {
                _expressModelCode = value;
                RaisePropertyChanged("ExpressModelCode");
            }
        }

        public int CargoType
        {
            get { return _cargoType; }
            set
            {
                _cargoType = value;
                RaisePropertyChanged("CargoType");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }
        public bool? IsSuccess
        {
            get { return _isSuccess; }
            set
            {
                _isSuccess = value;
                RaisePropertyChanged("IsSuccess");
            }
        }

        public Dictionary<string, object> Attributes
        {
            get { return _attributes; }
            set
            {
                _attributes = value;
                RaisePropertyChanged("Attributes");
            }
        }

        public int InputType
        {
            get { return _inputType; }
            set
            {
                _inputType = value;
                RaisePropertyChanged("InputType");

                // FilterClient is computed from InputType, so it must be announced again whenever
                // InputType changes.
                RaisePropertyChanged("FilterClient");
            }
        }
        public bool FilterClient
        {
            // Tests bit value 4 of InputType: 5 (4+1) gives true, while 1 or 2 gives false.
            get { return (InputType & 4) == 4; }
        }

        public bool IsElectronicBalanceWeight
        {
            // Read through SettingValue on every access; Setting raises a change for this property
            // after the settings dialog is confirmed, so bindings read the new value.
            get { return SettingValue.IsElectronicBalanceWeight; }
        }

        private OrderInputPreSettingModel SettingValue
        {
            // Calls SerializeUtils.Get on every read rather than caching, so each check of a
            // setting goes through Get again after the settings dialog changes it.
            get { return SerializeUtils.Get<OrderInputPreSettingModel>(); }
        }

        public int? VolumetricMethod { get; set; }
        public decimal? VolumetricRate { get; set; }
        #endregion

        public OrderInputQuickViewModel()
        {


            // SaveDes and DesList each come from their own DynamicDataProvider call; DesList
            // starts as the full list until SelectDes narrows it.
            SaveDes = new DynamicDataProvider().Destination;
            DesList = new DynamicDataProvider().Destination;
            SelectDesCommand = new DelegateCommand(SelectDes);


            LoadCommand = new DelegateCommand(Load);
            SaveCommand = new DelegateCommand(Save);
            PrintCommand = new DelegateCommand(Print);
            WeightInputCommand = new DelegateCommand(WeightInput);
            SettingCommand = new DelegateCommand(Setting);
            // Subscribes to balance readings; ReceiveWeight ignores them unless balance weighing
            // is enabled in settings.
            ElectronicBalanceSerialPort.DataReceived += new Action<decimal>(ReceiveWeight);
            ScanCommand = new DelegateCommand(Scan);
            ClearCommand = new DelegateCommand(Clear);

             ClientCommand = new DelegateCommand(Client);

            ClearClientNameCommand = new DelegateCommand(ClearClientName);
            ExportCommand = new DelegateCommand(Export);
            // These column names are the keys that Save fills and Export reads, so renaming one
            // means changing both.
            Data = new DataTable();
            Data.Columns.Add("OPERATINGTIME", typeof(DateTime));
            Data.Columns.Add("CLIENTNAME", typeof(String));
            Data.Columns.Add("WAYBILLNUMBER", typeof(String));
            Data.Columns.Add("TRANSFERNUMBER", typeof(String));
            Data.Columns.Add("EXPRESSMODE", typeof(String));
            Data.Columns.Add("SERVICETYPE", typeof(String));
            Data.Columns.Add("WEIGHT", typeof(Decimal));
            Data.Columns.Add("DES", typeof(String));
            // Save does not fill IsSelected, so new rows leave it as DBNull.Value.
            Data.Columns.Add("IsSelected", typeof(Boolean));
        }

        //数据搜索下拉菜单事件
        private void SelectDes()
        {

            try
            {
                // Empty text restores the full list; the loop below then runs zero times, so the
                // drop-down is not opened for empty input.
                if (string.IsNullOrEmpty(Des.ToString()))
                {
                    DesList = SaveDes;
                }

                char[] w = Des.ToCharArray();//输入框字符变成数组
                // Each character reassigns DesList, so the filter chosen by the last character is
                // the one that remains: for "a北" the name filter wins, and for "北a" the code
                // filter wins.
                for (int i = 0; i < w.Length; i++)//数组长度
                {
                    // The bounds U+4E00 to U+9FBB lie in the CJK Unified Ideographs block; a
                    // character in this range switches to matching by destination name.
                    char a = '一';  //汉字开始点
                    char b = '\u9FBB';  //汉字结束点

                    if (w[i] >= a && w[i] <= b)
                    {
                        // The name match uses the raw text, case-sensitive and untrimmed.
                        DesList = SaveDes.Where(p => p.Name.Contains(Des)).ToList();
                    }
                    else
                    {
                        // The code match upper-cases and trims the input and skips destinations
                        // with no code; "sh " matches any code containing "SH".
                        DesList = SaveDes.Where(P => !string.IsNullOrEmpty(P.Code) && P.Code.Contains(Des.ToUpper().Trim())).ToList();
                    }
                    IsDropDownOpen = true;
                }

            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box instead of propagating out of the
                // command.
                MessageBox.Show(ex.Message);
            }


        }

        public void Load()
        {

        }

        public void WeightInput()
        {
            // Speaks the weight only when reading is enabled and the weight is positive; a null or
            // zero weight stays silent because the comparison is false.
            if (SettingValue.IsReadWeight)
            {
                if (ScaleWeight > 0)
                {
                    Speech.SpeakAsync(Language.Get("Lang.Weight") + ScaleWeight);
                }
            }
        }

        private void ReceiveWeight(decimal weight)
        {
            if (!SettingValue.IsElectronicBalanceWeight) return;

            // Example: readings 1.5, 1.5, 1.5 leave counter at 0, 1, 2; the first 1.5 differs from
            // the earlier value, so it resets the count. A 0 or a changed reading resets it to 0.
            if (ScaleWeight == weight && weight != 0)
            {
                if (counter != -1)
                {
                    counter++;
                }
            }
            else
            {
                counter = 0;
            }


            // Every accepted reading replaces ScaleWeight, including zero, and overwrites any
            // value the user typed.
            ScaleWeight = weight;


        }

        public void Save()
        {
           
            // Convert<T> turns each bound value into the type the server payload uses; weight and
            // cargo type go as strings.
            var model = new
            {
                clientId = ClientId.Convert<int?>(),
                expressModelCode = ExpressModelCode.Convert<string>(),
                waybillNum = WaybillNum.Convert<string>(),
                transferNum = TransferNum.Convert<string>(),
                cargoType = CargoType.Convert<string>(),
                des = Des.Convert<string>(),
                weight = ScaleWeight.Convert<string>(),
                operMemo = OperMemo.Convert<string>()
            };
            // The waybill number is checked before the express mode, so when both are missing only
            // the waybill message is shown. Each failure sets IsSuccess to false and sets Message,
            // and nothing is posted.
            if (string.IsNullOrWhiteSpace(model.waybillNum))
            {
                IsSuccess = false;
                Message = Language.Get("Lang.Tips.DataRequired");
                return;
            }
            
            if (string.IsNullOrWhiteSpace(model.expressModelCode))
            {
                IsSuccess = false;
                Message = Language.Get("Lang.ChooseExpressCode");
                return;
            }
            var strParam = JsonConvert.SerializeObject(model);
            // The returned Data is taken as the new order's id and goes into the query below
            // through Convert.ToInt32, so only an integer is formatted into the SQL text.
            var result = DataRequest.Post<int?>("/order/add", strParam);
            // Only the exact status "success" counts; anything else goes to the failure branch
            // with the server's message.
            if (result.Status == "success")
            {
                IsSuccess = true;
                Message = Language.Get("Lang.DoSuccess");
                //点击保存提示音
                Speech.SpeakAsync(Language.Get("Lang.DoSuccess"));

                //刷新列表
                string sql = string.Format(@"
                                                        select o.create_date,
                                                               c.name,
                                                               o.waybill_num,
                                                               o.transfer_num,
                                                               e.name expressName,
                                                               s.name servicceTypeName,
                                                               o.weight,
                                                               o.des
                                                          from t_order o
                                                          left join t_client c
                                                            on o.client_id = c.id
                                                          left join t_express_model e
                                                            on o.express_model_code = e.code
                                                          left join t_service_type s
                                                            on o.service_type_id = s.id
                                                            where o.id={0}",Convert.ToInt32(result.Data));
                var resultmodel = new Dictionary<string, object>();
                // Keys come back as the upper-case column names and aliases, such as EXPRESSNAME
                // and SERVICCETYPENAME, which the lookups below must match exactly.
                resultmodel = DataRequest.QueryDictionary(sql);
                var row = Data.NewRow();
                row["OPERATINGTIME"] = resultmodel["CREATE_DATE"];
                // Null text columns become empty strings, so the grid shows blanks rather than
                // missing values.
                row["CLIENTNAME"] = resultmodel["NAME"]==null? "":resultmodel["NAME"].ToString();
                row["WAYBILLNUMBER"] = resultmodel["WAYBILL_NUM"] == null ? "" : resultmodel["WAYBILL_NUM"].ToString(); ;
                row["TRANSFERNUMBER"] = resultmodel["TRANSFER_NUM"] == null ? "" : resultmodel["TRANSFER_NUM"].ToString();
                row["EXPRESSMODE"] = resultmodel["EXPRESSNAME"] == null ? "" : resultmodel["EXPRESSNAME"].ToString(); ;
                row["SERVICETYPE"] = resultmodel["SERVICCETYPENAME"] == null ? "" : resultmodel["SERVICCETYPENAME"].ToString();
                // Weight is the only column that keeps DBNull when there is no value, since WEIGHT
                // is a Decimal column.
                row["WEIGHT"] = resultmodel["WEIGHT"] == null || resultmodel["WEIGHT"] is DBNull ? (object)DBNull.Value : resultmodel["WEIGHT"].ToString();
                row["DES"] = resultmodel["DES"] == null ? "" : resultmodel["DES"].ToString();
                Data.Rows.Add(row);
                // Only the waybill number is cleared after a save, so client, express mode,
                // destination and weight carry over to the next order.
                WaybillNum = "";
            }
            else
            {
                // On failure the server's message is shown and nothing is added to Data.
                IsSuccess = false;
                Message = result.Message;
                Speech.SpeakAsync(Language.Get("Lang.DoFailed"));
            }
        }


        public void Setting()
        {
            var settingWindow = new OrderInputPreSettingWindow();
            // ShowDialog returns true only when the dialog sets DialogResult to true; cancelling
            // leaves the bindings unchanged.
            if (settingWindow.ShowDialog() == true)
            {
                RaisePropertyChanged("IsElectronicBalanceWeight");
            }
        }
        public void Client()
        {
            var popupWindow = new Views.WIN.ClientSelectWindow();
            if (popupWindow.ShowDialog() == true)
            {
                // Id and name are copied together, and only on confirmation, which keeps the pair
                // consistent.
                ClientId = popupWindow.ClientId;
                ClientName = popupWindow.ClientName;
            }
        }
        public void Scan()
        {
           
            // Copies the scanned waybill number into the transfer number field.
            TransferNum = WaybillNum;
        }
        public void ClearClientName()
        {
            // Name and id are cleared together, so Save does not send an id for a client that is
            // no longer shown.
            ClientName = "";
            ClientId = null;
        }
        /// <summary>
        /// 打印导出EXCEL
        /// </summary>
        public void Export()
        {
            // Six of the nine Data columns are exported; TRANSFERNUMBER, SERVICETYPE and
            // IsSelected are left out. The second argument of each column is the Data column name.
            var columns = new List<ExcelGridTextColumn>();
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.OperationTime"), "OPERATINGTIME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Client"), "CLIENTNAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILLNUMBER"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "EXPRESSMODE"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.PriceWeight"), "WEIGHT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Des"), "DES"));


            ExportUtils.ToExcel(Data, columns, Language.Get("Lang.CheckIn"));
           
        }

        public void Clear()
        {
            // Resets only the entry fields; CargoType and the rows already in Data are kept.
            WaybillNum = "";
            TransferNum = "";
            ClientName = "";
            ClientId = null;
            OperMemo = "";
            Des = "";
            ScaleWeight = null;
            ExpressModelCode = "";
        }

        private void Print()
        {
         
            try
            {
                PdfDocument doc = new PdfDocument();
                // Loads sample.pdf relative to the working directory; a missing or unreadable file
                // ends in the message box below.
                doc.LoadFromFile("sample.pdf");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
