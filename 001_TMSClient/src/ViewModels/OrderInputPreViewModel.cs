/*
 * Runs a weigh-in screen. An operator scans or types a number, and the code finds the matching
 * pre-recorded order, checks the scale weight and express-model data, then posts to
 * "/order/addByPre" to create the real order and adds that order to the grid table Data. NOInput
 * handles a scan: it fills Result, the volumetric fields and the express, service and description
 * texts, then calls Save. Save branches on the server's code, may take a camera snapshot and print
 * a label, and ends with ClearData. A "-1" answer keeps the form filled and enabled so dimensions
 * can be entered and sent again through SaveCommand. Scale readings arrive in ReceiveWeight, which
 * fills ScaleWeight and speaks a weight once it holds steady, while the camera window field is
 * shared by Init, Capture, Unloaded and Snapshot.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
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
using TMS.Client.Views.CS;
using TMS.Client.Views.OM;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 称重入件
    /// </summary>
    public class OrderInputPreViewModel : NotificationObject
    {
        /// <summary>
        /// Camera window shared by Init, Capture, Snapshot and Unloaded; its Closed handler sets
        /// this back to null, so null means no live window and Snapshot then takes no photo.
        /// </summary>
        private VideoCaptureWindow _videoCaptureWindow;
        /// <summary>
        /// Row from the last pre-order lookup in NOInput, keyed by upper-case column names; Save's
        /// "-1" branch reads it to build Attributes.
        /// </summary>
        private Dictionary<string, object> _result;
        private string _volumetricTypeStr;//类型
        private int? _volumetricValidated;
        /// <summary>
        /// Turned on only when Save gets a "-1" answer, and turned off again by ClearData.
        /// </summary>
        private bool _isEnabled = false;
        /// <summary>
        /// Replaced in NOInput only when the found record has a non-empty code, and ClearData never
        /// resets it, so a record without a code is saved with the code left from an earlier
        /// parcel.
        /// </summary>
        private string _expressModelCode;//上一次成功操作运单对应快件类型
        private DataTable _data;
        private DataRowView _row;
        private string _expressName;
        private string _serviceType;
        private string _des;
        private string _no;
        private string _waybillNum;

        private int? _clientId;
        private string _clientName;
        private bool _isSizeFocus;
        private int? _length;
        private int? _width;
        private int? _height;
        private decimal? _scaleWeight;
        private string _scaleWeightText;
        /// <summary>
        /// Set only by ReceiveWeight once a reading has held steady; Save posts ScaleWeight, not
        /// this value.
        /// </summary>
        private decimal? _weight;
        private string _memo;
        private string _message;
        private bool? _isSuccess;

        /// <summary>
        /// Bit flags that choose which number columns NOInput matches the scanned text against; the
        /// default adds both flags, so a scan matches either the waybill or the transfer number.
        /// The bit with value 4 also limits the lookup to ClientId (see FilterClient).
        /// </summary>
        private int _inputType = (int)InputTypeEnum.WAYBILL_NUM + (int)InputTypeEnum.TRANSFER_NUM;//系统录入

        /// <summary>
        /// Number of identical non-zero scale readings in a row seen by ReceiveWeight; -1 marks
        /// that the current steady weight has already been spoken.
        /// </summary>
        private int counter = 0;

        private Dictionary<string, object> _attributes;

        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
        public DelegateCommand PrintCommand { get; private set; }
        public DelegateCommand SettingCommand { get; private set; }
        public DelegateCommand NOInputCommand { get; private set; }
        public DelegateCommand WeightInputCommand { get; private set; }
        public DelegateCommand ShowOrderPreCommand { get; private set; }
        public DelegateCommand DetailCommand { get; private set; }
        public DelegateCommand CaptureCommand { get; private set; } //拍照按钮
        public DelegateCommand TestCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand UnloadedCommand { get; private set; }
        public DelegateCommand InitCommand { get; private set; }

        public Dictionary<string, object> Result
        {
            get { return _result; }
            set
            {
                _result = value;
                RaisePropertyChanged("Result");
            }
        }

        public string VolumetricTypeStr
        {
            get { return _volumetricTypeStr; }
            set
            {
                _volumetricTypeStr = value;
                RaisePropertyChanged("VolumetricTypeStr");
            }
        }

        public int? VolumetricValidated
        {
            get { return _volumetricValidated; }
            set
            {
                _volumetricValidated = value;
                RaisePropertyChanged("VolumetricValidated");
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

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                RaisePropertyChanged("IsEnabled");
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

        /// <summary>
        /// Selected grid row; Detail, PreOrder and Print read it, and Save's auto-print sets it to
        /// null.
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        public string ExpressName
        {
            get { return _expressName; }
            set
            {
                _expressName = value;
                RaisePropertyChanged("ExpressName");
            }
        }

        public string ServiceType
        {
            get { return _serviceType; }
            set
            {
                _serviceType = value;
                RaisePropertyChanged("ServiceType");
            }
        }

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
        /// Text scanned or typed by the operator; each rejection in NOInput blanks it, and so does
        /// ClearData.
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
        /// Waybill number of the pre-order found by NOInput, which Save posts; ClearData empties
        /// it.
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

        public bool IsSizeFocus
        {
            get { return _isSizeFocus; }
            set
            {
                _isSizeFocus = value;
                RaisePropertyChanged("IsSizeFocus");
            }
        }

        public int? Length
        {
            get { return _length; }
            set
            {
                _length = value;
                RaisePropertyChanged("Length");
            }
        }

        public int? Width
        {
            get { return _width; }
            set
            {
                _width = value;
                RaisePropertyChanged("Width");
            }
        }

        public int? Height
        {
            get { return _height; }
            set
            {
                _height = value;
                RaisePropertyChanged("Height");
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

        public string ScaleWeightText
        {
            get { return _scaleWeightText; }
            set
            {
                _scaleWeightText = value;
                RaisePropertyChanged("ScaleWeightText");
                // Keeps ScaleWeight in step with the text: "1.25" gives 1.25, while "", null or
                // non-numeric text gives null; decimal.TryParse follows the current culture's
                // number format.
                decimal weight;
                if (decimal.TryParse(_scaleWeightText, out weight))
                {
                    ScaleWeight = weight;
                }
                else
                {
                    ScaleWeight = null;
                }
            }
        }

        public decimal? Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                RaisePropertyChanged("Weight");
            }
        }

        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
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
                // FilterClient is derived from InputType, so its change notice is raised here as
                // well, letting bindings refresh.
                RaisePropertyChanged("FilterClient");
            }
        }

        public bool FilterClient
        {
            // True when the bit with value 4 is set: InputType 7 gives 7 & 4 = 4, so true; 3 gives
            // 0, so false.
            get { return (InputType & 4) == 4; }
        }

        public bool IsElectronicBalanceWeight
        {
            // Read through SettingValue on every access; Setting raises the change notice after
            // its dialog is accepted, since nothing else here is told when the stored value
            // changes.
            get { return SettingValue.IsElectronicBalanceWeight; }
        }

        private OrderInputPreSettingModel SettingValue
        {
            // Not cached in this class: each access calls SerializeUtils.Get, so every setting
            // check in NOInput, Save and ReceiveWeight goes through it again.
            get { return SerializeUtils.Get<OrderInputPreSettingModel>(); }
        }

        /// <summary>
        /// Set in NOInput from the pre-order's express model, 0 when that column is null; the
        /// attributes panel shows it as the divisor.
        /// </summary>
        public int? VolumetricMethod { get; set; }

        /// <summary>
        /// From VOLUMETRIC_RATIO of the pre-order's express model, 0 when that column is null.
        /// </summary>
        public decimal? VolumetricRate { get; set; }

        /// <summary>
        /// From VOLUMETRIC_TYPE, set to CubicWeight when that column is null.
        /// </summary>
        public int VolumetricType { get; set; }

        /// <summary>
        /// Binds each command to its handler and subscribes to the scale and size-counter data
        /// events, so readings reach this instance from construction on.
        /// </summary>
        public OrderInputPreViewModel()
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

            // 注册称重数据处理
            ElectronicBalanceSerialPort.DataReceived += ReceiveWeight;
            // 注册体积称数据处理
            SizeCountingHelper.DataReceived += ReceiveSizeCountingData;

            // Grid table: Save appends one row per created order and Export writes it out; columns
            // added without a type are string columns, and IsSelected is the one bool column.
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
        /// Closing fires the window's Closed handler, which nulls the field, so a later Init or
        /// Capture opens a new window.
        /// </summary>
        private void Unloaded()
        {
            if (_videoCaptureWindow != null)
                _videoCaptureWindow.Close();
        }

        /// <summary>
        /// Opens the camera window only when none is live, so repeated calls keep a single window;
        /// Capture does the same.
        /// </summary>
        private void Init()
        {
            if (_videoCaptureWindow == null)
            {
                _videoCaptureWindow = new VideoCaptureWindow();
                // Nulling the field on close lets Snapshot see that no camera is open and lets the
                // next Init or Capture build a new window.
                _videoCaptureWindow.Closed += new EventHandler((sender, e) => { _videoCaptureWindow = null; });
                _videoCaptureWindow.Show();
            }

        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            // Resets the per-parcel inputs; setting ScaleWeightText to "" also sets ScaleWeight to
            // null through its setter. ExpressName, ServiceType, Des, ExpressModelCode and the
            // volumetric fields keep their values, and Data keeps its rows.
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
            // Turning IsEnabled off and dropping Attributes ends the size-entry state that Save's
            // "-1" branch turns on.
            IsEnabled = false;
            Attributes = null;//清空上次快件信息
        }

        /// <summary>
        /// 运单详情
        /// </summary>
        public void Detail()
        {
            // Needs a selected grid row; the order editor opens modally with that row's ID, client
            // and waybill number, and without a row only a prompt is shown.
            int? ID = null;
            int? CLIENT_ID = null;
            string WAYBILL_NUM = null;
            if (Row != null)
            {
                ID = Converter.Convert<int?>(Row["ID"]);
                CLIENT_ID = Converter.Convert<int?>(Row["CLIENT_ID"]);
                WAYBILL_NUM = Converter.Convert<string>(Row["WAYBILL_NUM"]);
                OrderEditingWindow window = new OrderEditingWindow();
                (window.DataContext as OrderEditingViewModel).Id = ID;
                (window.DataContext as OrderEditingViewModel).Num = WAYBILL_NUM;
                (window.DataContext as OrderEditingViewModel).ClientId = CLIENT_ID;
                window.ShowDialog();
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }


        /// <summary>
        /// 扫描输入/手动输入运单
        /// </summary>
        public void NOInput()
        {
            // Each rejection below follows one pattern: mark failure, show and speak a message,
            // then blank NO and the weight so the next scan starts clean. Because of the order of
            // checks, a missing number is reported before a missing weight, and both before any
            // database access.
            try
            {

                if (string.IsNullOrEmpty(NO))
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.ScanWaybillNumber");
                    Speech.SpeakAsync(Message);
                    NO = "";
                    ScaleWeightText = "";

                    ScaleWeight = null;
                    return;
                }

                // A null or non-positive weight stops here, so a parcel is never submitted without
                // a scale reading; 0 or -0.5 are both rejected.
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

                // A non-empty answer means the number already exists on a created order, as either
                // waybill or transfer number, so one parcel cannot be checked in twice.
                string WaybillNumValidate = VerifyTheData(NO.Trim());
                if (WaybillNumValidate != "")
                {
                    IsSuccess = false;
                    Message = WaybillNumValidate;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.OrderProcessed);
                    NO = "";
                    ScaleWeightText = "";

                    ScaleWeight = null;
                    return;
                }

                // All joins are left joins, so a pre-order with no client, service type, express
                // model or price still returns a row, with those columns null; the volumetric
                // columns come from the express model and are checked below.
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

                // Placeholders are positional, so args must be added in the same order as the "?"
                // marks: one copy of NO for each enabled number flag, then ClientId last.
                List<object> args = new List<object>();
                string Js = "";
                if ((int)(InputType & (int)InputTypeEnum.WAYBILL_NUM) == (int)InputTypeEnum.WAYBILL_NUM)
                {
                    Js += "or t.waybill_num = ? ";
                    args.Add(NO);
                }

                if ((int)(InputType & (int)InputTypeEnum.TRANSFER_NUM) == (int)InputTypeEnum.TRANSFER_NUM)
                {
                    Js += "or t.transfer_num = ? ";
                    args.Add(NO);
                }

                // Every fragment starts with "or", and Substring(2) drops the first one. With both
                // flags, Js is "or t.waybill_num = ? or t.transfer_num = ? " and the clause
                // becomes "and ( t.waybill_num = ? or t.transfer_num = ? )". At least one flag
                // must be set: with neither, Js is empty, Substring throws, and the catch shows
                // the exception text.
                sql += " and (" + Js.Substring(2) + ") ";

                if (FilterClient)
                {
                    sql += @" and t.client_id = ?";
                    // ClientId comes from the Client dialog; with FilterClient on, only a
                    // pre-order of that client matches.
                    args.Add(ClientId);
                }

                Result = DataRequest.QueryDictionary(sql, args.ToArray());
                // Null here means no pre-order matched the number and filters.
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

                int? PIECES = Converter.Convert<int?>(Result["PIECES"]);

                // Multi-piece orders are refused on this screen, while a null PIECES compares as
                // false and passes. Brackets are stripped only from the spoken text; Message still
                // shows them.
                if (PIECES > 1)
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.Validate.MultiplePieceTips");
                    Speech.SpeakAsync(Message.Replace("【", "").Replace("】", "").Replace("[", "").Replace("]", ""));
                    NO = "";
                    ScaleWeightText = "";

                    ScaleWeight = null;
                    return;
                }

                // Taken from the record, so a scanned transfer number is still saved under the
                // pre-order's waybill number.
                WaybillNum = Converter.Convert<string>(Result["WAYBILL_NUM"]);

                VolumetricValidated = Converter.Convert<int?>(Result["VOLUMETRIC_VALIDATED"]);

                // A null method or ratio falls back to 0, so the non-nullable conversions below
                // never get a null.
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

                // VolumetricTypeStr is set only for a null type (label 0) or CubeWeight (label 1);
                // any other type keeps the previous parcel's text. A null type also gets a default
                // here, but the check further down rejects that record before any save.
                if (Converter.Convert<decimal?>(Result["VOLUMETRIC_TYPE"]) == null)
                {
                    VolumetricType = (int)VolumetricTypeEnum.CubicWeight;
                    VolumetricTypeStr = Language.Get("Lang.Enum.VolumetricType.0");
                }
                else
                {
                    VolumetricType = Converter.Convert<int>(Result["VOLUMETRIC_TYPE"]);
                    if (VolumetricType == (int)VolumetricTypeEnum.CubeWeight)
                    {
                        VolumetricTypeStr = Language.Get("Lang.Enum.VolumetricType.1");
                    }
                }

                // Each text is replaced only when the record has one, so an empty column keeps the
                // earlier parcel's value, and the voice prompts below read that value too.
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

                //语音
                if (SettingValue.IsReadExpressModel)
                {
                    if (!string.IsNullOrEmpty(ExpressName))
                        Speech.SpeakAsync(ExpressName);
                }

                if (SettingValue.IsReadServiceType)
                {
                    if (!string.IsNullOrEmpty(ServiceType))
                        Speech.SpeakAsync(ServiceType);
                }

                if (SettingValue.IsReadDes)
                {
                    if (!string.IsNullOrEmpty(Des))
                        Speech.SpeakAsync(Des);
                }

                // The weight is spoken only when present and non-zero, in its decimal text form,
                // for example "1.25".
                if (SettingValue.IsReadWeight)
                {
                    if (ScaleWeight != null && ScaleWeight != 0)
                        Speech.SpeakAsync(ScaleWeight.ToString());
                }

                // The prompts above are spoken first; a record whose express model has no
                // volumetric type, such as one whose left join to t_express_model found nothing,
                // is then rejected instead of saved.
                if (Converter.Convert<int?>(Result["VOLUMETRIC_TYPE"]) == null)
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.CheckExpressCode");
                    Speech.SpeakAsync(Message);
                    NO = "";
                    ScaleWeightText = "";

                    ScaleWeight = null;
                    return;
                }

                // Reached only after every check has passed; Save posts the ScaleWeight held at
                // this moment.
                Save();
            }
            catch (Exception ex)
            {
                // Any exception during the lookup, including a database failure, only shows its
                // text; this path leaves NO and the weight as they are.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            {
                // Json.NET writes these member names unchanged as the JSON keys, so renaming one
                // changes the request; the dimensions stay null until the operator fills them in
                // after a "-1" answer.
                var param = new
                {
                    waybillNum = Converter.Convert<string>(WaybillNum),
                    length = Converter.Convert<int?>(Length),
                    width = Converter.Convert<int?>(Width),
                    height = Converter.Convert<int?>(Height),
                    scaleWeight = Converter.Convert<decimal?>(ScaleWeight),
                    memo = Converter.Convert<string>(Memo),
                    expressModelCode = ExpressModelCode
                };
                // With no waybill number, for example when confirm is pressed before any lookup or
                // after ClearData, nothing is posted and the form stays as it is.
                if (string.IsNullOrWhiteSpace(param.waybillNum))
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.Tips.DataRequired");
                    return;
                }

                try
                {
                    string str = Newtonsoft.Json.JsonConvert.SerializeObject(param);

                    Result<ReturnData> result = DataRequest.Post<ReturnData>("/order/addByPre", str);

                    // A null result returns before ClearData, so the entered data stays on screen.
                    if (result == null)
                    {
                        return;
                    }
                    if (result.Status == "success")
                    {
                        // Code 1: the order is created and a size warning is spoken; then, in
                        // order, the photo is taken, the grid row is added and the label may be
                        // printed.
                        if (Converter.Convert<int>(result.Data.Code) == 1)
                        {
                            IsSuccess = true;
                            Message = Speech.Setting.CheckIn.SizeRequiredWarn;
                            Speech.SpeakAsync(Speech.Setting.CheckIn.SizeRequiredWarn);

                            // The server's Data.Value is taken as the new order's ID, both for the
                            // photo upload and for the lookup below.
                            Snapshot(Converter.Convert<int?>(result.Data.Value));

                            string orderSql = @"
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
                            // Reloads the created order with its client, service type and express
                            // model names joined, so the grid shows the values stored for it, such
                            // as volumetric weight, charge weight and total amount.
                            Dictionary<string, object> order = DataRequest.QueryDictionary(orderSql, new object[] { Converter.Convert<int>(result.Data.Value) });
                            // Values are copied column by column; the keys are the upper-case
                            // column names the query returns, and each new row starts unselected.
                            DataRow row = Data.NewRow();
                            row["ID"] = order["ID"];
                            row["CLIENT_ID"] = order["CLIENT_ID"];
                            row["CLIENT_NAME"] = order["CLIENT_NAME"];
                            row["WAYBILL_NUM"] = order["WAYBILL_NUM"];
                            row["TRANSFER_NUM"] = order["TRANSFER_NUM"];
                            row["VOLUMETRIC_WEIGHT"] = order["VOLUMETRIC_WEIGHT"];
                            row["SCALE_WEIGHT"] = order["SCALE_WEIGHT"];
                            row["WEIGHT"] = order["WEIGHT"];
                            row["TOTAL_AMOUNT"] = order["TOTAL_AMOUNT"];
                            row["DES"] = order["DES"];
                            row["SERVICE_TYPE_NAME"] = order["SERVICE_TYPE_NAME"];
                            row["EXPRESS_MODEL_NAME"] = order["EXPRESS_MODEL_NAME"];
                            row["OPER_MEMO"] = order["OPER_MEMO"];
                            row["IsSelected"] = false;

                            Data.Rows.Add(row);

                            // Auto-print runs before ClearData, while WaybillNum still holds this
                            // parcel. The grid selection is cleared so Print uses that number.
                            if (SettingValue.IsAutoPrint)
                            {
                                Row = null;
                                Print();
                            }
                        }
                        // Code 100: plain success; the steps are those of the code-1 branch, with
                        // a different spoken message.
                        if (Converter.Convert<int?>(result.Data.Code) == 100)
                        {
                            IsSuccess = true;
                            Message = Speech.Setting.CheckIn.InputSuccess;
                            Speech.SpeakAsync(Speech.Setting.CheckIn.InputSuccess);

                            Snapshot(Converter.Convert<int?>(result.Data.Value));

                            string orderSql = @"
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
                            Dictionary<string, object> order = DataRequest.QueryDictionary(orderSql, new object[] { Converter.Convert<int>(result.Data.Value) });
                            DataRow row = Data.NewRow();
                            row["ID"] = order["ID"];
                            row["CLIENT_ID"] = order["CLIENT_ID"];
                            row["CLIENT_NAME"] = order["CLIENT_NAME"];
                            row["WAYBILL_NUM"] = order["WAYBILL_NUM"];
                            row["TRANSFER_NUM"] = order["TRANSFER_NUM"];
                            row["VOLUMETRIC_WEIGHT"] = order["VOLUMETRIC_WEIGHT"];
                            row["SCALE_WEIGHT"] = order["SCALE_WEIGHT"];
                            row["WEIGHT"] = order["WEIGHT"];
                            row["TOTAL_AMOUNT"] = order["TOTAL_AMOUNT"];
                            row["DES"] = order["DES"];
                            row["SERVICE_TYPE_NAME"] = order["SERVICE_TYPE_NAME"];
                            row["EXPRESS_MODEL_NAME"] = order["EXPRESS_MODEL_NAME"];
                            row["OPER_MEMO"] = order["OPER_MEMO"];
                            row["IsSelected"] = false;

                            Data.Rows.Add(row);

                            if (SettingValue.IsAutoPrint)
                            {
                                Row = null;
                                Print();
                            }
                        }
                        // Code -1: the server needs dimensions. The method returns before
                        // ClearData, so the number and weight stay, focus moves to the size inputs
                        // and editing is enabled; the operator fills them in and presses confirm
                        // to post again. Attributes lists pre-order details from Result:
                        // VolumetricMethod 6000 shows as "÷6000", and a pre-weight of 2.5 shows as
                        // "2.5KG".
                        if (Converter.Convert<int?>(result.Data.Code) == -1)
                        {
                            IsSuccess = false;
                            Message = Speech.Setting.CheckIn.SizeRequired;
                            Speech.SpeakAsync(Speech.Setting.CheckIn.SizeRequired);
                            IsSizeFocus = true;
                            IsEnabled = true;
                            Attributes = new Dictionary<string, object>()
                            {
                                { Language.Get("Lang.Des"), Result["DES"] },
                                { Language.Get("Lang.Client") , "[" + Result["CLIENT_ID"] + "]" + Result["CLIENT_NAME"]},
                                { Language.Get("Lang.HandlePerson"), Result["MANAGER_NAME"] },
                                { Language.Get("Lang.WaybillNumber"), Result["WAYBILL_NUM"] },
                                { Language.Get("Lang.ExpressModel"), Result["EXPRESS_MODEL_NAME"]},
                                { Language.Get("Lang.PreWeight"),Result["WEIGHT"]+"KG"},
                                { Language.Get("Lang.BubbleCountingMethod"), "÷"+VolumetricMethod},
                                { Language.Get("Lang.VolumetricType"),VolumetricTypeStr},


                            };
                            return;
                        }
                        // Codes 2 and 3 only report, then fall through to ClearData like the
                        // success codes; any other code also reaches ClearData with no message.
                        if (Converter.Convert<int?>(result.Data.Code) == 2)
                        {
                            IsSuccess = false;
                            Message = Speech.Setting.CheckIn.PassRequired;
                            Speech.SpeakAsync(Speech.Setting.CheckIn.PassRequired);
                        }
                        if (Converter.Convert<int?>(result.Data.Code) == 3)
                        {
                            Message = Language.Get("Lang.Speech.CheckIn.AbnormalCost");
                            MessageBox.Show(Message);
                        }
                    }
                    else
                    {
                        // A non-success status shows the server's message but speaks a generic
                        // failure text.
                        IsSuccess = false;
                        Message = result.Message;
                        Speech.SpeakAsync(Language.Get("Lang.DoFailed"));
                    }

                    // Skipped when the result is null, on the "-1" answer (both return earlier)
                    // and when an exception is thrown.
                    ClearData();
                }
                catch (Exception e)
                {
                    // After an exception the form stays filled, so the same data can be sent
                    // again.
                    Speech.SpeakAsync(Speech.Setting.Exception);
                    MessageBox.Show(e.Message);
                }

            }
        }


        /// <summary>
        /// 确认
        /// </summary>
        public void Comfirm()
        {
            // Skips all of NOInput's checks and posts the current fields; this is how dimensions
            // entered after a "-1" answer are sent.
            Save();
        }

        /// <summary>
        /// 客户
        /// </summary>
        public void Client()
        {
            // The client changes only when the dialog is accepted with true; cancelling keeps the
            // earlier choice. NOInput uses ClientId when FilterClient is set.
            ClientSelectWindow window = new ClientSelectWindow();
            if (window.ShowDialog() == true)
            {
                ClientId = window.ClientId;
                ClientName = window.ClientName;
            }
        }
        /// <summary>
        /// 验证快件
        /// </summary>
        /// <returns></returns>
        public string VerifyTheData(string WaybillNum)
        {
            // The locals Message and Result hide the properties of the same names, so this check
            // changes neither the shown message nor the stored lookup. The number is matched
            // against both the waybill and transfer columns: a match returns the number, an
            // "ordered" text and the creation time as yyyy-MM-dd HH:mm, and no match returns "".
            string Message = "";//返回对象
            Dictionary<string, object> Result = new Dictionary<string, object>();//查询对象

            string sql = "select t.waybill_num,t.create_date from t_order t where t.waybill_num=? or t.transfer_num=?";
            Result = DataRequest.QueryDictionary(sql, new object[] { WaybillNum, WaybillNum });
            if (Result != null && Result["WAYBILL_NUM"] != null)
            {
                Message = WaybillNum + Language.Get("Lang.Ordered") + " " + Language.Get("Lang.OperationTime") + ":" + Converter.Convert<DateTime>(Result["CREATE_DATE"]).ToString("yyyy-MM-dd HH:mm");
            }
            return Message;
        }

        public void WeightInput()
        {
            // A null weight compares as false, so nothing is spoken until a positive reading
            // exists.
            if (SettingValue.IsReadWeight)
            {
                if (ScaleWeight > 0)
                    Speech.SpeakAsync(Language.Get("Lang.Weight") + ScaleWeight);
            }
        }

        /// <summary>
        /// 处理称重数据
        /// </summary>
        /// <param name="weight"></param>
        private void ReceiveWeight(decimal weight)
        {
            // While the scale setting is off, readings are dropped, and ScaleWeight changes only
            // through typed text.
            if (!IsElectronicBalanceWeight)
            {
                return;
            }
            // Steadiness check: the first reading of a value resets the counter to 0 and each
            // repeat adds 1, so the twelfth identical non-zero reading in a row takes it to 11,
            // sets Weight and speaks it once. A different value or a 0 resets the count, and -1
            // stops counting until the value changes.
            if (ScaleWeight == weight && weight != 0)
            {
                if (counter != -1)
                    ++counter;
            }
            else
            {
                counter = 0;
            }
            if (counter > 10)
            {
                counter = -1;
                this.Weight = weight;
                Speech.SpeakAsync(Language.Get("Weight") + this.Weight + Language.Get("KG"));
            }

            // Stored after the comparison, so the next reading is compared with this one; setting
            // ScaleWeight directly leaves ScaleWeightText as it was.
            ScaleWeight = weight;
        }

        private void ReceiveSizeCountingData(SizeCountingData data)
        {
        }

        public void Setting()
        {
            // Only an accepted dialog refreshes IsElectronicBalanceWeight; other settings are read
            // on demand through SettingValue.
            OrderInputPreSettingWindow window = new OrderInputPreSettingWindow();
            if (window.ShowDialog() == true)
            {
                this.RaisePropertyChanged("IsElectronicBalanceWeight");
            }
        }

        public void PreOrder()
        {
            // Uses the waybill number of the parcel on the form first, and falls back to the
            // selected grid row only when that is empty; these locals hide the WaybillNum and
            // Result properties.
            string WaybillNum = "";//运单号
            Dictionary<string, object> Result = new Dictionary<string, object>();//返回参数

            if (!string.IsNullOrEmpty(this.WaybillNum))
            {
                WaybillNum = this.WaybillNum;
            }
            else
            {
                if (Row == null)
                {
                    MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                    return;
                }
                WaybillNum = Converter.Convert<string>(Row["WAYBILL_NUM"]);
            }

            try
            {
                string QuerySql = "select t.id,t.client_id from t_order_pre t where t.waybill_num=?";
                // Only the pre-order's ID and client are needed to open the pre-record editor; the
                // catch shows any failure in the lookup or in opening the window.
                Result = DataRequest.QueryDictionary(QuerySql, new object[] { WaybillNum });

                int? ID = Converter.Convert<int?>(Result["ID"]);
                int? CLIENT_ID = Converter.Convert<int?>(Result["CLIENT_ID"]);

                PreRecordEditWindow window = new PreRecordEditWindow();
                (window.DataContext as PreRecordEditViewModel).Id = ID;
                (window.DataContext as PreRecordEditViewModel).ClientId = CLIENT_ID;
                (window.DataContext as PreRecordEditViewModel).WaybillNumber = WaybillNum;

                window.ShowDialog();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Gets the debug trace of photo uploads from Snapshot.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Runs only while the camera window is open. It captures a frame to a local file,
        /// base64-encodes the file and uploads it on a background thread, so Save carries on
        /// without waiting for the upload.
        /// </summary>
        public void Snapshot(int? OrderId)
        {
            string Image = "";
            if (_videoCaptureWindow != null)
            {
                string path = _videoCaptureWindow.Capture();

                // The whole image file is read into memory; base64 text is about a third longer,
                // so a 300 KB picture becomes about 400 KB of JSON.
                var param = new
                {
                    orderId = Converter.Convert<int>(OrderId),
                    image = Convert.ToBase64String(File.ReadAllBytes(path))
                };

                // The log text holds the local path and the full base64 payload, and it grows with
                // each upload attempt.
                Image += "存入本地图片：" + path + "\r\n本地图片转为Base64：" + param.image.ToString();

                string json = Newtonsoft.Json.JsonConvert.SerializeObject(param);

                Thread thread = new Thread(() =>
                {
                    // At most two posts are made. A success deletes the local image and ends the
                    // thread; an exception waits 500 ms before the second attempt, while a
                    // non-success status retries at once. After two failures the image stays on
                    // disk.
                    int slpTime = 0;
                    while (slpTime < 2)
                    {
                        try
                        {
                            Result<int?> result = DataRequest.Post<int?>("/order/addImage", json);
                            Image += "上传图片：给接口的参数：" + json + "\r\n";
                            Image += "上传图片：接口【/order/addImage】返回数据：" + result.Status + "\r\n";
                            _logger.Debug(Image);
                            if (result.Status == "success")
                            {
                                try
                                {
                                    // A failed delete is ignored because the upload has already
                                    // succeeded.
                                    File.Delete(path);
                                }
                                catch (Exception)
                                {
                                }
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(500);
                        }
                        ++slpTime;
                    }
                });
                // A background thread does not keep the process alive, so an upload still running
                // at exit is dropped.
                thread.IsBackground = true;
                thread.Start();

            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void Export()
        {
            // Maps localized headers to Data column names; ID, CLIENT_ID and IsSelected stay out
            // of the sheet, and the rows are those Save has added since this view model was built.
            List<ExcelGridTextColumn> _textColumns = new List<Export.ExcelGridTextColumn>();
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.ClientName"), "CLIENT_NAME"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.TransportNumber"), "TRANSFER_NUM"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.VolumeWeight"), "VOLUMETRIC_WEIGHT"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.Weighing"), "SCALE_WEIGHT"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.PriceWeight"), "WEIGHT"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.Fee"), "TOTAL_AMOUNT"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.Des"), "DES"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "EXPRESS_MODEL_NAME"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.ServiceType"), "SERVICE_TYPE_NAME"));
            _textColumns.Add(new ExcelGridTextColumn(Language.Get("Lang.OperationMemo"), "OPER_MEMO"));

            ExportUtils.ToExcel(Data, _textColumns, Language.Get("Lang.CheckIn"));
        }


        /// <summary>
        /// Same behaviour as Init: opens the camera window only when none is live.
        /// </summary>
        public void Capture()
        {
            if (_videoCaptureWindow == null)
            {
                _videoCaptureWindow = new VideoCaptureWindow();
                _videoCaptureWindow.Closed += new EventHandler((sender, e) => { _videoCaptureWindow = null; });
                _videoCaptureWindow.Show();
            }
        }

        /// <summary>
        /// 打印面单
        /// </summary>
        private void Print()
        {
            // The number comes from the selected grid row when one exists, otherwise from the
            // form's WaybillNum; a blank result only shows a prompt.
            try
            {
                string Number = string.Empty;
                if (Row != null)
                {
                    Number = Row["WAYBILL_NUM"].ToString();
                }
                else
                {
                    Number = WaybillNum;
                }

                if (string.IsNullOrWhiteSpace(Number))
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                Dictionary<string, object> param = new Dictionary<string, object>();

                PrintWindow window = new PrintWindow();
                (window.DataContext as PrintViewModel).PaperSizeVisi = "Visible";
                (window.DataContext as PrintViewModel).OrderVisi = "Visible";
                (window.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";

                (window.DataContext as PrintViewModel).Type = "ORDER";
                // Nothing is requested unless the print dialog is accepted; paper size, order
                // source and template name come from its view model.
                if (window.ShowDialog() == true)
                {
                    string paperSize = (window.DataContext as PrintViewModel).PaperSize;
                    string source = (window.DataContext as PrintViewModel).OrderSource;
                    string labelName = (window.DataContext as PrintViewModel).LableName;
                    param.Add("waybillNum", Number);
                    param.Add("size", paperSize);
                    param.Add("type", "PDF");
                    param.Add("source", source);
                    param.Add("labelName", labelName);
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(param);
                    // The label is requested as type "PDF". Success needs both a "success" status
                    // and non-empty data; any other result shows the server message after the
                    // failure text.
                    Result<string> Labelresult = DataRequest.Post<string>("/label", json);

                    if (Labelresult.Status == "success" && !string.IsNullOrEmpty(Labelresult.Data))
                    {
                        string curPath = Environment.CurrentDirectory;
                        string directoryPath = curPath + "\\DownloadTemplate";
                        // Number ABC123 gives DownloadTemplate\面单-ABC123, a yyyyMMddHHmmss
                        // timestamp and ".pdf" under the working directory; two prints within the
                        // same second reuse the name, and the later one overwrites the earlier
                        // file.
                        String filePath = directoryPath + "\\面单-" + Number + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";

                        //Base64转PDF字符串
                        Labelresult.Data = Labelresult.Data.Replace(' ', '+');
                        // Spaces are turned back into '+' first because '+' is part of the base64
                        // alphabet and often becomes a space in form or URL decoding; invalid
                        // base64 throws here, outside the inner try, and the outer catch reports
                        // it.
                        MemoryStream outputStream = new MemoryStream(Convert.FromBase64String(Labelresult.Data));
                        byte[] bytes = outputStream.ToArray();

                        try
                        {
                            // The folder is created on first use; File.Create then makes an empty
                            // file, and the FileStream below opens it with FileMode.Create, which
                            // truncates it before the PDF bytes are written.
                            bool exists = System.IO.Directory.Exists(directoryPath);
                            if (!exists)
                                System.IO.Directory.CreateDirectory(directoryPath);
                            //文件创建
                            FileStream stream = File.Create(filePath);
                            stream.Close();

                            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                            {
                                fs.Write(bytes, 0, bytes.Length);
                                fs.Flush();
                                fs.Close();
                            }

                            PdfDocument test = new PdfDocument();
                            test.LoadFromFile(filePath);

                            // Process.Start with a file path hands the PDF to the program the
                            // shell associates with that file type.
                            Process.Start(filePath);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.PrintFail") + Labelresult.Message);
                    }
                }
            }
            catch (Exception e)
            {
                // Covers failures outside the file step, such as a null label result or a dialog
                // error, by showing the exception text.
                MessageBox.Show(e.Message);
            }
        }
    }
}
