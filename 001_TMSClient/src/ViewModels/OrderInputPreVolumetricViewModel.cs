/*
 * Drives check-in of pre-ordered parcels at a weighing station. A barcode with size and weight
 * arrives through the static WeighingSettingViewModel.DataReceived event; ReceiveData fills the
 * input properties and calls NOInput. NOInput checks the input, finds the matching t_order_pre
 * row, announces its details by speech and calls Save. Save posts the measurements to
 * "/order/addByPre" and acts on the returned code: it appends the created order to the Data grid,
 * may photograph and print it, or asks for manual sizes. The properties hold one scan at a time
 * and ClearData resets them. Init and Unloaded add and remove the event handler and start and stop
 * the VolumetricServer listener.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using NLog;
using Spire.Pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;
using TMS.Client.ViewModels.SystemSetting;
using TMS.Client.Views.CS;
using TMS.Client.Views.OM;
using TMS.Client.Views.WIN;
using ExcelGridTextColumn = global::Export.ExcelGridTextColumn;

namespace TMS.Client.ViewModels
{
    public class OrderInputPreVolumetricViewModel : NotificationObject
    {
        // 创建Logger类
        NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created by Capture and set back to null by the window's Closed handler. Snapshot takes a
        /// photo only while this is not null.
        /// </summary>
        private VideoCaptureWindow _videoCaptureWindow;

        #region 重量数据监听
        /// <summary>
        /// Created once in Init, with Handle as its callback. CloseServer and Unloaded shut it down
        /// but keep the instance, and RestartServer starts it again.
        /// </summary>
        private VolumetricServer _server;
        #endregion

        #region 面单窗体
        private TextWindow _winText;
        #endregion

        /// <summary>
        /// Bound to Comfirm, which only calls Save. After the server answers -1 and the operator
        /// types in sizes, this command resubmits the scan.
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }

        /// <summary>
        /// Both commands use the listener that Init creates, so they need Init to have run first.
        /// </summary>
        public DelegateCommand CloseServerCommand { get; private set; }
        public DelegateCommand RestartServerCommand { get; private set; }

        public DelegateCommand PrintCommand { get; private set; }
        public DelegateCommand SettingCommand { get; private set; }
        public DelegateCommand NOInputCommand { get; private set; }
        public DelegateCommand WeightInputCommand { get; private set; }
        public DelegateCommand ShowOrderPreCommand { get; private set; }
        public DelegateCommand DetailCommand { get; private set; }

        public DelegateCommand CaptureCommand { get; private set; }
        public DelegateCommand TestCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand UnloadedCommand { get; private set; }
        public DelegateCommand InitCommand { get; private set; }

        /// <summary>
        /// Holds the pre-order row that NOInput read, keyed by upper-case column names such as
        /// "PIECES" and "WAYBILL_NUM". ClearData does not reset it, so Save's -1 branch can still
        /// read client, manager and weight from it.
        /// </summary>
        private Dictionary<string, object> _result;
        public Dictionary<string, object> Result
        {
            get { return _result; }
            set
            {
                _result = value;
                RaisePropertyChanged("Result");
            }
        }

        /// <summary>
        /// Both come from the pre-order's express model in NOInput, and a database null becomes 0.
        /// Save's -1 branch shows VolumetricMethod after a "÷" sign.
        /// </summary>
        public int? VolumetricMethod { get; set; }
        public decimal? VolumetricRate { get; set; }

        /// <summary>
        /// Set to 0 when the express model has no volumetric type, otherwise to the stored value.
        /// NOInput rejects the scan in the null case before it calls Save.
        /// </summary>
        public int VolumetricType { get; set; }

        /// <summary>
        /// Holds the localized label for VolumetricType. NOInput sets it only for a null type or
        /// for type 1. Any other stored value keeps the label from the previous scan.
        /// </summary>
        private string _volumetricTypeStr;
        public string VolumetricTypeStr
        {
            get { return _volumetricTypeStr; }
            set
            {
                _volumetricTypeStr = value;
                RaisePropertyChanged("VolumetricTypeStr");
            }
        }

        private int? _volumetricValidated;
        public int? VolumetricValidated
        {
            get { return _volumetricValidated; }
            set
            {
                _volumetricValidated = value;
                RaisePropertyChanged("VolumetricValidated");
            }
        }

        private string _expressModelCode;
        public string ExpressModelCode
        {
            get { return _expressModelCode; }
            set
            {
                _expressModelCode = value;
                RaisePropertyChanged("ExpressModelCode");
            }
        }

        /// <summary>
        /// False at start and after every ClearData. Save sets it to true on code -1 so the view
        /// can accept typed sizes for the same parcel.
        /// </summary>
        private bool _isEnabled = false;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Lists the orders saved in this session, one row per successful Save. The column names
        /// match the upper-case keys of Save's reload query, and Export reads the same names.
        /// </summary>
        private DataTable _data;
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// Holds the grid selection. Detail requires it. Print prefers it over WaybillNum, while
        /// PreOrder reads it only when WaybillNum is empty.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        private string _expressName;
        public string ExpressName
        {
            get { return _expressName; }
            set
            {
                _expressName = value;
                RaisePropertyChanged("ExpressName");
            }
        }

        private string _serviceType;
        public string ServiceType
        {
            get { return _serviceType; }
            set
            {
                _serviceType = value;
                RaisePropertyChanged("ServiceType");
            }
        }

        private string _des;
        public string Des
        {
            get { return _des; }
            set
            {
                _des = value;
                RaisePropertyChanged("Des");
            }
        }

        /// <summary>
        /// Holds the raw scanned value. Depending on InputType, NOInput matches it against the
        /// waybill number, the transfer number or either one. It then copies the matched row's
        /// waybill number into WaybillNum.
        /// </summary>
        private string _no;
        /// <summary>
        /// 运单号
        /// </summary>
        public string NO
        {
            get { return _no; }
            set
            {
                _no = value;
                RaisePropertyChanged("NO");
            }
        }

        /// <summary>
        /// Set from the pre-order row in NOInput and sent by Save. Print uses it when no grid row
        /// is selected. ClearData resets it only after Print has run.
        /// </summary>
        private string _waybillNum;
        /// <summary>
        /// 运单号：运单的标识码，一张运单只有一个运单号
        /// </summary>
        public string WaybillNum
        {
            get { return _waybillNum; }
            set
            {
                _waybillNum = value;
                RaisePropertyChanged("WaybillNum");
            }
        }

        /// <summary>
        /// Chosen through the Client dialog. It is used as a query parameter only when InputType
        /// has bit 4 set. ClearData resets it after every completed Save.
        /// </summary>
        private int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }

        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        /// <summary>
        /// Save sets this on code -1 so the view can move the focus to the size fields.
        /// </summary>
        private bool _isSizeFocus;
        public bool IsSizeFocus
        {
            get { return _isSizeFocus; }
            set
            {
                _isSizeFocus = value;
                RaisePropertyChanged("IsSizeFocus");
            }
        }

        private int? _length;
        public int? Length
        {
            get { return _length; }
            set
            {
                _length = value;
                RaisePropertyChanged("Length");
            }
        }

        private int? _width;
        public int? Width
        {
            get { return _width; }
            set
            {
                _width = value;
                RaisePropertyChanged("Width");
            }
        }

        private int? _height;
        public int? Height
        {
            get { return _height; }
            set
            {
                _height = value;
                RaisePropertyChanged("Height");
            }
        }

        /// <summary>
        /// Normally set through ScaleWeightText. NOInput requires a value greater than zero before
        /// it looks anything up.
        /// </summary>
        private decimal? _scaleWeight;
        public decimal? ScaleWeight
        {
            get { return _scaleWeight; }
            set
            {
                _scaleWeight = value;
                RaisePropertyChanged("ScaleWeight");
            }
        }

        private string _scaleWeightText;
        public string ScaleWeightText
        {
            get { return _scaleWeightText; }
            set
            {
                _scaleWeightText = value;
                RaisePropertyChanged("ScaleWeightText");

                // The text is parsed with the current culture. For example, "1.25" gives 1.25,
                // while "" or "abc" gives null. Clearing the text therefore also clears
                // ScaleWeight.
                decimal scaleweight = 0;
                if (decimal.TryParse(_scaleWeightText, out scaleweight))
                {
                    ScaleWeight = scaleweight;
                }
                else
                {
                    ScaleWeight = null;
                }
            }
        }

        /// <summary>
        /// Only ReceiveWeight assigns this value. It is separate from ScaleWeight, which Save
        /// sends.
        /// </summary>
        private decimal? _weight;
        public decimal? Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                RaisePropertyChanged("Weight");
            }
        }

        private string _memo;
        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        /// <summary>
        /// Null until the first outcome. Rejections in NOInput and Save set it to false, and codes
        /// 1 and 100 set it to true. Code 3 and an early return when the response is null leave it
        /// unchanged.
        /// </summary>
        private bool? _isSuccess;
        public bool? IsSuccess
        {
            get { return _isSuccess; }
            set
            {
                _isSuccess = value;
                RaisePropertyChanged("IsSuccess");
            }
        }

        private Dictionary<string, object> _attributes;
        public Dictionary<string, object> Attributes
        {
            get { return _attributes; }
            set
            {
                _attributes = value;
                RaisePropertyChanged("Attributes");
            }
        }

        /// <summary>
        /// Bit flags: 1 looks up by waybill number, 2 looks up by transfer number, and 4 restricts
        /// the lookup to ClientId. The default 3 searches both numbers. The setter also raises
        /// FilterClient because that value is derived from this one.
        /// </summary>
        private int _inputType = 3;
        public int InputType
        {
            get { return _inputType; }
            set
            {
                _inputType = value;
                RaisePropertyChanged("InputType");
                RaisePropertyChanged("FilterClient");
            }
        }

        /// <summary>
        /// Counts consecutive identical non-zero readings in ReceiveWeight. The value -1 marks that
        /// the current stable weight has already been announced.
        /// </summary>
        int counter = 0;

        private bool _isServerLisened;
        public bool IsServerLisened
        {
            get { return _isServerLisened; }
            set
            {
                _isServerLisened = value;
                // A listening server shows the "right" indicator with no border. A stopped server
                // shows the error indicator with a border thickness of 1.
                if (_isServerLisened)
                {
                    RightVisible = Visibility.Visible;
                    ErrorVisible = Visibility.Collapsed;
                    BorderThick = 0;
                }
                else
                {
                    ErrorVisible = Visibility.Visible;
                    RightVisible = Visibility.Collapsed;
                    BorderThick = 1;
                }
                RaisePropertyChanged("IsServerLisened");
            }
        }

        private Visibility _rightVisible;
        public Visibility RightVisible
        {
            get { return _rightVisible; }
            set
            {
                _rightVisible = value;
                RaisePropertyChanged("RightVisible");
            }
        }
        private Visibility _errorVisible;
        public Visibility ErrorVisible
        {
            get { return _errorVisible; }
            set
            {
                _errorVisible = value;
                RaisePropertyChanged("ErrorVisible");
            }
        }

        private int? _borderThick;
        public int? BorderThick
        {
            get { return _borderThick; }
            set
            {
                _borderThick = value;
                RaisePropertyChanged("BorderThick");
            }
        }

        /// <summary>
        /// True whenever bit 4 is set. For example, 4 and 7 give true, and 3 gives false.
        /// </summary>
        public bool FilterClient
        {
            get { return (InputType & 4) == 4; }
        }

        public bool IsElectronicBalanceWeight
        {
            get { return SettingValue.IsElectronicBalanceWeight; }
        }

        /// <summary>
        /// Calls SerializeUtils.Get on every access and keeps no copy in this class, so each flag
        /// check in NOInput, Save and Print goes through that call again.
        /// </summary>
        private OrderInputPreSettingModel SettingValue
        {
            get
            {
                return SerializeUtils.Get<OrderInputPreSettingModel>();
            }
        }

        /// <summary>
        /// Wires each command to its method, subscribes to the weighing event and builds the empty
        /// grid table.
        /// </summary>
        public OrderInputPreVolumetricViewModel()
        {
            SaveCommand = new DelegateCommand(Comfirm);
            ClientCommand = new DelegateCommand(Client);
            PrintCommand = new DelegateCommand(Print);
            NOInputCommand = new DelegateCommand(NOInput);
            WeightInputCommand = new DelegateCommand(WeightInput);
            SettingCommand = new DelegateCommand(Setting);
            ShowOrderPreCommand = new DelegateCommand(PreOrder);
            DetailCommand = new DelegateCommand(Detail);
            CaptureCommand = new DelegateCommand(Capture);
            ExportCommand = new DelegateCommand(Export);
            UnloadedCommand = new DelegateCommand(Unloaded);
            InitCommand = new DelegateCommand(Init);
            CloseServerCommand = new DelegateCommand(CloseServer);
            RestartServerCommand = new DelegateCommand(RestartServer);
            // WeighingSettingViewModel.DataReceived is static. While subscribed, this instance is
            // referenced from that event and receives every measurement raised through it;
            // Unloaded removes the handler and Init adds it again.
            WeighingSettingViewModel.DataReceived += ReceiveData;

            // Every column added by name alone gets the string type. IsSelected is bool so the
            // grid can show a check box. Save fills these columns key by key from its reload
            // query.
            Data = new DataTable();
            Data.Columns.Add("ID");
            Data.Columns.Add("CLIENT_ID");
            Data.Columns.Add("CLIENT_NAME");
            Data.Columns.Add("WAYBILL_NUM");
            Data.Columns.Add("TRANSFER_NUM");
            Data.Columns.Add("VOLUMETRIC_WEIGHT");
            Data.Columns.Add("SCALE_WEIGHT");
            Data.Columns.Add("WEIGHT");
            Data.Columns.Add("TOTAL_AMOUNT");
            Data.Columns.Add("DES");
            Data.Columns.Add("SERVICE_TYPE_NAME");
            Data.Columns.Add("EXPRESS_MODEL_NAME");
            Data.Columns.Add("OPER_MEMO");
            Data.Columns.Add("IsSelected", typeof(bool));
        }

        /// <summary>
        /// Handler for the static weighing event. A barcode with size and weight from the measuring
        /// device goes through the pre-order lookup in NOInput, which sets WaybillNum before Save.
        /// This handler sets NO, the sizes and the weight. A null payload means no data arrived
        /// from the device socket.
        /// </summary>
        private void ReceiveData(SizeCountingData dic)
        {
            if (dic != null)
            {
                NO = dic.Barcode;
                Length = Converter.Convert<int?>(dic.Length);
                Width = Converter.Convert<int?>(dic.Width);
                Height = Converter.Convert<int?>(dic.Height);
                // ScaleWeightText must be set before NOInput runs, because its setter derives the
                // ScaleWeight that NOInput checks.
                ScaleWeightText = Converter.Convert<string>(dic.Weight);
                NOInput();
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.CheckSocket"));
            }
        }

        /// <summary>
        /// 关闭页面时卸载
        /// </summary>
        private void Unloaded()
        {
            // Removing the handler stops this instance from reacting to the static event after the
            // view closes. _server is not set to null, so Init's creation branch runs only once
            // per instance.
            WeighingSettingViewModel.DataReceived -= ReceiveData;
            if (_server == null)
                return;
            _server.ShutDownServer();
            IsServerLisened = false;
        }

        /// <summary>
        /// 重启称重监听服务
        /// </summary>
        private void RestartServer()
        {
            // Requires the _server created by Init.
            _server.RestartServer();
            IsServerLisened = true;
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        private void CloseServer()
        {
            _server.ShutDownServer();
            IsServerLisened = false;
        }

        /// <summary>
        /// 载入时初始化监听服务
        /// </summary>
        private void Init()
        {
            // The constructor has already subscribed, so the handler is removed before it is
            // added. This keeps one subscription no matter how often the view loads.
            WeighingSettingViewModel.DataReceived -= ReceiveData;
            WeighingSettingViewModel.DataReceived += ReceiveData;
            if (_server == null)
            {
                _server = new VolumetricServer();
                //显示文本
                _server.handle = new VolumetricServer.Handle(Handle);
                _server.StartListen();
                IsServerLisened = true;
            }
        }

        /// <summary>
        /// 获取监听数据，并返回最新的数据
        /// </summary>
        private bool Handle(string str)
        {
            Message = str;
            return Save2(str);
        }

        public void ClearData()
        {
            // Resets only the inputs for the next scan. Result, ExpressName, ServiceType, Des,
            // Message and IsSuccess stay, so the last outcome stays visible until the next scan
            // replaces it.
            NO = null;
            WaybillNum = null;
            ClientId = null;
            ClientName = null;
            Length = null;
            Width = null;
            Height = null;
            ScaleWeight = null;
            ScaleWeightText = "";
            Width = null;
            Memo = null;
            IsEnabled = false;
            Attributes = null;
        }

        /// <summary>
        /// 详情
        /// </summary>
        public void Detail()
        {
            int? id = null;//订单Id
            int? clientId = null;//客户Id
            string WaybillNum = null;

            if (Row != null)
            {
                // The ID, client and waybill number come from the selected grid row. The edit
                // window receives them through its view model before it opens.
                id = Converter.Convert<int?>(Row["ID"]);
                clientId = Converter.Convert<int?>(Row["CLIENT_ID"]);
                WaybillNum = Converter.Convert<string>(Row["WAYBILL_NUM"]);

                OrderEditingWindow orderEditingWindow = new OrderEditingWindow();
                (orderEditingWindow.DataContext as OrderEditingViewModel).Id = id;
                (orderEditingWindow.DataContext as OrderEditingViewModel).Num = WaybillNum;
                (orderEditingWindow.DataContext as OrderEditingViewModel).ClientId = clientId;
                // The dialog result is not used, so edits made in the window do not change the row
                // already in Data.
                var dg = orderEditingWindow.ShowDialog();
                if (dg == true) { }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));

            }
        }

        /// <summary>
        /// 运单号输入
        /// </summary>
        public void NOInput()
        {
            try
            {
                // Every rejection below speaks a prompt and clears NO and the weight, so the next
                // scan starts from empty input.
                if (string.IsNullOrEmpty(NO))
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.ScanWaybillNumber");//提示：请扫描运单号
                    Speech.SpeakAsync(Message);
                    NO = "";
                    ScaleWeightText = "";
                    ScaleWeight = null;
                    return;
                }
                // A null ScaleWeight makes both lifted comparisons false, so the null check is
                // what catches a missing weight.
                if (ScaleWeight == null || ScaleWeight <= 0)
                {
                    IsSuccess = false;
                    Message = Speech.Setting.CheckIn.WeightRequired;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.WeightRequired);
                    NO = "";
                    ScaleWeightText = "";
                    ScaleWeight = null;
                    return;
                }
                //校验数据
                string tips = VerifyTheData(NO.Trim());
                if (tips != "")
                {
                    IsSuccess = false;
                    Message = tips;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.OrderProcessed);
                    NO = "";
                    ScaleWeightText = "";
                    ScaleWeight = null;
                    return;
                }

                string sql = @"
                    select t.id,
                           t.client_id,
                           t.express_model_code,
                           t3.volumetric_method,
                           t3.volumetric_ratio,
                           t3.volumetric_type,
                           t4.discount          as price_discount,
                           t4.customs_fee,
                           t4.fuel_fee,
                           t3.name              as express_model_name,
                           t3.volumetric_rule,
                           t3.volumetric_validated,
                           t1.name              as client_name,
                           t1.manager_name,
                           t.cargo_type,
                           t.service_type_id,
                           t2.name              as service_type_name,
                           t.weight,
                           t.des,
                           t.pieces,
                           t.waybill_num,
                           t.transfer_num,
                           t.refer_num,
                           t.source,
                           t.memo
                      from t_order_pre t
                      left join t_client t1
                        on t.client_id = t1.id
                      left join t_service_type t2
                        on t.service_type_id = t2.id
                      left join t_express_model t3
                        on t.express_model_code = t3.code
                      left join t_price t4 
                        on t3.price_list_id = t4.id
                     where 1 = 1
                        ";
                // Each enabled lookup bit adds an "or" clause and its own parameter. With
                // InputType 3 the condition becomes "or t.waybill_num = ? or t.transfer_num = ? "
                // and the parameters are [NO, NO].
                var condition = "";
                var parameters = new List<object>();
                if ((this.InputType & 1) == 1)
                {
                    condition += "or t.waybill_num = ? ";
                    parameters.Add(NO);
                }
                if ((this.InputType & 2) == 2)
                {
                    condition += "or t.transfer_num = ? ";
                    parameters.Add(NO);
                }
                // Substring(2) removes the leading "or", which leaves " t.waybill_num = ? or
                // t.transfer_num = ? " inside the parentheses. At least one of bits 1 and 2 must
                // be set for the condition to contain a clause.
                sql += " and (" + condition.Substring(2) + ") ";
                if ((this.InputType & 4) == 4)
                {
                    // The ClientId parameter is appended after the number parameters, which
                    // matches the order of the placeholders in the SQL.
                    sql += " and t.client_id = ?";
                    parameters.Add(ClientId);
                }
                Result = DataRequest.QueryDictionary(sql, parameters.ToArray());
                // A null Result means no pre-order matched the scan under the current InputType
                // filters.
                if (Result == null)
                {
                    IsSuccess = false;
                    Message = Speech.Setting.CheckIn.OrderRequired;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.OrderRequired);
                    NO = "";
                    ScaleWeightText = "";
                    ScaleWeight = null;
                    return;
                }
                // Only single-piece pre-orders can be checked in here. A null PIECES value passes,
                // because a lifted comparison with null is false.
                if (Converter.Convert<int?>(Result["PIECES"]) > 1)
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.Validate.MultiplePieceTips");//提示：此单号为多件 ，无法进行体积称重入库，接口返回信息不符合规定
                    // Square brackets, both full-width and ASCII, are removed from the text so the
                    // speech engine does not read them aloud.
                    Speech.SpeakAsync(Message.Replace("【", "").Replace("】", "").Replace("[", "").Replace("]", ""));
                    NO = "";
                    ScaleWeightText = "";
                    ScaleWeight = null;
                    return;
                }
                WaybillNum = Converter.Convert<string>(Result["WAYBILL_NUM"]);

                VolumetricValidated = Converter.Convert<int?>(Result["VOLUMETRIC_VALIDATED"]);
                if (Converter.Convert<int?>(Result["VOLUMETRIC_METHOD"]) == null)
                {
                    VolumetricMethod = 0;
                }
                else
                {
                    VolumetricMethod = Converter.Convert<int>(Result["VOLUMETRIC_METHOD"]);
                }
                if (Converter.Convert<decimal?>(Result["VOLUMETRIC_RATIO"]) == null)
                {
                    VolumetricRate = 0;
                }
                else
                {
                    VolumetricRate = Converter.Convert<decimal>(Result["VOLUMETRIC_RATIO"]);
                }
                if (Converter.Convert<decimal?>(Result["VOLUMETRIC_TYPE"]) == null)
                {
                    VolumetricType = 0;
                    VolumetricTypeStr = Language.Get("Lang.Enum.VolumetricType.0");
                }
                else
                {
                    VolumetricType = Converter.Convert<int>(Result["VOLUMETRIC_TYPE"]);
                    // A stored type other than 1 sets VolumetricType but keeps the previous
                    // VolumetricTypeStr.
                    if (VolumetricType == 1)
                    {
                        VolumetricTypeStr = Language.Get("Lang.Enum.VolumetricType.1");
                    }
                }
                // These four fields change only when the pre-order has a non-empty value. An empty
                // value keeps the text from an earlier scan, and that is what the announcements
                // below would read.
                if (!string.IsNullOrEmpty(Converter.Convert<string>(Result["EXPRESS_MODEL_CODE"])))
                {
                    ExpressModelCode = Converter.Convert<string>(Result["EXPRESS_MODEL_CODE"]);
                }
                if (!string.IsNullOrEmpty(Converter.Convert<string>(Result["EXPRESS_MODEL_NAME"])))
                {
                    ExpressName = Converter.Convert<string>(Result["EXPRESS_MODEL_NAME"]);
                }
                if (!string.IsNullOrEmpty(Converter.Convert<string>(Result["SERVICE_TYPE_NAME"])))
                {
                    ServiceType = Converter.Convert<string>(Result["SERVICE_TYPE_NAME"]);
                }
                if (!string.IsNullOrEmpty(Converter.Convert<string>(Result["DES"])))
                {
                    Des = Converter.Convert<string>(Result["DES"]);
                }
                var expressName = Result["EXPRESS_MODEL_NAME"] + "";
                var serviceName = Result["SERVICE_TYPE_NAME"] + "";
                var des = Result["DES"] + "";
                // Up to four announcements are queued, in this order: express model, service type,
                // description and weight. Each has its own setting flag.
                if (SettingValue.IsReadExpressModel)
                {
                    if (!string.IsNullOrEmpty(ExpressName))
                    {
                        Speech.SpeakAsync(ExpressName);
                    }
                }
                if (SettingValue.IsReadServiceType)
                {
                    if (!string.IsNullOrEmpty(ServiceType))
                    {
                        Speech.SpeakAsync(ServiceType);
                    }
                }
                if (SettingValue.IsReadDes)
                {
                    if (!string.IsNullOrEmpty(Des))
                    {
                        Speech.SpeakAsync(Des);
                    }
                }
                if (SettingValue.IsReadWeight)
                {
                    if (ScaleWeight != null && ScaleWeight > 0)
                    {
                        //播报重量
                        Speech.SpeakAsync(ScaleWeight + "");
                    }
                }
                // This rejection comes after the announcements, so the parcel's details are spoken
                // before the express-mode warning.
                if (Converter.Convert<int?>(Result["VOLUMETRIC_TYPE"]) == null)
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.CheckExpressCode");//提示：请检查客户的快件模式
                    Speech.SpeakAsync(Message);
                    NO = "";
                    ScaleWeightText = "";
                    ScaleWeight = null;
                    return;
                }

                // Save reads everything it needs from the properties set above, including
                // WaybillNum from the pre-order row.
                Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public void Save()
        {
            //拼接，上传服务端
            var data = new
            {
                waybillNum = Converter.Convert<string>(WaybillNum),
                length = Converter.Convert<int?>(this.Length),
                width = Converter.Convert<int?>(this.Width),
                height = Converter.Convert<int?>(this.Height),
                scaleWeight = Converter.Convert<decimal?>(this.ScaleWeight),
                memo = Converter.Convert<string>(this.Memo),
                expressModelName = ExpressModelCode
            };
            // The anonymous object's property names become the JSON keys, so the key
            // expressModelName carries ExpressModelCode. A blank waybill returns before ClearData,
            // which keeps the current inputs.
            if (string.IsNullOrWhiteSpace(data.waybillNum))
            {
                IsSuccess = false;
                Message = Language.Get("Lang.Tips.DataRequired"); ;
                return;
            }

            try
            {
                string json = JsonConvert.SerializeObject(data);

                // The server's answer is a status plus a Data object whose Code selects one of the
                // branches below. On success, Value carries the new order's id.
                Result<ReturnData> resultJson = DataRequest.Post<ReturnData>("/order/addByPre", json);

                // A null response returns without clearing, so the same scan can be resubmitted.
                if (resultJson == null)
                    return;
                if (resultJson.Status == "success")
                {
                    // Code 1 saves the order but speaks the size warning. Apart from the message,
                    // it follows the same steps as code 100.
                    if (Converter.Convert<int>(resultJson.Data.Code) == 1)
                    {
                        IsSuccess = true;
                        Message = Speech.Setting.CheckIn.SizeRequiredWarn;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.SizeRequiredWarn);
                        // Snapshot starts its upload on a background thread, so the reload and
                        // grid update below do not wait for it.
                        Snapshot(Converter.Convert<int?>(resultJson.Data.Value));

                        var sql = @"
                    select 
                           t1.id,
                           t1.client_id,
                           t1.des,
                           t2.name               as client_name,
                           t1.service_type_id,
                           t3.name               as service_type_name,
                           t1.express_model_code,
                           t4.name               as express_model_name,
                           t1.waybill_num,
                           t1.transfer_num,
                           t1.volumetric_weight,
                           t1.scale_weight,
                           t1.weight,
                           t1.total_amount,
                           t1.oper_memo
                      from t_order t1
                      left join t_client t2
                        on t1.client_id = t2.id
                      left join t_service_type t3
                        on t1.service_type_id = t3.id
                      left join t_express_model t4
                        on t1.express_model_code = t4.code
                     where t1.id = ?
                ";
                        // This local Result hides the Result property inside this block only. The
                        // order is read back by its new id so the grid shows server-computed
                        // values such as VOLUMETRIC_WEIGHT and TOTAL_AMOUNT.
                        Dictionary<string, object> Result = DataRequest.QueryDictionary(sql, new object[] { Converter.Convert<int>(resultJson.Data.Value) });

                        DataRow row = Data.NewRow();
                        row["ID"] = Result["ID"];
                        row["CLIENT_ID"] = Result["CLIENT_ID"];
                        row["CLIENT_NAME"] = Result["CLIENT_NAME"];
                        row["WAYBILL_NUM"] = Result["WAYBILL_NUM"];
                        row["TRANSFER_NUM"] = Result["TRANSFER_NUM"];
                        row["VOLUMETRIC_WEIGHT"] = Result["VOLUMETRIC_WEIGHT"];
                        row["SCALE_WEIGHT"] = Result["SCALE_WEIGHT"];
                        row["WEIGHT"] = Result["WEIGHT"];
                        row["TOTAL_AMOUNT"] = Result["TOTAL_AMOUNT"];
                        row["DES"] = Result["DES"];
                        row["SERVICE_TYPE_NAME"] = Result["SERVICE_TYPE_NAME"];
                        row["EXPRESS_MODEL_NAME"] = Result["EXPRESS_MODEL_NAME"];
                        row["OPER_MEMO"] = Result["OPER_MEMO"];
                        row["IsSelected"] = false;
                        Data.Rows.Add(row);
                        // Clearing the selection makes Print use WaybillNum. Print runs before the
                        // ClearData call at the end of Save, while WaybillNum is still set. Print
                        // opens a modal dialog, so Save waits until it closes.
                        if (SettingValue.IsAutoPrint)
                        {
                            Row = null;
                            Print();
                        }
                    }
                    // Code 100 is the plain success case. It photographs the parcel, reloads the
                    // order and appends the row exactly as code 1 does.
                    if (Converter.Convert<int?>(resultJson.Data.Code) == 100)
                    {
                        IsSuccess = true;
                        Message = Speech.Setting.CheckIn.InputSuccess;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.InputSuccess);
                        Snapshot(Converter.Convert<int?>(resultJson.Data.Value));

                        var sql = @"
                    select 
                           t1.id,
                           t1.client_id,
                           t1.des,
                           t2.name               as client_name,
                           t1.service_type_id,
                           t3.name               as service_type_name,
                           t1.express_model_code,
                           t4.name               as express_model_name,
                           t1.waybill_num,
                           t1.transfer_num,
                           t1.volumetric_weight,
                           t1.scale_weight,
                           t1.weight,
                           t1.total_amount,
                           t1.oper_memo
                      from t_order t1
                      left join t_client t2
                        on t1.client_id = t2.id
                      left join t_service_type t3
                        on t1.service_type_id = t3.id
                      left join t_express_model t4
                        on t1.express_model_code = t4.code
                     where t1.id = ?
                ";
                        Dictionary<string, object> Result = DataRequest.QueryDictionary(sql, new object[] { Converter.Convert<int>(resultJson.Data.Value) });

                        DataRow row = Data.NewRow();
                        row["ID"] = Result["ID"];
                        row["CLIENT_ID"] = Result["CLIENT_ID"];
                        row["CLIENT_NAME"] = Result["CLIENT_NAME"];
                        row["WAYBILL_NUM"] = Result["WAYBILL_NUM"];
                        row["TRANSFER_NUM"] = Result["TRANSFER_NUM"];
                        row["VOLUMETRIC_WEIGHT"] = Result["VOLUMETRIC_WEIGHT"];
                        row["SCALE_WEIGHT"] = Result["SCALE_WEIGHT"];
                        row["WEIGHT"] = Result["WEIGHT"];
                        row["TOTAL_AMOUNT"] = Result["TOTAL_AMOUNT"];
                        row["DES"] = Result["DES"];
                        row["SERVICE_TYPE_NAME"] = Result["SERVICE_TYPE_NAME"];
                        row["EXPRESS_MODEL_NAME"] = Result["EXPRESS_MODEL_NAME"];
                        row["OPER_MEMO"] = Result["OPER_MEMO"];
                        row["IsSelected"] = false;
                        Data.Rows.Add(row);
                        if (SettingValue.IsAutoPrint)
                        {
                            Row = null;
                            Print();
                        }
                    }
                    if (Converter.Convert<int?>(resultJson.Data.Code) == -1)
                    {
                        // Code -1 asks for sizes. It enables editing and moves the focus to the
                        // size fields so the operator can enter them and run SaveCommand again.
                        IsSuccess = false;
                        Message = Speech.Setting.CheckIn.SizeRequired;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.SizeRequired);
                        IsSizeFocus = true;
                        IsEnabled = true;

                        // Result here is the property holding NOInput's pre-order row, which is
                        // the only source of MANAGER_NAME. For example, a VolumetricMethod of 5000
                        // appears as "÷5000" and a pre-order weight of 1.2 appears as "1.2KG".
                        Attributes = new Dictionary<string, object>()
                                {
                                    { Language.Get("Lang.Des"),Result["DES"]},
                                    { Language.Get("Lang.Client"),"["+Result["CLIENT_ID"]+"]"+Result["CLIENT_NAME"]},
                                    { Language.Get("Lang.HandlePerson"),Result["MANAGER_NAME"]},
                                    { Language.Get("Lang.WaybillNumber"),Result["WAYBILL_NUM"]},
                                    { Language.Get("Lang.ExpressModel"),Result["EXPRESS_MODEL_NAME"]},
                                    { Language.Get("Lang.PreWeight"),Result["WEIGHT"]+"KG"},
                                    { Language.Get("Lang.BubbleCountingMethod"),"÷"+VolumetricMethod},
                                    { Language.Get("Lang.VolumetricType"),VolumetricTypeStr},
                                    
                                };
                        // Returning here skips ClearData, so the waybill, weight and Attributes
                        // stay for the resubmission.
                        return;
                    }

                    // Code 2 speaks the "pass required" prompt and then falls through to
                    // ClearData.
                    if (Converter.Convert<int?>(resultJson.Data.Code) == 2)
                    {
                        IsSuccess = false;
                        Message = Speech.Setting.CheckIn.PassRequired;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.PassRequired);
                    }

                    // Code 3 shows a modal dialog and leaves IsSuccess unchanged. It also falls
                    // through to ClearData.
                    if (Converter.Convert<int?>(resultJson.Data.Code) == 3)
                    {
                        Message = Language.Get("Lang.Speech.CheckIn.AbnormalCost");
                        MessageBox.Show(Message);
                    }
                }
                else
                {
                    // The server's own message is shown, while only a generic failure phrase is
                    // spoken.
                    IsSuccess = false;
                    Message = resultJson.Message;
                    Speech.SpeakAsync(Language.Get("Lang.DoFailed"));
                }
                // Reached after codes 1, 100, 2 and 3, after any code not listed above, and after
                // a non-success status. Only code -1, a blank waybill, a null response and an
                // exception skip this reset.
                ClearData();

            }
            catch (Exception e)
            {
                // An exception keeps all inputs, because the catch does not call ClearData.
                Speech.SpeakAsync(Speech.Setting.Exception);
                MessageBox.Show(e.Message);
            }
        }

        public bool Save2(string jsonStr)
        {
            return true;
        }

        public void Comfirm()
        {
            Save();
        }

        public void Client()
        {
            // Cancelling the dialog keeps the previously selected client.
            ClientSelectWindow clientSelectWindow = new ClientSelectWindow();
            bool? dialog = clientSelectWindow.ShowDialog();
            if (dialog == true)
            {
                ClientId = clientSelectWindow.ClientId;
                ClientName = clientSelectWindow.ClientName;
            }
        }

        public string VerifyTheData(string WaybillNum)
        {
            string tips = "";
            Dictionary<string, object> Dictionary = new Dictionary<string, object>();
            // The same number is checked against both the waybill and the transfer column,
            // whatever InputType is set to. An order found under either one blocks a new check-in.
            var sql = "select t.waybill_num,t.create_date from t_order t where t.waybill_num=? or t.transfer_num=?";
            Dictionary = DataRequest.QueryDictionary(sql, new object[] { WaybillNum, WaybillNum });
            if (Dictionary != null && Dictionary["WAYBILL_NUM"] != null)
            {
                // For example, a hit created at 9:05 gives the number, the localized "Ordered"
                // text, a space, the localized label, ":" and "2024-01-02 09:05"-style time.
                tips = WaybillNum + Language.Get("Lang.Ordered") + " " + Language.Get("Lang.OperationTime") + ":" + Converter.Convert<DateTime>(Dictionary["CREATE_DATE"]).ToString("yyyy-MM-dd HH:mm");
            }
            return tips;
        }

        public void WeightInput()
        {
            if (SettingValue.IsReadWeight)
            {
                // A null ScaleWeight makes the comparison false, so nothing is spoken without a
                // weight.
                if (ScaleWeight > 0)
                {
                    Speech.SpeakAsync(Language.Get("Lang.Weight") + ScaleWeight);
                }
            }
        }

        /// <summary>
        /// Works only when the electronic balance setting is on. The first reading sets ScaleWeight
        /// with counter 0. Each later identical non-zero reading increments counter, and the 11th
        /// repeat makes it greater than 10, which triggers one announcement. Setting counter to -1
        /// stops further counting until a different weight resets it to 0.
        /// </summary>
        private void ReceiveWeight(decimal weight)
        {
            if (!SettingValue.IsElectronicBalanceWeight)
                return;
            if (ScaleWeight == weight && weight != 0)
            {
                if (counter != -1)
                    counter++;
            }
            else
            {
                counter = 0;
            }
            if (counter > 10)
            {
                counter = -1;
                Weight = 0.8M;
                Speech.SpeakAsync(Language.Get("Weight") + Weight + Language.Get("KG"));

            }
            // ScaleWeight is assigned last so the comparison above uses the previous reading.
            ScaleWeight = weight;
        }

        public void Setting()
        {
            OrderInputPreSettingWindow orderInputPreSettingWindow = new OrderInputPreSettingWindow();
            var dg = orderInputPreSettingWindow.ShowDialog();
            if (dg == true)
            {
                // The settings window may have changed the balance flag. Raising the event makes
                // bindings read it again through SettingValue.
                RaisePropertyChanged("IsElectronicBalanceWeight");
            }
        }

        /// <summary>
        /// 关联的预下单详情
        /// </summary>
        public void PreOrder()
        {
            string WaybillNumber = "";
            Dictionary<string, object> Dictionary = new Dictionary<string, object>();
            // Unlike Print, this prefers the current scan's WaybillNum and reads the selected row
            // only when WaybillNum is empty.
            if (!string.IsNullOrEmpty(WaybillNum))
            {
                WaybillNumber = WaybillNum;
            }
            else
            {
                if (Row == null)
                {
                    MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                    return;
                }
                WaybillNumber = Converter.Convert<string>(Row["WAYBILL_NUM"]);
            }
            try
            {
                var sql = "select t.id,t.client_id from t_order_pre t where t.waybill_num=?";
                Dictionary = DataRequest.QueryDictionary(sql, new object[] { WaybillNumber });
                // Any failure in the lookup or in opening the window is caught below and shown in
                // a message box.
                int? id = Converter.Convert<int?>(Dictionary["ID"]);
                int? clientId = Converter.Convert<int?>(Dictionary["CLIENT_ID"]);

                PreRecordEditWindow preRecordEditWindow = new PreRecordEditWindow();
                (preRecordEditWindow.DataContext as PreRecordEditViewModel).Id = id;
                (preRecordEditWindow.DataContext as PreRecordEditViewModel).ClientId = clientId;
                (preRecordEditWindow.DataContext as PreRecordEditViewModel).WaybillNumber = WaybillNumber;
                var dg = preRecordEditWindow.ShowDialog();
                if (dg == true)
                { }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// 获取拍照信息
        /// </summary>
        public void Snapshot(int? OrderId)
        {
            string Image = "";
            // Nothing happens unless Capture has opened the camera window.
            if (_videoCaptureWindow == null)
            {
            }
            else
            {
                //返回图片的路径地址
                string path = _videoCaptureWindow.Capture();
                // The image file is read and Base64-encoded on the calling thread. Only the upload
                // runs in the background.
                var data = new
                {
                    orderId = Converter.Convert<int>(OrderId),
                    image = Convert.ToBase64String(File.ReadAllBytes(path))
                };
                Image = Image + "存入本地图片：" + path + "\r\n本地图片转为Base64：" + data.image.ToString();
                var json = JsonConvert.SerializeObject(data);

                // Makes up to two attempts. An exception waits 500 ms before the next attempt,
                // while a non-success status retries at once. When both attempts fail, the local
                // image file is left in place.
                Thread thread = new Thread(delegate ()
                {
                    int retryNum = 0;
                    while (retryNum < 2)
                    {
                        try
                        {
                            Result<int?> result = DataRequest.Post<int?>("/order/addImage", json);
                            Image = Image + "传给接口的参数：" + json.ToString() + "\r\n";
                            Image = Image + "接口【/order/addImage】返回数据：" + result.Status + "\r\n";
                            // Image collects the local path, the Base64 text, the request JSON and
                            // the response status. Each attempt that gets a response appends to it
                            // and writes it to the log.
                            logger.Debug(Image);
                            if (result.Status == "success")
                            {
                                try
                                {
                                    // The local image is deleted only after a successful upload,
                                    // and a failed delete is ignored.
                                    File.Delete(path);
                                }
                                catch (Exception e)
                                {

                                }
                                return;
                            }
                        }
                        catch (Exception e)
                        {
                            Thread.Sleep(500);
                        }
                        retryNum++;
                    }
                });
                // As a background thread, it does not keep the process alive if the application
                // exits while an upload is pending.
                thread.IsBackground = true;
                thread.Start();
                return;
            }

        }
        public void Export()
        {
            // Each column pairs a localized header with a Data column name. ID, CLIENT_ID and
            // IsSelected are not exported.
            List<ExcelGridTextColumn> columns = new List<ExcelGridTextColumn>();
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ClientName"), "CLIENT_NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.TransportNumber"), "TRANSFER_NUM"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.VolumeWeight"), "VOLUMETRIC_WEIGHT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Weighing"), "SCALE_WEIGHT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.PriceWeight"), "WEIGHT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Fee"), "TOTAL_AMOUNT"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.Des"), "DES"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "EXPRESS_MODEL_NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.ServiceType"), "SERVICE_TYPE_NAME"));
            columns.Add(new ExcelGridTextColumn(Language.Get("Lang.OperationMemo"), "OPER_MEMO"));

            ExportUtils.ToExcel(Data, columns, Language.Get("Lang.CheckIn"));
        }

        public void Capture()
        {
            // Only one camera window exists at a time. Its Closed handler clears the field so
            // Snapshot stops taking photos and the next Capture opens a fresh window.
            if (_videoCaptureWindow == null)
            {
                _videoCaptureWindow = new VideoCaptureWindow();
                _videoCaptureWindow.Closed += (object sender, EventArgs e) =>
                {
                    _videoCaptureWindow = null;
                };
                _videoCaptureWindow.Show();
            }
        }

        private void Print()
        {
            try
            {
                string waybillNum = string.Empty;
                // A selected grid row takes precedence over the parcel just scanned. The automatic
                // print after Save clears the selection first, so it prints the parcel just saved.
                if (Row != null)
                {
                    waybillNum = Row["WAYBILL_NUM"].ToString();
                }
                else
                {
                    waybillNum = WaybillNum;
                }
                // A DBNull waybill in the selected row becomes "" through ToString and is stopped
                // here as well.
                if (string.IsNullOrWhiteSpace(waybillNum))
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }

                Dictionary<string, object> jsonObj = new Dictionary<string, object>();
                // The dialog collects paper size, order source and template name. The label is
                // requested only when the dialog returns true.
                PrintWindow window = new PrintWindow();
                (window.DataContext as PrintViewModel).PaperSizeVisi = "Visible";
                (window.DataContext as PrintViewModel).OrderVisi = "Visible";
                (window.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";
                (window.DataContext as PrintViewModel).Type = "ORDER";
                var dg = window.ShowDialog();
                if (dg == true)
                {
                    string PaperSize = (window.DataContext as PrintViewModel).PaperSize;
                    string OrderSource = (window.DataContext as PrintViewModel).OrderSource;
                    string templeteName = (window.DataContext as PrintViewModel).LableName;
                    //data参数
                    jsonObj.Add("waybillNum", waybillNum);
                    jsonObj.Add("size", PaperSize);
                    jsonObj.Add("type", "PDF");
                    jsonObj.Add("source", OrderSource);
                    jsonObj.Add("labelName", templeteName);

                    string json = JsonConvert.SerializeObject(jsonObj);
                    // The "/label" endpoint is expected to return the PDF as Base64 text in Data.
                    Result<string> resultJson = DataRequest.Post<string>("/label", json);
                    if (resultJson.Status == "success" && !string.IsNullOrEmpty(resultJson.Data))
                    {
                        string curPath = Environment.CurrentDirectory;
                        string directoryPath = curPath + "\\DownloadTemplate";
                        // The name combines a fixed prefix, WaybillNum and a second-resolution
                        // timestamp, so repeated prints of one parcel produce separate files in
                        // DownloadTemplate under the current directory.
                        string filePath = directoryPath + "\\面单-" + WaybillNum + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
                        byte[] pdfContents = new byte[0];

                        // Spaces are turned back into '+' before decoding, because '+' is a Base64
                        // character and a space is not.
                        resultJson.Data = resultJson.Data.Replace(' ', '+');
                        MemoryStream m = new MemoryStream(Convert.FromBase64String(resultJson.Data));
                        pdfContents = m.ToArray();
                        //写入本地pdf
                        try
                        {
                            //判断文件夹是否存在
                            bool isExist = Directory.Exists(directoryPath);
                            if (!isExist)
                            {
                                //如果不存在 创建文件夹
                                Directory.CreateDirectory(directoryPath);
                            }
                            //创建文件
                            FileStream f = File.Create(filePath);
                            f.Close();

                            // FileMode.Create writes the decoded bytes over the empty file created
                            // just above.
                            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                            {
                                fs.Write(pdfContents, 0, pdfContents.Length);
                                fs.Flush();
                                fs.Close();
                            }
                            PdfDocument pdf = new PdfDocument();
                            pdf.LoadFromFile(filePath);
                            // Opens the saved PDF with the shell's default handler for that file
                            // type.
                            Process.Start(filePath);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.PrintFail") + resultJson.Message);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
