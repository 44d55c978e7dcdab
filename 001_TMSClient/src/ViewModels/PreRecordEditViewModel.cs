/*
 * A Prism view model that loads one pre-recorded order, lets the user edit it in WPF dialogs, and
 * sends the changes to the server. Query reads the order and its client through SQL calls on
 * DataRequest.QueryDictionary and merges both rows into Dic. It then copies fields from Dic into
 * bound properties, asks the server for the client's balance, and loads cargo rows into Data. The
 * edit commands change Dic, Data, the dimensions and the fees. update then builds an
 * OrderPreUpdateParam from those properties and Dic and posts it, SaveCargo posts the cargo rows,
 * and PrintOrder fetches a label PDF and opens it. Dic must be filled, which Query does, before
 * SelectDes, update, closeFee or ExpressChange run, because each of them indexes Dic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Spire.Pdf;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.CS;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// State of one pre-order edit screen; each property setter raises change notification
    /// unconditionally, even when the value is the same, so bindings refresh on every assignment.
    /// </summary>
    public class PreRecordEditViewModel : NotificationObject
    {
        /// <summary>
        /// Commands the view binds to; those typed on Window receive the dialog itself so the
        /// handler can set its DialogResult or close it.
        /// </summary>
        public DelegateCommand QueryCommand { get; set; }
        public DelegateCommand SelectDesCommand { get; private set; }
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }
        public DelegateCommand CloseVolumeCommand { get; private set; }
        public DelegateCommand CloseCostCommand { get; private set; }
        public DelegateCommand CloseSenderCommand { get; private set; }
        public DelegateCommand SaveCargoCommand { get; private set; }
        public DelegateCommand PrintOrderCommand { get; private set; }
        public DelegateCommand SelectNetworkCommand { get; private set; }
        public DelegateCommand ExpressChangeCommand { get; private set; }
        public DelegateCommand VolumeCommand { get; private set; }
        public DelegateCommand FeeDetailCommand { get; private set; }
        public DelegateCommand<Window> CancelVolumCommand { get; set; }
        public DelegateCommand<Window> SaveVolumCommand { get; set; }

        /// <summary>
        /// Set once in the constructor from the "W_OrderPre" permission; OrderPreAuth carries the
        /// same answer as a visibility string.
        /// </summary>
        private bool _isDisplayM;

        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }

        private string _orderPreAuth;

        /// <summary>
        /// Either "Visible" or "Collapsed", so XAML can bind a Visibility directly to this string
        /// without a converter.
        /// </summary>
        public string OrderPreAuth
        {
            get { return _orderPreAuth; }
            set
            {
                _orderPreAuth = value;
                RaisePropertyChanged("OrderPreAuth");
            }
        }

        /// <summary>
        /// Sum of item amounts on the client's bills whose payment_status is not 1, read as
        /// BILL_AMOUNT from the client query; null when the client has no such bills, since the
        /// join is a left join.
        /// </summary>
        private decimal? _billAmount;

        public decimal? BillAmount
        {
            get { return _billAmount; }
            set
            {
                _billAmount = value;
                RaisePropertyChanged("BillAmount");
            }
        }

        private decimal? _totalAmount;

        public decimal? TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                _totalAmount = value;
                RaisePropertyChanged("TotalAmount");
            }
        }

        /// <summary>
        /// Filled from the /client/getBalance response in Query together with PaymentAccount; when
        /// the response holds several entries, the last one wins.
        /// </summary>
        private decimal? _accountBalance;

        public decimal? AccountBalance
        {
            get { return _accountBalance; }
            set
            {
                _accountBalance = value;
                RaisePropertyChanged("AccountBalance");
            }
        }

        private string _paymentAccount;

        public string PaymentAccount
        {
            get { return _paymentAccount; }
            set
            {
                _paymentAccount = value;
                RaisePropertyChanged("PaymentAccount");
            }
        }

        /// <summary>
        /// Full destination list kept as the source for filtering; SelectDes replaces DesList with
        /// subsets of it and never changes this list.
        /// </summary>
        private List<Destination> _saveDes;

        public List<Destination> SaveDes
        {
            get { return _saveDes; }
            set
            {
                _saveDes = value;
                RaisePropertyChanged("SaveDes");
            }
        }

        /// <summary>
        /// Items shown in the destination drop-down; starts as the full list and is narrowed by
        /// SelectDes.
        /// </summary>
        private List<Destination> _desList;

        public List<Destination> DesList
        {
            get { return _desList; }
            set
            {
                _desList = value;
                RaisePropertyChanged("DesList");
            }
        }

        /// <summary>
        /// Set to true by SelectDes after filtering so the drop-down opens on the filtered results;
        /// nothing here sets it back to false.
        /// </summary>
        private bool _isDropDownOpen = false;

        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set
            {
                _isDropDownOpen = value;
                RaisePropertyChanged("IsDropDownOpen");
            }
        }

        /// <summary>
        /// Comma-separated list; SelectNetwork appends each new choice, and update sends the whole
        /// string as trackingNetwork.
        /// </summary>
        private string _trackingNetwork;

        public string TrackingNetwork
        {
            get { return _trackingNetwork; }
            set
            {
                _trackingNetwork = value;
                RaisePropertyChanged("TrackingNetwork");
            }
        }

        /// <summary>
        /// Used by Query as the lookup key when Id is null, required by PrintOrder, and overwritten
        /// by Query with the loaded WAYBILL_NUM.
        /// </summary>
        private string _waybillNumber;

        public string WaybillNumber
        {
            get { return _waybillNumber; }
            set
            {
                _waybillNumber = value;
                RaisePropertyChanged("WaybillNumber");
            }
        }

        private int? _pieceNum;

        public int? PieceNum
        {
            get { return _pieceNum; }
            set
            {
                _pieceNum = value;
                RaisePropertyChanged("PieceNum");
            }
        }

        /// <summary>
        /// IsShowV, IsShowF and IsShowS are panel flags flipped by closeVolume, closeFee and Sender
        /// respectively; each call inverts the current value.
        /// </summary>
        private bool _isShowV = false;

        public bool IsShowV
        {
            get { return _isShowV; }
            set
            {
                _isShowV = value;
                RaisePropertyChanged("IsShowV");
            }
        }

        private bool _isShowF = false;

        public bool IsShowF
        {
            get { return _isShowF; }
            set
            {
                _isShowF = value;
                RaisePropertyChanged("IsShowF");
            }
        }

        private bool _isShowS;

        public bool IsShowS
        {
            get { return _isShowS; }
            set
            {
                _isShowS = value;
                RaisePropertyChanged("IsShowS");
            }
        }

        /// <summary>
        /// Pre-order key; when set it takes priority over WaybillNumber in Query, selects the cargo
        /// rows, and becomes param.id and every cargo's orderId on save.
        /// </summary>
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Read by Query to filter the client query before Query overwrites it with the loaded
        /// CLIENTID, so it must be set beforehand for client data to load.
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
        /// Merged column-to-value map of the order row plus the client row, keyed by upper-case
        /// column names; the view binds most order fields through it and update reads them back.
        /// </summary>
        private Dictionary<string, object> _dic;

        public Dictionary<string, object> Dic
        {
            get { return _dic; }
            set
            {
                _dic = value;
                RaisePropertyChanged("Dic");
            }
        }

        private DataTable _dataPiece;

        public DataTable DataPiece
        {
            get { return _dataPiece; }
            set
            {
                _dataPiece = value;
                RaisePropertyChanged("DataPiece");
            }
        }

        /// <summary>
        /// Cargo lines of the pre-order, loaded by Query with
        /// DataColumnUtils.IsSelectedDefaultFalse; DeleteLine expects an IsSelected column in it,
        /// and update and SaveCargo send every row.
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
        /// Currently selected cargo row; the setter also raises a change for "Editable" so bindings
        /// on that name re-evaluate when the selection moves.
        /// </summary>
        private DataRowView _row;

        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
                RaisePropertyChanged("Editable");
            }
        }

        /// <summary>
        /// Set from VOLUME by Query, from Length*Width*Height rounded to three places by SaveVolum,
        /// and unrounded by closeVolume.
        /// </summary>
        private decimal? _volume;

        public decimal? Volume
        {
            get { return _volume; }
            set
            {
                _volume = value;
                RaisePropertyChanged("Volume");
            }
        }

        /// <summary>
        /// Starts as the order's TOTAL_AMOUNT and is recomputed as (other fee + insurance fee) *
        /// Discount by closeFee and ExpressChange; sent as totalAmount by update.
        /// </summary>
        private decimal? _totalFee;

        public decimal? TotalFee
        {
            get { return _totalFee; }
            set
            {
                _totalFee = value;
                RaisePropertyChanged("TotalFee");
            }
        }

        private string _address;

        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("Address");
            }
        }

        private decimal? _creditLimit;

        public decimal? CreditLimit
        {
            get { return _creditLimit; }
            set
            {
                _creditLimit = value;
                RaisePropertyChanged("CreditLimit");
            }
        }

        private decimal? _balance;

        public decimal? Balance
        {
            get { return _balance; }
            set
            {
                _balance = value;
                RaisePropertyChanged("Balance");
            }
        }

        private decimal? _unsettledBalance;

        public decimal? UnsettledBalance
        {
            get { return _unsettledBalance; }
            set
            {
                _unsettledBalance = value;
                RaisePropertyChanged("UnsettledBalance");
            }
        }

        /// <summary>
        /// Loaded from the order's WEIGHT column and sent as weight on update; being non-nullable,
        /// it cannot represent a missing weight.
        /// </summary>
        private decimal _scaleWeight;

        public decimal ScaleWeight
        {
            get { return _scaleWeight; }
            set
            {
                _scaleWeight = value;
                RaisePropertyChanged("ScaleWeight");
            }
        }


        /// <summary>
        /// Length, Width and Height are whole-number dimensions; their product is the volume, for
        /// example 10 * 20 * 30 = 6000, and a null in any of them makes the product null.
        /// </summary>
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

        private decimal _weighing;

        public decimal Weighing
        {
            get { return _weighing; }
            set
            {
                _weighing = value;
                RaisePropertyChanged("Weighing");
            }
        }

        private int? _lengthP;

        public int? LengthP
        {
            get { return _lengthP; }
            set
            {
                _lengthP = value;
                RaisePropertyChanged("LengthP");
            }
        }

        private int? _widthP;

        public int? WidthP
        {
            get { return _widthP; }
            set
            {
                _widthP = value;
                RaisePropertyChanged("WidthP");
            }
        }

        private int? _heightP;

        public int? HeightP
        {
            get { return _heightP; }
            set
            {
                _heightP = value;
                RaisePropertyChanged("HeightP");
            }
        }

        /// <summary>
        /// CreatDate and ModifyDate come from the merged Dic, where the order's CREATE_DATE takes
        /// precedence over the client's column of the same name.
        /// </summary>
        private DateTime? _creatDate;

        public DateTime? CreatDate
        {
            get { return _creatDate; }
            set
            {
                _creatDate = value;
                RaisePropertyChanged("CreatDate");
            }
        }

        private DateTime? _modifyDate;

        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                _modifyDate = value;
                RaisePropertyChanged("ModifyDate");
            }
        }

        /// <summary>
        /// Express model code; ExpressChange looks up its price list to obtain Discount, and update
        /// sends it as expressModelCode.
        /// </summary>
        private string _expressModeCode;

        public string ExpressModeCode
        {
            get { return _expressModeCode; }
            set
            {
                _expressModeCode = value;
                RaisePropertyChanged("ExpressModeCode");
            }
        }

        /// <summary>
        /// Price-list discount as a multiplier, e.g. 0.9, rounded to three places by ExpressChange.
        /// Query does not set it, since Dic["DISCOUNT"] is a percent string, so it stays null until
        /// ExpressChange runs, and while it is null the fee formula gives a null TotalFee.
        /// </summary>
        private decimal? _discount;

        public decimal? Discount
        {
            get { return _discount; }
            set
            {
                _discount = value;
                RaisePropertyChanged("Discount");
            }
        }

        /// <summary>
        /// Builds the initial state: permission flags, destination lists, and the command wiring.
        /// </summary>
        public PreRecordEditViewModel()
        {
         
            // The permission result drives both the boolean and the string form, so a view can use
            // either kind of binding.
            IsDisplayM = UserPermition.HasPermition("W_OrderPre");
            if (IsDisplayM)
            {
                OrderPreAuth = "Visible";
            }
            else
            {
                OrderPreAuth = "Collapsed";
            }
            // SaveDes and DesList both start from the provider's destination list; filtering later
            // only reassigns DesList.
            SaveDes = new DynamicDataProvider().Destination;
            DesList = new DynamicDataProvider().Destination;
            QueryCommand = new DelegateCommand(Query);
            SelectDesCommand = new DelegateCommand(SelectDes);
            UpdateCommand = new DelegateCommand<Window>(update);
            CloseCommand = new DelegateCommand<Window>(Close);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            // Command names differ from handlers here: CloseVolumeCommand runs closeVolume,
            // CloseCostCommand runs closeFee, CloseSenderCommand runs Sender.
            CloseVolumeCommand = new DelegateCommand(closeVolume);
            CloseCostCommand = new DelegateCommand(closeFee);
            CloseSenderCommand = new DelegateCommand(Sender);
            SaveCargoCommand = new DelegateCommand(SaveCargo);
            SelectNetworkCommand = new DelegateCommand(SelectNetwork);
            VolumeCommand = new DelegateCommand(VolumeInput);
            FeeDetailCommand = new DelegateCommand(FeeDetail);
            CancelVolumCommand = new DelegateCommand<Window>(CancelVolum); 
            SaveVolumCommand = new DelegateCommand<Window>(SaveVolum);
            ExpressChangeCommand = new DelegateCommand(ExpressChange);
            PrintOrderCommand = new DelegateCommand(PrintOrder);
        }

        /// <summary>
        /// Opens the network picker and, on OK, appends its Result to TrackingNetwork; e.g. "A"
        /// plus a pick of "B" gives "A,B". Duplicates are not checked.
        /// </summary>
        public void SelectNetwork()
        {
            TrackNetworkSelectWindow win = new TrackNetworkSelectWindow();
            if (win.ShowDialog() == true)
            {
                if (!string.IsNullOrEmpty(TrackingNetwork))
                {
                    TrackingNetwork += "," + (win.DataContext as TrackNetworkSelectWindowViewModel).Result;
                }
                else
                {
                    TrackingNetwork = (win.DataContext as TrackNetworkSelectWindowViewModel).Result;
                }
            }
        }

        /// <summary>
        /// Shows the volume dialog with this object as its DataContext, so dimension edits land
        /// directly on these properties; SaveVolum or CancelVolum ends the dialog.
        /// </summary>
        public void VolumeInput()
        {
            VolumeWindow win = new VolumeWindow();
            win.DataContext = this;
            win.ShowDialog();
        }

        /// <summary>
        /// Shows the fee dialog bound to this object; edits apply directly, so the dialog result
        /// has no further effect.
        /// </summary>
        public void FeeDetail()
        {
            OrderPreFeeWindow win = new OrderPreFeeWindow();
            win.DataContext = this;
            if (win.ShowDialog() == true)
            {
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal window closes it and makes ShowDialog return false.
        /// </summary>
        public void CancelVolum(Window win)
        {
            win.DialogResult = false;
        }

        /// <summary>
        /// Computes the volume from the dimensions, e.g. 12 * 10 * 5 = 600 stored as 600.000 after
        /// rounding to three places, then closes the dialog with a true result.
        /// </summary>
        public void SaveVolum(Window win)
        {
            Volume = Math.Round(Converter.Convert<decimal>(Length * Width * Height), 3);
            win.DialogResult = true;
        }

        /// <summary>
        /// Fetches the discount for the current ExpressModeCode from the express-model and price
        /// tables and recomputes TotalFee. Any exception is swallowed without a message, so a
        /// failure leaves the not-yet-assigned values unchanged.
        /// </summary>
        public void ExpressChange()
        {
            try
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                // Single quotes in the code are doubled so the value stays inside the SQL string
                // literal.
                string sql = string.Format(@"
                                                select t.volumetric_method,
                                                       t.volumetric_ratio,
                                                       t.volumetric_type,
                                                       p.customs_fee,
                                                       p.fuel_fee,
                                                       p.discount
                                                  from t_express_model t
                                                  left join t_price p
                                                    on t.price_list_id = p.id where t.code='{0}'", this.ExpressModeCode == null ? null : this.ExpressModeCode.Replace("'", "''"));
                dic = DataRequest.QueryDictionary(sql);
                // The key is read upper-case, as the query result names the column.
                decimal discount = Converter.Convert<decimal>(dic["DISCOUNT"]);
                this.Discount = Math.Round(discount, 3);

                // Null fees count as zero before the discount applies; e.g. OTHER_FEE 20 and
                // INSURANCE_FEE 5 with Discount 0.9 give (20 + 5) * 0.9 = 22.5.
                this.TotalFee = (Converter.Convert<decimal?>(Dic["OTHER_FEE"] != null ? Dic["OTHER_FEE"] : 0) + Converter.Convert<decimal?>(Dic["INSURANCE_FEE"] != null ? Dic["INSURANCE_FEE"] : 0)) * this.Discount;

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Asks the server for a PDF label of the current waybill using the options picked in
        /// PrintWindow, saves it locally and opens it; errors at any step are shown as a message
        /// box.
        /// </summary>
        private void PrintOrder()
        {
            try
            {
                // Without a waybill number there is nothing to request, so the method stops after
                // the alert.
                if (string.IsNullOrEmpty(WaybillNumber))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.WaybillNumber"));
                    return;
                }
                Dictionary<string, object> dic = new Dictionary<string, object>();

                // Configures the shared print dialog for order printing of a pre-order before
                // showing it; the chosen paper size, source and label name are read back only when
                // it returns true.
                PrintWindow win = new PrintWindow();
                (win.DataContext as PrintViewModel).PaperSizeVisi = "Visible";
                (win.DataContext as PrintViewModel).OrderVisi = "Visible";
                (win.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";
                (win.DataContext as PrintViewModel).Type = "ORDER";
                (win.DataContext as PrintViewModel).OrderPre = true;

                if (win.ShowDialog() == true)
                {
                    var paperSize = (win.DataContext as PrintViewModel).PaperSize;
                    var orderSource = (win.DataContext as PrintViewModel).OrderSource;
                    var labelName = (win.DataContext as PrintViewModel).LableName;
                    dic.Add("waybillNum", this.WaybillNumber);
                    dic.Add("size", paperSize);
                    dic.Add("type", "PDF");
                    dic.Add("source", orderSource);
                    dic.Add("labelName", labelName);

                    string jsonStr = JsonConvert.SerializeObject(dic);
                    // Sends waybillNum, size, type "PDF", source and labelName as JSON; on success
                    // Data carries the PDF as base64 text.
                    Result<string> result = DataRequest.Post<string>("/label", jsonStr);


                    // A success status with empty data is treated as a failure and falls through
                    // to the print-fail message together with the server's message.
                    if (result.Status == "success" && !string.IsNullOrEmpty(result.Data))
                    {
                        //文件所在路径
                        string path = Environment.CurrentDirectory;

                        // Files go to a DownloadTemplate folder under the current working
                        // directory, named from the waybill number plus a yyyyMMddHHmmss
                        // timestamp, so repeated prints do not collide.
                        string pdfDir = path + "\\DownloadTemplate";

                        //文件路径+文件名
                        string uploadfilepath = pdfDir + "\\面单-" + this.WaybillNumber + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";

                        //将接收到的base64字符串转为数组
                        result.Data = result.Data.Replace(' ', '+');
                        // Spaces are first turned back into '+', because Convert.FromBase64String
                        // skips whitespace and would otherwise drop those characters and corrupt
                        // the bytes.
                        MemoryStream stream = new MemoryStream(Convert.FromBase64String(result.Data));
                        byte[] buff = stream.ToArray();
                        try
                        {
                            bool b = System.IO.Directory.Exists(pdfDir);
                            if (!b)
                            {
                                //如果不存在就创建file文件夹　
                                System.IO.Directory.CreateDirectory(pdfDir);
                            }

                            // Creates and immediately closes an empty file; the FileMode.Create
                            // stream below then truncates and rewrites it.
                            System.IO.FileStream fs = System.IO.File.Create(uploadfilepath);
                            fs.Close();

                            //将数组转为文件
                            using (FileStream fstream = new FileStream(uploadfilepath, FileMode.Create, FileAccess.Write))
                            {
                                fstream.Write(buff, 0, buff.Length);
                                fstream.Flush();
                                fstream.Close();
                            }

                            // The file is loaded with Spire.Pdf before being opened; if loading
                            // throws, the inner catch shows the message and the file is not
                            // opened.
                            PdfDocument doc = new PdfDocument();
                            doc.LoadFromFile(uploadfilepath);
                            // Process.Start with a file path opens it in the program the shell
                            // associates with PDF files.
                            System.Diagnostics.Process.Start(uploadfilepath);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.PrintFail") + result.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// Loads the order, its client and its cargo into the bound properties and Dic. The order
        /// is selected by Id, or else by WaybillNumber, and the client by the ClientId held before
        /// the call. Any exception shows a message and leaves every assignment after the failing
        /// step undone, including Data.
        /// </summary>
        public void Query()
        {
            try
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();

                Dictionary<string, object> Freight = new Dictionary<string, object>();
                Dictionary<string, object> ClientDic = new Dictionary<string, object>();
                //取订单信息
                string sqlOrder = "";
                // Id wins when both keys are present; with neither, the order query has no extra
                // filter beyond 1=1.
                if (Id != null)
                {
                    sqlOrder += string.Format(" and o.id={0}", Id);
                }
                else if (!string.IsNullOrEmpty(WaybillNumber))
                {
                    sqlOrder += string.Format(" and o.waybill_num='{0}'", WaybillNumber.Replace("'", "''"));
                }
                else
                {

                }

                // Order query joined to its client and to the express model's price list for
                // customs and fuel fees. DISCOUNT is rendered as a percent string, e.g. 0.85
                // becomes '85%', and becomes null when the stored value is null or 0.
                string orderSql = string.Format(@"
                                           
                                            select o.id,
                                                   o.pieces,
                                                   o.weight,
                                                   o.volume,
                                                   o.length,
                                                   o.height,
                                                   o.width,
                                                   o.total_amount,
                                                   o.other_fee,
                                                   o.insurance_fee,
                                                   c.settlement_mode,
                                                   o.express_model_code,
                                                   o.cargo_type,
                                                   o.service_type_id,
                                                   o.des,
                                                   o.waybill_num,
                                                   o.transfer_num,
                                                   o.refer_num,
                                                   o.status,
                                                   o.receiver_name,
                                                   o.receiver_phone,
                                                   o.receiver_id_number,
                                                   o.receiver_sms,
                                                   o.receiver_tax_number,
                                                   o.receiver_email,
                                                   o.receiver_unit,
                                                   o.receiver_addr,
                                                   o.receiver_country,
                                                   o.receiver_province,
                                                   o.receiver_city,
                                                   o.receiver_postcode,
                                                   o.client_id,
                                                   o.sender_name,       
                                                   o.sender_addr,    
                                                   o.sender_city,     
                                                   o.sender_province,   
                                                   o.sender_country,   
                                                   o.sender_postcode,   
                                                   o.sender_phone,
                                                   o.sender_sms,         
                                                   o.sender_email,
                                                   o.sender_unit, 
                                                   o.memo,
                                                   o.tracking_network,
                                                   o.create_date,
                                                   o.modify_date,
                                                   o.source,
                                                   c.service_user_name,
                                                   e.customs_fee,
                                                   e.fuel_fee,
                                                   (case
                                                      when e.discount is null or e.discount = 0 then
                                                    null
                                                       else
                                                    (e.discount * 100) || '%'
                                                       end) as discount
                                              from t_order_pre o left join t_client c
                                             on o.client_id = c.id   
                                             left join (select m.code,
                                                                m.volumetric_method,
                                                                m.volumetric_ratio,
                                                                m.volumetric_type,
                                                                p.customs_fee,
                                                                p.fuel_fee,
                                                                p.discount
                                                           from t_express_model m
                                                           left join t_price p
                                                             on m.price_list_id = p.id) e
                                                on e.code = o.express_model_code where 1=1 {0}", sqlOrder);
                // A comparison with null is never true in SQL, so without a ClientId the client
                // query returns no row.
                string sqlClient = "";
                if (ClientId == null)
                {
                    sqlClient += string.Format("and c.id=null");
                }
                else
                {
                    sqlClient += string.Format("and c.id={0}", ClientId);
                }
                // Client query adding BILL_AMOUNT (items on bills not marked paid) and
                // TOTAL_AMOUNT (orders whose waybill is on no paid bill), newest clients first and
                // capped at 5000 rows. With the id filter it matches at most one client.
                string clientSql = string.Format(@"
                                            select *
                                              from (select c. id as clientid,
                                                           c.address,
                                                           c. name as clientname,
                                                           c.status,
                                                           c. type,
                                                           c.pay_account,
                                                           c.settlement_mode,
                                                           c.create_date,
                                                           c.credit_limit,
                                                           c.manager_name,
                                                           c.settler_name,
                                                           bi.bill_amount,
                                                           ob.total_amount
                                                      from t_client c
                                                      left join (
                                                                 select nvl(sum(i.amount),0) bill_amount,t.client_id from t_client_bill t left join t_client_bill_item i on t.id=i.bill_id
                                                                 where t.payment_status <> 1
                                                                 group by t.client_id) bi
                                                        on bi.client_id = c. id
                                                      left join (select sum(o.total_amount) total_amount, o.client_id
                                                                  from t_order o
                                                                 where not exists
                                                                 (select 1
                                                                          from t_client_bill b, t_client_bill_item i
                                                                         where b.id = i.bill_id
                                                                           and i.waybill_num = o.waybill_num
                                                                           and b.payment_status = 1)
                                                                 group by o.client_id) ob
                                                        on ob.client_id = c. id
                                                     where 1 = 1 {0}
                                                     order by c.create_date desc)
                                             where rownum <= 5000", sqlClient);
                //取货物信息
                string cargoWhere = "";
                // Without an Id the condition matches no row, so the cargo table loads empty; with
                // an Id the rows are matched on order_pre_id.
                if (Id == null)
                {
                    cargoWhere += "where t.order_id=null";
                }
                else
                {
                    cargoWhere += string.Format("where t.order_pre_id={0}", this.Id);
                }
                string cargoSql = string.Format(@"
                                                    select t.id,
                                                           t.order_pre_id,
                                                           t.name,
                                                           t.alias,
                                                           t.hs_code,
                                                           t.sku,
                                                           t.declare_value,
                                                           t.weight,
                                                           t.quantity,
                                                           t.url,
                                                           t.create_user,
                                                           t.create_date,
                                                           t.modify_user,
                                                           t.modify_date,
                                                           t.status,
                                                           t.memo,
                                                           t.unit,
                                                           t.attribute
                                                      from T_ORDER_PRE_CARGO t {0}", cargoWhere);


                // The order row goes in first and MergeDictionary keeps existing keys, so shared
                // columns such as TOTAL_AMOUNT, STATUS, SETTLEMENT_MODE and CREATE_DATE keep the
                // order's values.
                dic = DataRequest.QueryDictionary(orderSql);
                Freight = DataRequest.QueryDictionary(clientSql);
                Dic = MergeDictionary(dic, Freight);

                WaybillNumber = Converter.Convert<string>(Dic["WAYBILL_NUM"]);
                CreatDate = Converter.Convert<DateTime?>(Dic["CREATE_DATE"]);
                ModifyDate = Converter.Convert<DateTime?>(Dic["MODIFY_DATE"]);
               
                 // CLIENTID exists only in the client query, so this keeps the previous client
                 // only if that query found it.
                 this.ClientId = Converter.Convert<int?>(Dic["CLIENTID"]);
                if (ClientId != null)
                {
                    Dictionary<string, string> param = new Dictionary<string, string>();
                    param.Add("clientId", ClientId.ToString());
                    param.Add("payAccount", Converter.Convert<string>(Dic["PAY_ACCOUNT"]));

                    // The balance lookup is posted with the client id and pay account; a
                    // non-success status leaves AccountBalance and PaymentAccount as they were.
                    Result<List<Dictionary<string, object>>> result = DataRequest.Post<List<Dictionary<string, object>>>("/client/getBalance", param);
                    if (result.Status == "success")
                    {
                        if (result.Data != null)
                        {
                            foreach (var item in result.Data)
                            {
                                // A null balance or account value throws here and ends Query
                                // through the outer catch, skipping every later field.
                                AccountBalance = Converter.Convert<decimal?>(item["balance"].ToString());
                                PaymentAccount = item["account"].ToString();
                            }
                        }
                    }
                }
                ClientName = Dic["CLIENTNAME"] == null ? "" : Dic["CLIENTNAME"].ToString();
                Address = Dic["ADDRESS"] == null ? "" : Dic["ADDRESS"].ToString();
                BillAmount = Converter.Convert<decimal?>(Dic["BILL_AMOUNT"]);
                // Because the merge keeps the order's TOTAL_AMOUNT, TotalAmount and TotalFee both
                // start from the order total rather than the client's unpaid-order sum.
                TotalAmount = Converter.Convert<decimal?>(Dic["TOTAL_AMOUNT"]);
                CreditLimit = Converter.Convert<decimal?>(Dic["CREDIT_LIMIT"]);
                Volume = Converter.Convert<decimal?>(Dic["VOLUME"]);
                TotalFee = Converter.Convert<decimal?>(Dic["TOTAL_AMOUNT"]);
                Address = Converter.Convert<string>(Dic["ADDRESS"]);
                CreditLimit = Converter.Convert<decimal?>(Dic["CREDIT_LIMIT"]);                
                ExpressModeCode = Converter.Convert<string>(Dic["EXPRESS_MODEL_CODE"]);
                Length = Converter.Convert<int?>(Dic["LENGTH"]);
                Width = Converter.Convert<int?>(Dic["WIDTH"]);
                Height = Converter.Convert<int?>(Dic["HEIGHT"]);
                ScaleWeight = Converter.Convert<decimal>(Dic["WEIGHT"]);
                TrackingNetwork = Converter.Convert<string>(Dic["TRACKING_NETWORK"]);
                // Cargo rows are loaded last, replacing Data with a new table.
                this.Data = DataRequest.Query(cargoSql, DataColumnUtils.IsSelectedDefaultFalse);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Filters DesList by the destination text in Dic["DES"], then opens the drop-down. For
        /// each character in the CJK range 0x4E00–0x9FBB it matches the whole text against Name;
        /// for any other character it matches the trimmed, upper-cased text against Code. The last
        /// character decides the final filter: "北京" searches names, "sh" searches codes for "SH",
        /// and "a北" searches names.
        /// </summary>
        private void SelectDes()
        {
            try
            {
                // Empty text restores the full list; the loop below then runs zero times, so the
                // drop-down is not opened.
                if (String.IsNullOrEmpty(Dic["DES"].ToString()))
                {
                    DesList = this.SaveDes;
                }
                char[] arr = Dic["DES"].ToString().ToCharArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] >= 0x4e00 && arr[i] <= 0x9fbb)
                    {
                        DesList = this.SaveDes.Where(p => p.Name.Contains(Dic["DES"].ToString())).ToList();
                    }
                    else
                    {
                        DesList = this.SaveDes.Where(P => !string.IsNullOrEmpty(P.Code) && P.Code.Contains(Dic["DES"].ToString().ToUpper().Trim())).ToList();
                    }
                    IsDropDownOpen = true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);

            }
        }


        /// <summary>
        /// Sends the edited pre-order to /orderpre/update, combining bound properties (weight,
        /// dimensions, volume, fee, discount, waybill, tracking) with the remaining fields from Dic
        /// and every cargo row. It does nothing when Data is null. On success the dialog closes
        /// with a true result; on failure it stays open with the server message.
        /// </summary>
        public void update(Window win)
        {
            if (Data != null)
            {
                try
                {
                    OrderPreUpdateParam param = new OrderPreUpdateParam();

                    param.id = Converter.Convert<int?>(Id);
                    param.expressModelCode = this.ExpressModeCode;
                    param.cargoType = Converter.Convert<int?>(Dic["CARGO_TYPE"]);
                    param.weight = Converter.Convert<decimal?>(this.ScaleWeight);
                    param.length = Converter.Convert<decimal?>(this.Length);
                    param.width = Converter.Convert<decimal?>(this.Width);
                    param.height = Converter.Convert<decimal?>(this.Height);
                    param.volume = Converter.Convert<decimal?>(this.Volume);
                    param.totalAmount = Converter.Convert<decimal?>(this.TotalFee);
                    param.otherFee = Converter.Convert<decimal?>(Dic["OTHER_FEE"]);
                    param.insuranceFee = Converter.Convert<decimal?>(Dic["INSURANCE_FEE"]);
                    param.discount = Converter.Convert<decimal?>(this.Discount);

                    param.des = Converter.Convert<string>(Dic["DES"]);
                    param.receiverName = Converter.Convert<string>(Dic["RECEIVER_NAME"]);
                    param.receiverUnit = Converter.Convert<string>(Dic["RECEIVER_UNIT"]);

                    // Only a null receiver address blocks the save; an empty string passes. The
                    // return happens before anything is posted.
                    if (Dic["RECEIVER_ADDR"] == null)
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "收件人地址"));
                        return;
                    }
                    param.receiverAddr = Converter.Convert<string>(Dic["RECEIVER_ADDR"]);
                    param.receiverCity = Converter.Convert<string>(Dic["RECEIVER_CITY"]);
                    param.receiverPostcode = Converter.Convert<string>(Dic["RECEIVER_POSTCODE"]);
                    param.receiverProvince = Converter.Convert<string>(Dic["RECEIVER_PROVINCE"]);
                    param.receiverCountry = Converter.Convert<string>(Dic["RECEIVER_COUNTRY"]);
                    param.receiverPhone = Converter.Convert<string>(Dic["RECEIVER_PHONE"]);
                    param.receiverSms = Converter.Convert<string>(Dic["RECEIVER_SMS"]);
                    param.receiverEmail = Converter.Convert<string>(Dic["RECEIVER_EMAIL"]);
                    param.receiverIdNumber = Converter.Convert<string>(Dic["RECEIVER_ID_NUMBER"]);
                    param.receiverTaxNumber = Converter.Convert<string>(Dic["RECEIVER_TAX_NUMBER"]);

                    param.senderName = Converter.Convert<string>(Dic["SENDER_NAME"]);
                    param.senderUnit = Converter.Convert<string>(Dic["SENDER_UNIT"]);
                    param.senderAddr = Converter.Convert<string>(Dic["SENDER_ADDR"]);
                    param.senderCity = Converter.Convert<string>(Dic["SENDER_CITY"]);
                    param.senderPostcode = Converter.Convert<string>(Dic["SENDER_POSTCODE"]);
                    param.senderProvince = Converter.Convert<string>(Dic["SENDER_PROVINCE"]);
                    param.senderCountry = Converter.Convert<string>(Dic["SENDER_COUNTRY"]);
                    param.senderPhone = Converter.Convert<string>(Dic["SENDER_PHONE"]);
                    param.senderSms = Converter.Convert<string>(Dic["SENDER_SMS"]);
                    param.senderEmail = Converter.Convert<string>(Dic["SENDER_EMAIL"]);

                    param.waybillNum = Converter.Convert<string>(WaybillNumber);
                    param.referNum = Converter.Convert<string>(Dic["REFER_NUM"]);
                    param.transferNum = Converter.Convert<string>(Dic["TRANSFER_NUM"]);
                    param.pieces = Converter.Convert<int?>(Dic["PIECES"]);
                    // Falls back to a fixed source value when the loaded order has none.
                    if (Dic["SOURCE"] == null)
                    {
                        param.source = "SOLNEVOApp";
                    }
                    else
                    {
                        param.source = Dic["SOURCE"].ToString();
                    }

                    // The cargo list is rebuilt from every row of Data, including blank rows added
                    // by AddLine, and each row is tied to the current Id.
                    param.cargoList = new List<Cargo>();
                    foreach (DataRow row in this.Data.Rows)
                    {
                        Cargo c = new Cargo();
                        c.orderId = Converter.Convert<int>(Id);
                        c.name = Converter.Convert<string>(row["NAME"]);
                        c.alias = Converter.Convert<string>(row["ALIAS"]);
                        c.hsCode = Converter.Convert<string>(row["HS_CODE"]);
                        c.sku = Converter.Convert<string>(row["SKU"]);
                        c.declareValue = Converter.Convert<decimal?>(row["DECLARE_VALUE"]);
                        c.weight = Converter.Convert<decimal?>(row["WEIGHT"]);
                        c.quantity = Converter.Convert<int?>(row["QUANTITY"]);
                        c.url = Converter.Convert<string>(row["URL"]);
                        c.memo = Converter.Convert<string>(row["MEMO"]);
                        c.unit = Converter.Convert<string>(row["UNIT"]);
                        c.attribute = Converter.Convert<string>(row["ATTRIBUTE"]);
                        param.cargoList.Add(c);
                    }
                    param.status = Converter.Convert<int?>(Dic["STATUS"]);
                    param.memo = Converter.Convert<string>(Dic["MEMO"]);
                    param.trackingNetwork = TrackingNetwork;
                    param.serviceTypeId = Converter.Convert<int?>(Dic["SERVICE_TYPE_ID"]);

                    string jsonStr = JsonConvert.SerializeObject(param);
                    // Posting the JSON of the whole parameter object; Result.Status must equal
                    // "success" exactly for the save to count.
                    Result<string> result = DataRequest.Post<string>("/orderpre/update", jsonStr);


                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + result.Message);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so unsaved edits stay only in this object.
        /// </summary>
        public void Close(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// Appends an empty cargo row, then swaps Data for a copy built from its DefaultView. The
        /// copy is a new table instance for the bindings and follows the view's current sort and
        /// row filter.
        /// </summary>
        public void AddLine()
        {
            DataRow row = this.Data.NewRow();
            this.Data.Rows.Add(row);

            this.Data = this.Data.DefaultView.ToTable();
        }

        /// <summary>
        /// Removes the rows whose IsSelected cell equals the string "True". A boolean true would
        /// not match, so the column must hold text.
        /// </summary>
        public void DeleteLine()
        {
            List<DataRow> remove = new List<DataRow>();
            // Rows are collected first and removed afterwards, because removing from Rows while
            // enumerating it throws.
            foreach (DataRow row in this.Data.Rows)
            {
                if (row["IsSelected"].Equals("True"))
                {
                    remove.Add(row);
                }
            }
            foreach (DataRow item in remove)
            {
                this.Data.Rows.Remove(item);
            }
        }

        /// <summary>
        /// Recomputes TotalFee with the same formula as ExpressChange, then flips the fee panel's
        /// visibility.
        /// </summary>
        public void closeFee()
        {
            this.TotalFee = (Converter.Convert<decimal?>(Dic["OTHER_FEE"] != null ? Dic["OTHER_FEE"] : 0) + Converter.Convert<decimal?>(Dic["INSURANCE_FEE"] != null ? Dic["INSURANCE_FEE"] : 0)) * this.Discount;

            if (IsShowF)
            {
                IsShowF = false;
            }
            else
            {
                IsShowF = true;
            }
        }

        /// <summary>
        /// Only flips the sender panel's visibility; no data changes.
        /// </summary>
        public void Sender()
        {
            if (IsShowS)
            {
                IsShowS = false;
            }
            else
            {
                IsShowS = true;
            }
        }

        /// <summary>
        /// Sets the volume from the dimensions without rounding, e.g. 10 * 20 * 30 = 6000, or null
        /// if any dimension is null, then flips the volume panel.
        /// </summary>
        public void closeVolume()
        {
            this.Volume = Length * Width * Height;
            if (IsShowV)
            {
                IsShowV = false;
            }
            else
            {
                IsShowV = true;
            }
        }

        /// <summary>
        /// Posts every cargo row, not only the selected ones, to /order/addBatchCargo under the
        /// current Id. Success is silent, only failure shows a message, and an empty table shows
        /// the selection-required tip instead.
        /// </summary>
        public void SaveCargo()
        {
            if (Data.Rows.Count > 0)
            {
                List<OrderCargoAddParam> paramList = new List<OrderCargoAddParam>();
                foreach (DataRow row in this.Data.Rows)
                {
                    OrderCargoAddParam param = new OrderCargoAddParam();
                    param.orderId = Converter.Convert<int?>(this.Id);
                    param.name = Converter.Convert<string>(row["NAME"]);
                    param.alias = Converter.Convert<string>(row["ALIAS"]);
                    param.hsCode = Converter.Convert<string>(row["HS_CODE"]);
                    param.sku = Converter.Convert<string>(row["SKU"]);
                    param.declareValue = Converter.Convert<decimal?>(row["DECLARE_VALUE"]);
                    param.weight = Converter.Convert<decimal?>(row["WEIGHT"]);
                    param.quantity = Converter.Convert<int?>(row["QUANTITY"]);
                    param.url = Converter.Convert<string>(row["URL"]);
                    param.memo = Converter.Convert<string>(row["MEMO"]);
                    param.unit = Converter.Convert<string>(row["UNIT"]);
                    param.attribute = Converter.Convert<string>(row["ATTRIBUTE"]);
                    paramList.Add(param);
                }
                string jsonStr = JsonConvert.SerializeObject(paramList);
                Result<int?> result = DataRequest.Post<int?>("/order/addBatchCargo", jsonStr);

                if (result.Status == "success")
                {
                }
                else
                    MessageBox.Show(Language.Get("Lang.SaveFailed"));

            }
            else
            {
                MessageBox.Show(Language.Get("Lang.Tips.SelectedItemRequired"));
            }
        }

        /// <summary>
        /// Copies into first each entry of second whose key is not already present, and returns
        /// first itself after changing it. On duplicate keys the first map's value wins: {A:1}
        /// merged with {A:2, B:3} gives {A:1, B:3}. A null first becomes a new map, and a null
        /// second returns first unchanged.
        /// </summary>
        public Dictionary<String, object> MergeDictionary(Dictionary<String, object> first, Dictionary<String, object> second)
        {
            if (first == null)
                first = new Dictionary<String, object>();
            if (second == null)
                return first;
            foreach (var one in second)
            {
                if (!first.ContainsKey(one.Key))
                    first.Add(one.Key, one.Value);
            }
            return first;
        }
    }
}
