/*
 * Runs an inbound check-in screen: a scanned or device-reported barcode plus scale weight is
 * matched to a pre-order record, checked, and posted to the server to create an order. Barcode,
 * weight, dimensions and a Base64 photo arrive through ReceiveData from SizeCountingHelper, which
 * calls NOInput. NOInput checks the weight, rejects numbers already in t_order, queries
 * t_order_pre according to the InputType bits and then calls Save. Save posts to /order/addByPre
 * and branches on the returned code: created orders are photographed through Snapshot, appended to
 * the Data table and optionally printed, while code -1 keeps the fields so the operator can enter
 * dimensions and confirm again through SaveCommand. Result, the volumetric fields and the display
 * names carry state from NOInput into Save, and ClearData resets the per-scan inputs after most
 * outcomes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Configuration;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Input;
using System.Speech.Synthesis;
using System.Threading;
using TMS.Client.Utils;
using Control = System.Windows.Controls.Control;
using System.Windows.Forms;
using NLog;
using LogManager = NLog.LogManager;
using System.Net.Sockets;
using TMS.Client.Views.OM;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.Windows.Threading;
using System.Windows.Forms.Integration;
using System.Drawing;
using TMS.Client.Models;
using TMS.Client.Views.WIN;
using Spire.Pdf;
using System.Web;
using AForge.Video.DirectShow;
using System.IO;
using TMS.Client.Models.Settings;
using TMS.Client.Views.CS;
using TMS.Client.ViewModels.SystemSetting;

namespace TMS.Client.ViewModels
{
    public class OrderInboundScanViewModel : NotificationObject
    {
        #region 属性
        /// <summary>
        /// SaveCommand goes through Comfirm straight to Save and skips NOInput's lookups and
        /// checks. It posts the current WaybillNum, dimensions, weight and ExpressModelCode, which
        /// is how a scan is finished after Save answered -1 and asked for dimensions.
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }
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
        public DelegateCommand LoadPictureCommand { get; private set; }

        /// <summary>
        /// Holds the barcode exactly as the device sent it. NOInput may rewrite NO and ClearData
        /// resets NO, but nothing in this class clears this property.
        /// </summary>
        private string _recevieWaybillnumber;
        public string RecevieWaybillnumber
        {
            get { return _recevieWaybillnumber; }
            set
            {
                _recevieWaybillnumber = value; RaisePropertyChanged("RecevieWaybillnumber");
            }
        }
        private string _serverMsg;
        public string ServerMsg
        {
            get { return _serverMsg; }
            set { _serverMsg = value; RaisePropertyChanged("ServerMsg"); }
        }

        /// <summary>
        /// Set to true only by the -1 reply in Save, which asks for dimensions, and set back to
        /// false by ClearData.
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

        private VideoCaptureWindow _videoCaptureWindow;

        private WeighingSettingViewModel _weighingSettingViewModel;

        /// <summary>
        /// Bit flags that NOInput reads when it queries t_order_pre: 1 matches waybill_num, 2
        /// matches transfer_num, and 4 also restricts the match to ClientId. The default 3 matches
        /// the scanned number against either column with no client filter.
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
        /// Pre-order row found by NOInput, or null when nothing matched. Save's -1 branch reads its
        /// DES, CLIENT_ID, CLIENT_NAME, MANAGER_NAME, WAYBILL_NUM, EXPRESS_MODEL_NAME and WEIGHT
        /// entries, so that branch depends on an earlier NOInput having set it.
        /// </summary>
        private Dictionary<string, object> _result;

        public Dictionary<string, object> Result
        {
            get { return _result; }
            set { _result = value; RaisePropertyChanged("Result"); }
        }

        private string _volumetricTypeStr;

        public string VolumetricTypeStr
        {
            get { return _volumetricTypeStr; }
            set { _volumetricTypeStr = value; RaisePropertyChanged("VolumetricTypeStr"); }
        }

        /// <summary>
        /// NOInput sets this to 0 when the express model has no volumetric method. After a -1 reply
        /// it is shown as a divisor, so a method of 5000 appears as "÷5000".
        /// </summary>
        public int? VolumetricMethod { get; set; }

        public decimal? VolumetricRate { get; set; }

        public int VolumetricType { get; set; }

        private int? _volumetricValidated;
        public int? VolumetricValidated
        {
            get { return _volumetricValidated; }
            set { _volumetricValidated = value; RaisePropertyChanged("VolumetricValidated"); }
        }

        private string _expressModelCode;

        public string ExpressModelCode
        {
            get { return _expressModelCode; }
            set { _expressModelCode = value; RaisePropertyChanged("ExpressModelCode"); }
        }


        /// <summary>
        /// Each read calls SerializeUtils.Get and no copy is kept in this class, so every check
        /// uses whatever that call returns at that moment.
        /// </summary>
        private Models.Settings.OrderInputPreSettingModel SettingValue
        {
            get
            {
                return SerializeUtils.Get<Models.Settings.OrderInputPreSettingModel>();
            }
        }

        /// <summary>
        /// Grid source for the orders checked in during this session. Save adds rows to it through
        /// the UI dispatcher, and Export writes it out.
        /// </summary>
        private DataTable _data;
        public DataTable Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }
        private string _expressName;
        public string ExpressName
        {
            get { return _expressName; }
            set { _expressName = value; RaisePropertyChanged("ExpressName"); }
        }

        private string _serviceType;
        public string ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; RaisePropertyChanged("ServiceType"); }
        }

        private string _des;
        public string Des
        {
            get { return _des; }
            set { _des = value; RaisePropertyChanged("Des"); }
        }

        private string _no;
        public string NO
        {
            get { return _no; }
            set
            {
                _no = value;
                RaisePropertyChanged("NO");
            }
        }

        private string _waybillNum;
        public string WaybillNum
        {
            get { return _waybillNum; }
            set
            {
                _waybillNum = value;
                RaisePropertyChanged("WaybillNum");
            }
        }

        #endregion
        private Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Creates the commands, builds the grid table and registers ReceiveData as the device
        /// callback, so the view model starts taking scans as soon as it is constructed.
        /// </summary>
        public OrderInboundScanViewModel()
        {
            this.SaveCommand = new DelegateCommand(Comfirm);
            this.ClientCommand = new DelegateCommand(Client);
            this.PrintCommand = new DelegateCommand(Print);
            this.NOInputCommand = new DelegateCommand(NOInput);
            this.WeightInputCommand = new DelegateCommand(WeightInput);
            this.SettingCommand = new DelegateCommand(Setting);
            this.ShowOrderPreCommand = new DelegateCommand(PreOrder);
            this.DetailCommand = new DelegateCommand(Detail);
            this.CaptureCommand = new DelegateCommand(Capture);
            this.ExportCommand = new DelegateCommand(Export);
            this.UnloadedCommand = new DelegateCommand(Unloaded);
            this.InitCommand = new DelegateCommand(Init);
            this.LoadPictureCommand = new DelegateCommand(LoadPicture);

            // Columns added by name only get the default string type. IsSelected is the one
            // boolean column, and Save sets it to false for each new row.
            this.Data = new DataTable();
            this.Data.Columns.Add("ID");
            this.Data.Columns.Add("CLIENT_ID");
            this.Data.Columns.Add("CLIENT_NAME");
            this.Data.Columns.Add("WAYBILL_NUM");
            this.Data.Columns.Add("TRANSFER_NUM");
            this.Data.Columns.Add("VOLUMETRIC_WEIGHT");
            this.Data.Columns.Add("SCALE_WEIGHT");
            this.Data.Columns.Add("WEIGHT");
            this.Data.Columns.Add("TOTAL_AMOUNT");
            this.Data.Columns.Add("DES");
            this.Data.Columns.Add("SERVICE_TYPE_NAME");
            this.Data.Columns.Add("EXPRESS_MODEL_NAME");
            this.Data.Columns.Add("OPER_MEMO");
            this.Data.Columns.Add("IsSelected", typeof(bool));
            // The callback is assigned rather than added to, so this puts this instance's
            // ReceiveData in place of whatever DataReceived held before.
            SizeCountingHelper.DataReceived = ReceiveData;
        }

        public void LoadPicture()
        {
            try
            {

                // Everything after the first comma is decoded, so a data URI such as
                // "data:image/jpeg;base64,<payload>" yields just the payload. With no comma,
                // IndexOf returns -1, the start index becomes 0 and the whole string is decoded. A
                // null PictureBase64 or invalid Base64 ends in the message box below.
                string b = PictureBase64.Substring(PictureBase64.IndexOf(",") + 1);
                byte[] imageBytes = Convert.FromBase64String(b);
                System.Windows.Media.Imaging.BitmapImage bit = new System.Windows.Media.Imaging.BitmapImage();
                bit.BeginInit();
                bit.StreamSource = new MemoryStream(imageBytes);
                bit.EndInit();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        private void Unloaded()
        {
        }

        private void Init()
        {
        }
        #region 清空数据
        /// <summary>
        /// Resets the per-scan inputs and the dimension panel. ExpressModelCode, ExpressName,
        /// ServiceType, Des, VolumetricTypeStr, Result, PictureBase64, IsSizeFocus and
        /// RecevieWaybillnumber are left untouched and keep the last scan's values until
        /// overwritten. ClientId is cleared too, so with InputType bit 4 set a client has to be
        /// chosen again through Client.
        /// </summary>
        public void ClearData()
        {
            NO = null;
            WaybillNum = null;
            ClientId = null;
            ClientName = null;
            Length = null;
            Width = null;
            Height = null;
            ScaleWeight = null;
            // The setter parses the text again. An empty string fails decimal.TryParse, so
            // ScaleWeight ends up null here as well.
            ScaleWeightText = "";
            Width = null;
            Memo = null;
            IsEnabled = false;
            Attributes = null;
        }
        #endregion
        /// <summary>
        /// Opens the order editor for the selected grid row and passes it the row's ID, CLIENT_ID
        /// and WAYBILL_NUM. The grid is not refreshed after the dialog closes.
        /// </summary>
        public void Detail()
        {
            int? id = null;
            int? clientId = null;
            string num = null;
            if (Row != null)
            {
                id = Converter.Convert<int?>(Row["ID"]);
                clientId = Converter.Convert<int?>(Row["CLIENT_ID"]);
                num = Converter.Convert<string>(Row["WAYBILL_NUM"]);
                OrderEditingWindow edit = new OrderEditingWindow();
                (edit.DataContext as OrderEditingViewModel).Id = id;
                (edit.DataContext as OrderEditingViewModel).Num = num;
                (edit.DataContext as OrderEditingViewModel).ClientId = clientId;
                var result = edit.ShowDialog();
                if (result == true)
                {
                }
            }
            else
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
        }
        /// <summary>
        /// Handles one scan. NO must be set, ScaleWeight must be positive, the number must not
        /// already exist in t_order, and a single-piece pre-order with a volumetric type must be
        /// found before Save is called. Each rejection sets IsSuccess to false and speaks a prompt;
        /// every rejection except an empty NO also clears the inputs.
        /// </summary>
        public void NOInput()
        {
            try
            {
                if (string.IsNullOrEmpty(NO))
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.ScanWaybillNumber");
                    Speech.SpeakAsync(Message);
                    return;
                }
                // A non-empty result from WaybillNumberRule.ReturnNo replaces the scanned text. A
                // null or empty result leaves the scan unchanged.
                string numStr = WaybillNumberRule.ReturnNo(NO);
                if (!string.IsNullOrEmpty(numStr))
                {
                    NO = numStr;
                }


                // The weight is checked before any database access. A null or zero weight also
                // clears the scan, so the parcel has to be weighed and scanned again.
                if (ScaleWeight == null || ScaleWeight <= 0)
                {
                    IsSuccess = false;
                    Message = Speech.Setting.CheckIn.WeightRequired;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.WeightRequired);
                    ClearData();
                    return;
                }

                // The duplicate check uses the trimmed number, while the pre-order query below
                // binds NO without trimming. When an order already exists, the returned text is
                // shown, but the spoken prompt is the fixed OrderProcessed text.
                var message = VerifyTheData(NO.Trim());
                if (message != "")
                {
                    IsSuccess = false;
                    Message = message;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.OrderProcessed);
                    ClearData();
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
                // Each enabled match column adds an "or ... = ?" term and adds NO to args in the
                // same order as the placeholders. With InputType 3, where becomes "or
                // t.waybill_num = ? or t.transfer_num = ? " and Substring(2) drops the leading
                // "or". At least one of bits 1 and 2 must be set, because Substring(2) on an empty
                // where throws, and the catch then shows the error in a message box.
                string where = "";
                List<object> args = new List<object>();
                if ((InputType & 1) == 1)
                {
                    where += "or t.waybill_num = ? ";
                    args.Add(NO);
                }
                if ((InputType & 2) == 2)
                {
                    where += "or t.transfer_num = ? ";
                    args.Add(NO);
                }
                sql += " and (" + where.Substring(2) + ") ";
                // The client filter is appended after the bracketed terms, so ClientId goes last
                // in args to match its placeholder. ClientId comes from Client() and is reset by
                // ClearData.
                if ((InputType & 4) == 4)
                {
                    sql += " and t.client_id = ?";
                    args.Add(ClientId);
                }

                var found = DataRequest.QueryDictionary(sql, args.ToArray(), true);
                // A reply counts as a match only when it has a non-null ID. Columns are read back
                // under upper-case keys such as "ID" and "PIECES".
                Result = (found != null && found.ContainsKey("ID") && found["ID"] != null) ? found : null;
                if (Result == null)
                {
                    IsSuccess = false;
                    Message = Speech.Setting.CheckIn.OrderRequired;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.OrderRequired);
                    ClearData();
                    return;
                }
                // Pre-orders with more than one piece are refused here. A null PIECES makes the
                // lifted comparison with 1 false, so that record passes.
                if (Converter.Convert<int?>(Result["PIECES"]) > 1)
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.Validate.MultiplePieceTips");
                    // Full-width and ASCII square brackets are removed so the speech engine reads
                    // only the words between them.
                    Speech.SpeakAsync(Message.Replace("【", "").Replace("】", "").Replace("[", "").Replace("]", ""));
                    ClearData();
                    return;
                }
                // When the match came from transfer_num, this waybill number differs from the
                // scanned NO. Save posts this value, and Print uses it when no grid row is
                // selected.
                WaybillNum = Converter.Convert<string>(Result["WAYBILL_NUM"]);
                VolumetricValidated = Converter.Convert<int?>(Result["VOLUMETRIC_VALIDATED"]);
                // A missing method or ratio is stored as 0 rather than null.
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

                //计费类型
                if (Converter.Convert<decimal?>(Result["VOLUMETRIC_TYPE"]) == null)
                {
                    // With no volumetric type, the cubic-weight default is set here. The check
                    // just before Save still rejects this record once the readouts below have run.
                    VolumetricType = (int)VolumetricTypeEnum.CubicWeight;
                    VolumetricTypeStr = Language.Get("Lang.Enum.VolumetricType.0");
                }
                else
                {
                    // Only the CubeWeight value sets a label. Any other type leaves
                    // VolumetricTypeStr with its previous text, which ClearData does not reset.
                    VolumetricType = Converter.Convert<int>(Result["VOLUMETRIC_TYPE"]);
                    if (VolumetricType == (int)VolumetricTypeEnum.CubeWeight)
                    {
                        VolumetricTypeStr = Language.Get("Lang.Enum.VolumetricType.1");
                    }
                }

                // These four fields are overwritten only by non-empty values, so an empty column
                // keeps the previous scan's value. ExpressModelCode is then sent by Save.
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

                // Each readout is spoken only when its setting flag is on and the value is
                // present. The readouts run before the volumetric-type check below, so a record
                // rejected there may already have been announced.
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
                        Speech.SpeakAsync(ScaleWeight.ToString());
                    }
                }


                if (Converter.Convert<int?>(Result["VOLUMETRIC_TYPE"]) == null)
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.CheckExpressCode");
                    Speech.SpeakAsync(Message);
                    ClearData();
                    return;
                }
                // Save runs synchronously on the same thread that called NOInput, and for device
                // scans that is the thread that invoked ReceiveData.
                Save();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Posts the current fields to /order/addByPre and branches on r.Data.Code. Codes 1 and 100
        /// create an order that is photographed, added to Data and optionally printed; -1 asks for
        /// dimensions and keeps the inputs; 2 and 3 report a check result. A null reply, a blank
        /// waybill number, -1 or an exception skips ClearData; every other outcome ends in it.
        /// </summary>
        public void Save()
        {
            // The anonymous type's property names become the JSON keys (waybillNum, length, width,
            // height, scaleWeight, memo, expressModelCode). With default Json.NET settings, null
            // values are written as null rather than left out.
            var param = new
            {
                waybillNum = Converter.Convert<string>(WaybillNum),
                length = Converter.Convert<int?>(Length),
                width = Converter.Convert<int?>(Width),
                height = Converter.Convert<int?>(Height),
                scaleWeight = Converter.Convert<decimal?>(ScaleWeight),
                memo = Converter.Convert<string>(Memo),
                expressModelCode = ExpressModelCode,
            };

            // With no waybill number nothing is posted and the inputs are kept. This happens when
            // SaveCommand is used before a successful NOInput or after ClearData.
            if (string.IsNullOrWhiteSpace(param.waybillNum))
            {
                IsSuccess = false;
                Message = Language.Get("Lang.Tips.DataRequired");
                return;
            }


            try
            {
                string json = JsonConvert.SerializeObject(param);

                var r = DataRequest.Post<ReturnData>("/order/addByPre", json);
                // A null reply returns without changing Message and without clearing the inputs.
                if (r == null)
                {
                    return;
                }
                if (r.Status == "success")
                {
                    // Codes 1 and 100 run the same steps and differ only in the prompt:
                    // SizeRequiredWarn here, InputSuccess for 100. In both, r.Data.Value is the
                    // new order's id.
                    if (Converter.Convert<int>(r.Data.Code) == 1)
                    {
                        IsSuccess = true;
                        Message = Speech.Setting.CheckIn.SizeRequiredWarn;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.SizeRequiredWarn);
                        // Snapshot builds its request from PictureBase64 before it returns and
                        // uploads on its own thread, so the list query and printing below do not
                        // wait for the upload.
                        Snapshot(Converter.Convert<int?>(r.Data.Value));
                        #region 加载列表
                        string sql = @"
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
                        // Reads the created order back by id so the grid shows the stored
                        // VOLUMETRIC_WEIGHT, WEIGHT and TOTAL_AMOUNT. Each key read below must be
                        // present in dict, or the indexer throws into the outer catch.
                        var dict = DataRequest.QueryDictionary(sql, new object[]
                        {
                            Converter.Convert<int>(r.Data.Value),
                        }, true);


                        DataRow newRow = Data.NewRow();
                        newRow["ID"] = dict["ID"];
                        newRow["CLIENT_ID"] = dict["CLIENT_ID"];
                        newRow["CLIENT_NAME"] = dict["CLIENT_NAME"];
                        newRow["WAYBILL_NUM"] = dict["WAYBILL_NUM"];
                        newRow["TRANSFER_NUM"] = dict["TRANSFER_NUM"];
                        newRow["VOLUMETRIC_WEIGHT"] = dict["VOLUMETRIC_WEIGHT"];
                        newRow["SCALE_WEIGHT"] = dict["SCALE_WEIGHT"];
                        newRow["WEIGHT"] = dict["WEIGHT"];
                        newRow["TOTAL_AMOUNT"] = dict["TOTAL_AMOUNT"];
                        newRow["DES"] = dict["DES"];
                        newRow["SERVICE_TYPE_NAME"] = dict["SERVICE_TYPE_NAME"];
                        newRow["EXPRESS_MODEL_NAME"] = dict["EXPRESS_MODEL_NAME"];
                        newRow["OPER_MEMO"] = dict["OPER_MEMO"];
                        newRow["IsSelected"] = false;
                        // The row is built on the current thread but added through the UI
                        // dispatcher, so the bound table changes on the UI thread. BeginInvoke
                        // returns at once, so the row may appear after the code below has run.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Data.Rows.Add(newRow);
                        }));
                        // With auto print on, the grid selection is cleared so Print uses the
                        // current WaybillNum, which has not yet been cleared at this point.
                        if (SettingValue.IsAutoPrint)
                        {
                            Row = null;
                            Print();
                        }
                        #endregion
                    }

                    // These are separate ifs, not else-ifs. A code value matches at most one
                    // branch, and the branches without a return fall through to ClearData.
                    if (Converter.Convert<int?>(r.Data.Code) == 100)
                    {
                        //单证是创建的，直接入库
                        IsSuccess = true;
                        Message = Speech.Setting.CheckIn.InputSuccess;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.InputSuccess);
                        Snapshot(Converter.Convert<int?>(r.Data.Value));
                        #region 加载列表
                        string sql = @"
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
                     where t1.id = ?";
                        var dict = DataRequest.QueryDictionary(sql, new object[]
                        {
                            Converter.Convert<int>(r.Data.Value),
                        }, true);

                        DataRow newRow = Data.NewRow();
                        newRow["ID"] = dict["ID"];
                        newRow["CLIENT_ID"] = dict["CLIENT_ID"];
                        newRow["CLIENT_NAME"] = dict["CLIENT_NAME"];
                        newRow["WAYBILL_NUM"] = dict["WAYBILL_NUM"];
                        newRow["TRANSFER_NUM"] = dict["TRANSFER_NUM"];
                        newRow["VOLUMETRIC_WEIGHT"] = dict["VOLUMETRIC_WEIGHT"];
                        newRow["SCALE_WEIGHT"] = dict["SCALE_WEIGHT"];
                        newRow["WEIGHT"] = dict["WEIGHT"];
                        newRow["TOTAL_AMOUNT"] = dict["TOTAL_AMOUNT"];
                        newRow["DES"] = dict["DES"];
                        newRow["SERVICE_TYPE_NAME"] = dict["SERVICE_TYPE_NAME"];
                        newRow["EXPRESS_MODEL_NAME"] = dict["EXPRESS_MODEL_NAME"];
                        newRow["OPER_MEMO"] = dict["OPER_MEMO"];
                        newRow["IsSelected"] = false;
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Data.Rows.Add(newRow);
                        }));
                        // Same auto-print handling as in the code-1 branch: the row selection is
                        // dropped so Print uses WaybillNum.
                        if (SettingValue.IsAutoPrint)
                        {
                            Row = null;
                            Print();
                        }
                        #endregion
                    }
                    //未指定计泡
                    if (Converter.Convert<int?>(r.Data.Code) == -1)
                    {
                        IsSuccess = false;
                        Message = Speech.Setting.CheckIn.SizeRequired;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.SizeRequired);
                        // IsSizeFocus is not reset by ClearData, so it stays true through later
                        // scans.
                        IsSizeFocus = true;
                        IsEnabled = true;
                        // Labels come from Language.Get and values from the pre-order in Result.
                        // For example, the client appears as "[12]Name" and a pre-order weight as
                        // "2.5KG". The divisor and the type label come from the fields NOInput
                        // set.
                        Attributes = new Dictionary<string, object>()
                        {
                            {Language.Get("Lang.Des"),Result["DES"] },
                            {Language.Get("Lang.Client"),"["+Result["CLIENT_ID"]+"]"+Result["CLIENT_NAME"] },
                            {Language.Get("Lang.HandlePerson"),Result["MANAGER_NAME"] },
                            {Language.Get("Lang.WaybillNumber"),Result["WAYBILL_NUM"] },
                            {Language.Get("Lang.ExpressModel"),Result["EXPRESS_MODEL_NAME"] },
                            {Language.Get("Lang.PreWeight"),Result["WEIGHT"]+"KG" },
                            {Language.Get("Lang.BubbleCountingMethod"),"÷"+VolumetricMethod },
                            {Language.Get("Lang.VolumetricType"),VolumetricTypeStr }
                        };
                        // Returning before ClearData keeps WaybillNum, the weight and the photo,
                        // so dimensions can be entered and SaveCommand can post again.
                        return;
                    }
                    //指定计泡质检控制
                    if (Converter.Convert<int?>(r.Data.Code) == 2)
                    {
                        // Code 2 reports PassRequired with IsSuccess set to false, and the inputs
                        // are still cleared below.
                        IsSuccess = false; Message = Speech.Setting.CheckIn.PassRequired;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.PassRequired);
                    }
                    if (Converter.Convert<int?>(r.Data.Code) == 3)
                    {
                        // Code 3 shows a blocking message box and leaves IsSuccess at its previous
                        // value.
                        Message = Language.Get("Lang.Speech.CheckIn.AbnormalCost");
                        System.Windows.MessageBox.Show(Message);
                    }
                }
                else
                {
                    // A status other than success shows the server's message text but speaks the
                    // generic DoFailed prompt.
                    IsSuccess = false;
                    Message = r.Message;
                    Speech.SpeakAsync(Language.Get("Lang.DoFailed"));
                }
                ClearData();
            }
            catch (Exception ex)
            {
                // On this path no ClearData runs, so the inputs stay in place.
                Speech.SpeakAsync(Speech.Setting.Exception);
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        public void Comfirm()
        {
            Save();
        }

        /// <summary>
        /// The chosen client feeds NOInput's InputType bit 4 filter. Cancelling the dialog leaves
        /// ClientId as it was.
        /// </summary>
        public void Client()
        {
            ClientSelectWindow edit = new ClientSelectWindow();
            var result = edit.ShowDialog();
            if (result == true)
            {
                ClientId = edit.ClientId;
                ClientName = edit.ClientName;
            }
        }

        /// <summary>
        /// Returns "" when no row in t_order has the number as waybill_num or transfer_num.
        /// Otherwise it returns text built from the Lang.Ordered and Lang.OperationTime strings
        /// plus the stored creation time. The same value is bound to both placeholders.
        /// </summary>
        public string VerifyTheData(string WaybillNum)
        {
            var message = "";
            Dictionary<string, object> dict = new Dictionary<string, object>();
            string sql = "select t.waybill_num,t.create_date from t_order t where t.waybill_num=? or t.transfer_num=?";
            dict = DataRequest.QueryDictionary(sql, new object[] { WaybillNum, WaybillNum }, true);
            // The reply is indexed without a ContainsKey check, unlike in NOInput, so this needs
            // QueryDictionary to return a WAYBILL_NUM key even when no row matches.
            if (dict["WAYBILL_NUM"] != null)
            {
                // CREATE_DATE is formatted as "yyyy-MM-dd HH:mm", which gives a 24-hour time to
                // the minute without seconds.
                message = WaybillNum + Language.Get("Lang.Ordered") + " " + Language.Get("Lang.OperationTime") + ":" + Converter.Convert<DateTime>(dict["CREATE_DATE"]).ToString("yyyy-MM-dd HH:mm");
            }
            return message;
        }

        #region 称重输入
        /// <summary>
        /// Only announces the current weight when IsReadWeight is on. It neither checks nor saves
        /// anything.
        /// </summary>
        public void WeightInput()
        {
            if (SettingValue.IsReadWeight)
            {
                if (ScaleWeight != null && ScaleWeight > 0)
                {
                    Speech.SpeakAsync(Language.Get("Lang.Weight") + ScaleWeight);
                }
            }
        }
        #endregion

        #region 数据处理
        public decimal? ScaleWeight
        {
            get { return _scaleWeight; }
            set { _scaleWeight = value; RaisePropertyChanged("ScaleWeight"); }
        }

        private string _scaleWeightText;

        /// <summary>
        /// Setting the text also sets ScaleWeight. For example, "1.25" parses to 1.25, while "",
        /// "abc" or a decimal separator the current culture does not accept gives null.
        /// </summary>
        public string ScaleWeightText
        {
            get { return _scaleWeightText; }
            set
            {
                _scaleWeightText = value;
                RaisePropertyChanged("ScaleWeightText");
                decimal weight = 0;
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

        public int? ClientId
        {
            get { return _clientId; }
            set { _clientId = value; RaisePropertyChanged("ClientId"); }
        }

        private string _clientName;

        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; RaisePropertyChanged("ClientName"); }
        }
        private bool _isSizeFocus;

        public bool IsSizeFocus
        {
            get { return _isSizeFocus; }
            set { _isSizeFocus = value; RaisePropertyChanged("IsSizeFocus"); }
        }
        public int? Length
        {
            get { return _length; }
            set { _length = value; RaisePropertyChanged("Length"); }
        }
        public int? Width
        {
            get { return _width; }
            set { _width = value; RaisePropertyChanged("Width"); }
        }
        public int? Height
        {
            get { return _height; }
            set { _height = value; RaisePropertyChanged("Height"); }
        }
        public decimal? Weight
        {
            get { return _weight; }
            set { _weight = value; RaisePropertyChanged("Weight"); }
        }
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; RaisePropertyChanged("Memo"); }
        }
        /// <summary>
        /// Base64 photo from the device. LoadPicture accepts it with or without a data-URI prefix,
        /// Snapshot uploads it unchanged, and ClearData keeps it.
        /// </summary>
        public string PictureBase64
        {
            get { return _pictureBase64; }
            set { _pictureBase64 = value; RaisePropertyChanged("PictureBase64"); }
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
        private bool? _isSuccess;
        public bool? IsSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; RaisePropertyChanged("IsSuccess"); }
        }
        private int? _clientId;
        private int? _length;
        private int? _width;
        private int? _height;
        private decimal? _scaleWeight;
        private decimal? _weight;
        private string _memo;
        private string _pictureBase64;

        private Dictionary<string, object> _attributes;
        public Dictionary<string, object> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; RaisePropertyChanged("Attributes"); }
        }

        private int counter = 0;
        #endregion

        /// <summary>
        /// 接收TCP服务端数据
        /// </summary>
        private void ReceiveData(SizeCountingData dic)
        {
            // Device callback: copies the reported barcode, weight, dimensions and image into the
            // bound properties and starts NOInput when a barcode is present. The whole payload,
            // including the Base64 image, is logged at debug level.
            _logger.Debug("入库扫描接收:" + JsonConvert.SerializeObject(dic));
            if (dic != null)
            {
                NO = dic.Barcode;
                // This keeps the raw barcode even after NOInput rewrites NO or ClearData resets
                // it.
                RecevieWaybillnumber = dic.Barcode;
                // The weight goes straight to ScaleWeight, so ScaleWeightText keeps its previous
                // text.
                ScaleWeight = dic.Weight;
                Length = Converter.Convert<int?>(dic.Length);
                Width = Converter.Convert<int?>(dic.Width);
                Height = Converter.Convert<int?>(dic.Height);
                PictureBase64 = dic.Image;
                if (SettingValue.IsElectronicBalanceWeight)
                {
                    Speech.SpeakAsync(Language.Get("Weight") + ScaleWeight + Language.Get("KG"));
                }
                // With an empty barcode the weight and dimensions are still stored but no lookup
                // runs, so a later manual NOInput uses them.
                if (string.IsNullOrEmpty(NO) == false)
                {
                    NOInput();
                }
            }
            else
            {
                System.Windows.MessageBox.Show(Language.Get("Lang.CheckSocket"));
            }
        }
        #region 设置
        /// <summary>
        /// After OK, only the IsElectronicBalanceWeight change notification is raised. SettingValue
        /// reads the settings on each access, so nothing else is reloaded here.
        /// </summary>
        public void Setting()
        {
            OrderInputPreSettingWindow edit = new OrderInputPreSettingWindow();
            var result = edit.ShowDialog();
            if (result == true)
            {
                RaisePropertyChanged("IsElectronicBalanceWeight");
            }
        }
        #endregion

        #region 单证明细
        /// <summary>
        /// Opens the pre-order editor. It prefers the current WaybillNum and falls back to the
        /// selected row, which is the opposite of Print, where the row wins.
        /// </summary>
        public void PreOrder()
        {
            string waybillNum = "";
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(WaybillNum))
            {
                waybillNum = WaybillNum;
            }
            else
            {
                if (Row == null)
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                    return;
                }
                waybillNum = Converter.Convert<string>(Row["WAYBILL_NUM"]);
            }
            try
            {
                string sql = "select t.id,t.client_id from t_order_pre t where t.waybill_num=?";
                dict = DataRequest.QueryDictionary(sql, new object[] { waybillNum }, true);
                // If the reply lacks the ID or CLIENT_ID key, the indexer throws and the catch
                // below shows the message.
                int? id = Converter.Convert<int?>(dict["ID"]);
                int? clientId = Converter.Convert<int?>(dict["CLIENT_ID"]);
                PreRecordEditWindow edit = new PreRecordEditWindow();
                (edit.DataContext as PreRecordEditViewModel).Id = id;
                (edit.DataContext as PreRecordEditViewModel).ClientId = clientId;
                (edit.DataContext as PreRecordEditViewModel).WaybillNumber = waybillNum;
                var result = edit.ShowDialog();
                if (result == true)
                {
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 订单截图
        /// <summary>
        /// Uploads the current photo for the created order without blocking the caller. Failures
        /// are only logged.
        /// </summary>
        public void Snapshot(int? OrderId)
        {
            dynamic param = new
            {
                orderId = Converter.Convert<int>(OrderId),
                snapshot = PictureBase64
            };
            // The JSON is built on the calling thread, so later changes to PictureBase64 do not
            // change what this upload sends.
            string json = JsonConvert.SerializeObject(param);
            Thread thread = new Thread(new ThreadStart(() =>
            {
                int i = 0;
                // The loop stops after a successful try and otherwise runs at most twice. The 500 ms
                // wait happens only after an exception.
                while (i < 2)
                {
                    try
                    {
                        _logger.Debug("上传照片..");
                        // A null reply makes r.Status throw, and the catch treats that like any
                        // other failure.
                        var r = DataRequest.Post<int?>("/order/addImage", json, 60000, false);
                        if (r.Status == "success")
                        {
                            _logger.Debug("上传照片成功");
                            break;
                        }
                        else
                        {
                            _logger.Debug("上传照片失败");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug("上传照片异常：" + ex.Message);
                        Thread.Sleep(500);
                    }
                    i++;
                }
            }));
            // A background thread does not keep the process alive, so an upload still running at
            // exit is abandoned.
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion


        #region 导出
        /// <summary>
        /// Exports the grid rows with localized headers. The ID, CLIENT_ID and IsSelected columns
        /// are not exported.
        /// </summary>
        public void Export()
        {
            List<global::Export.ExcelGridTextColumn> gtcList = new List<global::Export.ExcelGridTextColumn>();
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.ClientName"), "CLIENT_NAME"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.WaybillNumber"), "WAYBILL_NUM"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.TransportNumber"), "TRANSFER_NUM"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.VolumeWeight"), "VOLUMETRIC_WEIGHT"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.Weighing"), "SCALE_WEIGHT"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.PriceWeight"), "WEIGHT"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.Fee"), "TOTAL_AMOUNT"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.Des"), "DES"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "EXPRESS_MODEL_NAME"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.ServiceType"), "SERVICE_TYPE_NAME"));
            gtcList.Add(new global::Export.ExcelGridTextColumn(Language.Get("Lang.OperationMemo"), "OPER_MEMO"));
            ExportUtils.ToExcel(Data, gtcList, Language.Get("Lang.CheckIn"));
        }
        #endregion

        #region 摄像头


        /// <summary>
        /// Keeps a single camera window. While it is open, further calls do nothing; its Closed
        /// handler clears the field so the next call opens a new one.
        /// </summary>
        public void Capture()
        {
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
        #endregion

        #region 打印
        /// <summary>
        /// Asks for paper size, source and label in PrintWindow, then requests a PDF label for the
        /// waybill from /label. It saves the result under DownloadTemplate in the current directory
        /// and opens it through the shell.
        /// </summary>
        private void Print()
        {
            try
            {
                string waybillNum = string.Empty;
                // A selected grid row takes priority over WaybillNum. A DBNull cell becomes "" and
                // is caught by the blank check below.
                if (Row != null)
                {
                    waybillNum = Row["WAYBILL_NUM"].ToString();
                }
                else
                {
                    waybillNum = WaybillNum;
                }
                if (string.IsNullOrWhiteSpace(waybillNum))
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                Dictionary<string, object> dict = new Dictionary<string, object>();
                PrintWindow edit = new PrintWindow();
                (edit.DataContext as PrintViewModel).PaperSizeVisi = "Visible";
                (edit.DataContext as PrintViewModel).OrderVisi = "Visible";
                (edit.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";
                (edit.DataContext as PrintViewModel).Type = "ORDER";
                var result = edit.ShowDialog();
                if (result == true)
                {
                    var paperSize = (edit.DataContext as PrintViewModel).PaperSize;
                    var orderSource = (edit.DataContext as PrintViewModel).OrderSource;
                    var labelName = (edit.DataContext as PrintViewModel).LableName;
                    // These keys form the /label request body, and type is fixed to "PDF".
                    dict.Add("waybillNum", waybillNum);
                    dict.Add("size", paperSize);
                    dict.Add("type", "PDF");
                    dict.Add("source", orderSource);
                    dict.Add("labelName", labelName);
                    string json = JsonConvert.SerializeObject(dict);
                    var r = DataRequest.Post<string>("/label", json);
                    if (r.Status == "success" && !string.IsNullOrEmpty(r.Data))
                    {
                        string exeDir = Environment.CurrentDirectory;
                        string dir = exeDir + "\\DownloadTemplate";
                        // The file name is "面单-" followed by WaybillNum and a yyyyMMddHHmmss
                        // timestamp. It uses the WaybillNum property, not the local waybillNum
                        // chosen above.
                        string path = dir + "\\面单-" + WaybillNum + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
                        // Spaces are changed back into '+' before decoding, because '+' is a
                        // Base64 character and a space is not.
                        r.Data = r.Data.Replace(' ', '+');
                        MemoryStream ms = new MemoryStream(Convert.FromBase64String(r.Data));
                        var bytes = ms.ToArray();
                        try
                        {
                            bool isExists = System.IO.Directory.Exists(dir);
                            if (!isExists) // 判断是否存在
                            {
                                System.IO.Directory.CreateDirectory(dir);  // 不存在则创建，使用 System.IO.Directory.CreateDirectory 方法。
                            }
                            // File.Create makes an empty file that is closed at once. The
                            // FileStream opened with FileMode.Create then truncates it and writes
                            // the decoded bytes.
                            FileStream fs = File.Create(path);
                            fs.Close();
                            using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                            {
                                fileStream.Write(bytes, 0, bytes.Length);
                                fileStream.Flush();
                                fileStream.Close();
                            }
                            // The saved file is loaded with Spire.Pdf, and Process.Start then
                            // opens the path with whatever program the shell associates with .pdf.
                            PdfDocument pdf = new PdfDocument();
                            pdf.LoadFromFile(path);
                            Process.Start(path);
                        }
                        catch (Exception ex)
                        {
                            System.Windows.MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(Language.Get("Lang.PrintFail") + r.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
