/*
 * Backs the order editing screen. Query reads one order by Id or by waybill number, along with the
 * client's account figures, cargo lines, pieces, tracking items and log, into bindable properties
 * and DataTables, and then starts downloading images in the background. Query also stores the
 * merged header row in Dic, and GetParam, AddPiece, Send, SelectedChange and SelectDes read from
 * it, so Query has to run before any of them. Each fee is kept three times: the value being
 * edited, an Old value priced by the server in LoadFee or ReBilling, and a Save value taken when
 * the fee dialog is accepted and put back by CancelFee. Piece rows carry a Num value that links
 * the grid selection, AddPiece and DeletePiece. Saving goes through GetParam, which gathers
 * properties, Dic and both tables into an OrderUpdateParam that update posts to the server.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Deployment.Internal;
using System.IO;
using System.Linq;
using System.Speech.Synthesis;
using System.Text;
using System.Windows;
using System.Windows.Media.Animation;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views;
using TMS.Client.Views.WIN;
using TMS.Client.Views.CS;
using System.Net;
using System.ComponentModel;
using System.Timers;
using static TMS.Client.Utils.DataRequest;
using Spire.Pdf;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Derives from Prism's NotificationObject. Every property setter below raises PropertyChanged
    /// with its own name on every assignment, even when the value is the same, so bound controls
    /// re-read the value each time it is set.
    /// </summary>
    public class OrderEditingViewModel : NotificationObject
    {
        /// <summary>
        /// Set in the constructor from the W_Order permission, and it also decides whether
        /// OrderAuth is shown.
        /// </summary>
        private bool _isDisplayM;
        /// <summary>
        /// OrderAuth and ChangeOrderAuth hold Visibility names as text ("Visible" or "Collapsed")
        /// for the view to bind to. They are not booleans.
        /// </summary>
        private string _orderAuth;
        private string _changeOrderAuth;
        /// <summary>
        /// Query loads this from TRANSFER_NUM, and Send overwrites it with the number the server
        /// returns. PrintTransNum does nothing while it is empty.
        /// </summary>
        private string _transferNum;

        #region 临时存储
        /// <summary>
        /// Only SelectedChange fills this, from the service type held in Dic. GetParam sends it as
        /// serviceProviderId.
        /// </summary>
        private int? _serviceProviderId;
        /// <summary>
        /// Holds the Num of the last piece that DeletePiece removed. AddPiece gives that number to
        /// the next new piece, as long as the table still has rows, and then clears it. This closes
        /// the gap a deletion leaves in the numbering.
        /// </summary>
        private int? _saveNum;
        /// <summary>
        /// Filled from the BILL_AMOUNT column of the client query. That column sums item amounts on
        /// the client's bills whose payment_status is not 1.
        /// </summary>
        private decimal? _billAmount;
        /// <summary>
        /// Read from Dic["TOTAL_AMOUNT"]. Both queries in Query return that key, and the merge
        /// there decides which value ends up in it.
        /// </summary>
        private decimal? _totalAmount;
        /// <summary>
        /// Text of the balance returned by /fm/findPayAccount. It keeps its earlier value when that
        /// call does not report success.
        /// </summary>
        private string _accountBalance;
        private string _paymentAccount;
        /// <summary>
        /// Busy flag for the view. LoadPicture clears it once the background download has finished.
        /// </summary>
        private bool _isLoadingImage;
        /// <summary>
        /// Local file paths of the downloaded order images. LoadPicture replaces the whole
        /// collection when its worker completes.
        /// </summary>
        private ObservableCollection<string> _pictures;
        private string _volumetricRule;
        /// <summary>
        /// SaveDes keeps the full destination list, and DesList is the filtered list the drop-down
        /// shows. SelectDes derives the second from the first.
        /// </summary>
        private List<Destination> _saveDes;
        private List<Destination> _desList;
        private bool _isDropDownOpen;
        /// <summary>
        /// Log rows for this order (param, create_user, create_date), newest first.
        /// </summary>
        private DataTable _dataLog;
        #endregion

        #region 费用
        /// <summary>
        /// Each fee has three fields: the value being edited, an Old value priced by /order/price,
        /// and a Save value captured when the fee dialog is accepted. CancelFee copies the Save
        /// value back into the edited one.
        /// </summary>
        private decimal? _baseFee;
        private decimal? _oldBaseFee;
        private decimal? _saveBaseFee;
        private decimal? _fuelFee;
        private decimal? _oldFuelFee;
        private decimal? _saveFuelFee;
        private decimal? _customsFee;
        private decimal? _oldCustomsFee;
        private decimal? _saveCustomsFee;
        private decimal? _pickFee;
        private decimal? _oldPickFee;
        private decimal? _SavePickFee;
        private decimal? _shipFee;
        private decimal? _oldShipFee;
        private decimal? _saveShipFee;
        private decimal? _tariffFee;
        private decimal? _oldTariffFee;
        private decimal? _saveTariffFee;
        private decimal? _nonStandardFee;
        private decimal? _oldNonStandardFee;
        private decimal? _saveNonStandardFee;
        private decimal? _packFee;
        private decimal? _oldPackFee;
        private decimal? _savePackFee;
        private decimal? _checkFee;
        private decimal? _oldCheckFee;
        private decimal? _saveCheckFee;
        private decimal? _remoteFee;
        private decimal? _oldRemoteFee;
        private decimal? _saveRemoteFee;
        private decimal? _otherFee;
        private decimal? _oldOtherFee;
        private decimal? _saveOtherFee;
        private decimal? _insuranceFee;
        private decimal? _oldInsuranceFee;
        private decimal? _saveInsuranceFee;
        private decimal? _discount;
        private decimal? _oldDiscount;
        private decimal? _saveDiscount;
        /// <summary>
        /// Loaded from BASE_FEE_MEMO by Query and replaced by the memo that comes with the price in
        /// ReBilling.
        /// </summary>
        private string _baseFeeMemo;
        #endregion

        #region 快件
        /// <summary>
        /// Express model code. GetParam and CalculateBillingWeight use it as the key for the
        /// volumetric settings in t_express_model.
        /// </summary>
        private string _expressModeCode;
        /// <summary>
        /// Comma-separated list that SelectNetwork builds. GetParam sends it as it stands.
        /// </summary>
        private string _trackingNetwork;
        /// <summary>
        /// Waybill number that Query searches by, but only when Id is null.
        /// </summary>
        private string num;
        #endregion

        #region 订单
        public DelegateCommand QueryCommand { get; set; }
        public DelegateCommand SelectDesCommand { get; private set; }
        /// <summary>
        /// Commands typed with Window receive the hosting window as their parameter. This lets the
        /// handler close the window or set its DialogResult, which ends a ShowDialog call.
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }
        public DelegateCommand CloseSenderCommand { get; private set; }
        public DelegateCommand AddPieceCommand { get; private set; }
        public DelegateCommand DeletePieceCommand { get; private set; }
        public DelegateCommand SelectCommand { get; private set; }
        /// <summary>
        /// Waybill number shown on the form. GetParam, Send, Print and PrintOrder use this
        /// property, not the copy held in Dic.
        /// </summary>
        private string _waybillNumber;
        /// <summary>
        /// Num of the piece being edited. When it is null or 0, AddPiece adds a new piece; any
        /// other value makes AddPiece update the row with that Num.
        /// </summary>
        private int? _pieceNum;
        public DelegateCommand SelectNetworkCommand { get; private set; }
        public DelegateCommand ExpressChangeCommand { get; private set; }
        public DelegateCommand DesChangeCommand { get; set; }
        public DelegateCommand CargoTypeChangeCommand { get; set; }
        public DelegateCommand ScaleWeightChangeCommand { get; set; }
        public DelegateCommand TextChangeCommand { get; private set; }
        public DelegateCommand VolumeCommand { get; private set; }
        public DelegateCommand FeeDetailCommand { get; private set; }
        public DelegateCommand<string> ImageViewCommand { get; private set; }
        public DelegateCommand PrintCommand { get; private set; }
        public DelegateCommand PrintTransNumCommand { get; private set; }
        public DelegateCommand PrintOrderCommand { get; private set; }
        public DelegateCommand SendCommand { get; private set; }
        public DelegateCommand SelectedChangeCommand { get; private set; }
        public DelegateCommand ReBillingCommand { get; private set; }
        public DelegateCommand<Window> CancelFeeCommand { get; private set; }
        public DelegateCommand<Window> CancelVolumCommand { get; set; }
        public DelegateCommand<Window> SaveVolumCommand { get; set; }

        private bool _isShowV;
        /// <summary>
        /// Holds a Visibility name as text, in the same way as OrderAuth.
        /// </summary>
        private string _isShowC;
        /// <summary>
        /// Sender flips this flag on each call.
        /// </summary>
        private bool _isShowS;
        /// <summary>
        /// Primary key of the order. Query uses it for the order and for the cargo, piece, tracking
        /// and log queries. LoadPicture needs it, and GetParam stamps it on every Cargo and
        /// OrderPieces entry.
        /// </summary>
        private int? _id;
        /// <summary>
        /// Must be set before Query runs if the client query is to return a row. Query builds that
        /// query from the current value and only reassigns ClientId from the result afterwards.
        /// </summary>
        private int? _clientId;
        private string _clientName;
        /// <summary>
        /// Merged header row from Query, keyed by upper-case column names as the code reads them.
        /// The receiver, sender, service type, pieces and status fields are read straight from it.
        /// </summary>
        private Dictionary<string, object> _dic;
        /// <summary>
        /// Piece rows from t_order_pieces, plus a text Num column that Query adds and numbers 1 to
        /// n.
        /// </summary>
        private DataTable _dataPiece;
        /// <summary>
        /// Cargo lines from T_ORDER_CARGO. AddLine and DeleteLine change this table, and GetParam
        /// sends every row in it.
        /// </summary>
        private DataTable _data;
        private DataTable _dataTrack;
        /// <summary>
        /// The piece row selected in the grid. SelectChange copies its cells into the editing
        /// fields.
        /// </summary>
        private DataRowView _row;
        private decimal? _volume;
        /// <summary>
        /// Pre-measured size written as length*width*height. Query sets it only when at least one
        /// of the three is above 0.
        /// </summary>
        private string _preSize;
        /// <summary>
        /// Volumetric mode. Query first takes it from the express model and then replaces it with
        /// the order's stored mode. CalculateBillingWeight reads it again from the express model.
        /// </summary>
        private decimal? _volumetricMethod;
        private decimal? _volumetricRatio;
        private decimal? _volumetricType;
        /// <summary>
        /// Query loads it with a DBNull-to-0 rule. ReBilling replaces it with the server's value.
        /// </summary>
        private decimal? _volumetricWeight;
        /// <summary>
        /// Chargeable weight. CalculateBillingWeight and ReBilling overwrite it with the figure the
        /// server returns, and SavePiece overwrites it with the sum over the pieces.
        /// </summary>
        private decimal? _weight;
        private decimal? _totalFee;
        private decimal? _oldTotalFee;
        private decimal? _saveTotalFee;
        private string _address;
        private decimal? _creditLimit;
        private decimal? _balance;
        private decimal? _unsettledBalance;
        /// <summary>
        /// Weight read from the scale. CalculateBillingWeight refuses to run while this is null.
        /// </summary>
        private decimal? _scaleWeight;
        private decimal? _preScaleWeight;
        private decimal? _preLength;
        private decimal? _preWidth;
        private decimal? _preHeight;
        /// <summary>
        /// Order dimensions as integers. Query, SavePiece and SaveVolum all multiply them to get
        /// Volume.
        /// </summary>
        private int? _length;
        private int? _width;
        private int? _height;
        private DateTime? _creatDate;
        private DateTime? _outDate;
        private DateTime? _signDate;
        /// <summary>
        /// Scale weight of the piece being entered. AddPiece refuses a value of 0 or null.
        /// </summary>
        private decimal? _weighing;
        /// <summary>
        /// LengthP, WidthP and HeightP, with the two weights below, describe the piece being
        /// edited. SelectChange fills them from the selected row, and AddPiece and DeletePiece
        /// reset the size fields to 0.
        /// </summary>
        private int? _lengthP;
        private int? _widthP;
        private int? _heightP;
        private decimal? _volumetricWeightP;
        private decimal? _weightP;
        /// <summary>
        /// Destination. AddPiece requires it, and GetParam sends it as des.
        /// </summary>
        private string _des;
        /// <summary>
        /// Cargo type. AddPiece refuses to run while it is null, and GetParam sends it as
        /// cargoType.
        /// </summary>
        private int? _cargType;

        #endregion

        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); }
        }

        public string OrderAuth
        {
            get { return _orderAuth; }
            set { _orderAuth = value; RaisePropertyChanged("OrderAuth"); }
        }

        public string ChangeOrderAuth
        {
            get { return _changeOrderAuth; }
            set { _changeOrderAuth = value; RaisePropertyChanged("ChangeOrderAuth"); }
        }

        public string TransferNum
        {
            get { return _transferNum; }
            set { _transferNum = value; RaisePropertyChanged("TransferNum"); }
        }

        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set { _serviceProviderId = value; RaisePropertyChanged("ServiceProviderId"); }
        }

        public int? SaveNum
        {
            get { return _saveNum; }
            set { _saveNum = value; RaisePropertyChanged("SaveNum"); }
        }

        public decimal? BillAmount
        {
            get { return _billAmount; }
            set { _billAmount = value; RaisePropertyChanged("BillAmount"); }
        }

        public decimal? TotalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; RaisePropertyChanged("TotalAmount"); }
        }

        public string AccountBalance
        {
            get { return _accountBalance; }
            set { _accountBalance = value; RaisePropertyChanged("AccountBalance"); }
        }

        public string PaymentAccount
        {
            get { return _paymentAccount; }
            set { _paymentAccount = value; RaisePropertyChanged("PaymentAccount"); }
        }

        public bool IsLoadingImage
        {
            get { return _isLoadingImage; }
            set { _isLoadingImage = value; RaisePropertyChanged("IsLoadingImage"); }
        }

        public ObservableCollection<string> Pictures
        {
            get { return _pictures; }
            set { _pictures = value; RaisePropertyChanged("Pictures"); }
        }

        public string VolumetricRule
        {
            get { return _volumetricRule; }
            set { _volumetricRule = value; RaisePropertyChanged("VolumetricRule"); }
        }

        public List<Destination> SaveDes
        {
            get { return _saveDes; }
            set { _saveDes = value; RaisePropertyChanged("SaveDes"); }
        }

        public List<Destination> DesList
        {
            get { return _desList; }
            set { _desList = value; RaisePropertyChanged("DesList"); }
        }

        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set { _isDropDownOpen = value; RaisePropertyChanged("IsDropDownOpen"); }
        }

        public DataTable DataLog
        {
            get { return _dataLog; }
            set { _dataLog = value; RaisePropertyChanged("DataLog"); }
        }

        public decimal? BaseFee
        {
            get { return _baseFee; }
            set { _baseFee = value; RaisePropertyChanged("BaseFee"); }
        }

        /// <summary>
        /// Filled only by LoadFee and ReBilling from the server's price, and cleared by
        /// ClearPreFee. The fee dialog can show it next to the edited value.
        /// </summary>
        public decimal? OldBaseFee
        {
            get { return _oldBaseFee; }
            set { _oldBaseFee = value; RaisePropertyChanged("OldBaseFee"); }
        }

        /// <summary>
        /// Captured from BaseFee when FeeDetail's dialog returns true. CancelFee copies it back.
        /// </summary>
        public decimal? SaveBaseFee
        {
            get { return _saveBaseFee; }
            set { _saveBaseFee = value; RaisePropertyChanged("SaveBaseFee"); }
        }

        public decimal? FuelFee
        {
            get { return _fuelFee; }
            set { _fuelFee = value; RaisePropertyChanged("FuelFee"); }
        }

        public decimal? OldFuelFee
        {
            get { return _oldFuelFee; }
            set { _oldFuelFee = value; RaisePropertyChanged("OldFuelFee"); }
        }

        public decimal? SaveFuelFee
        {
            get { return _saveFuelFee; }
            set { _saveFuelFee = value; RaisePropertyChanged("SaveFuelFee"); }
        }

        public decimal? CustomsFee
        {
            get { return _customsFee; }
            set { _customsFee = value; RaisePropertyChanged("CustomsFee"); }
        }

        public decimal? OldCustomsFee
        {
            get { return _oldCustomsFee; }
            set { _oldCustomsFee = value; RaisePropertyChanged("OldCustomsFee"); }
        }

        public decimal? SaveCustomsFee
        {
            get { return _saveCustomsFee; }
            set { _saveCustomsFee = value; RaisePropertyChanged("SaveCustomsFee"); }
        }

        public decimal? PickFee
        {
            get { return _pickFee; }
            set { _pickFee = value; RaisePropertyChanged("PickFee"); }
        }

        public decimal? OldPickFee
        {
            get { return _oldPickFee; }
            set { _oldPickFee = value; RaisePropertyChanged("OldPickFee"); }
        }

        public decimal? SavePickFee
        {
            get { return _SavePickFee; }
            set { _SavePickFee = value; RaisePropertyChanged("SavePickFee"); }
        }

        public decimal? ShipFee
        {
            get { return _shipFee; }
            set { _shipFee = value; RaisePropertyChanged("ShipFee"); }
        }

        public decimal? OldShipFee
        {
            get { return _oldShipFee; }
            set { _oldShipFee = value; RaisePropertyChanged("OldShipFee"); }
        }

        public decimal? SaveShipFee
        {
            get { return _saveShipFee; }
            set { _saveShipFee = value; RaisePropertyChanged("SaveShipFee"); }
        }

        public decimal? TariffFee
        {
            get { return _tariffFee; }
            set { _tariffFee = value; RaisePropertyChanged("TariffFee"); }
        }

        public decimal? OldTariffFee
        {
            get { return _oldTariffFee; }
            set { _oldTariffFee = value; RaisePropertyChanged("OldTariffFee"); }
        }

        public decimal? SaveTariffFee
        {
            get { return _saveTariffFee; }
            set { _saveTariffFee = value; RaisePropertyChanged("SaveTariffFee"); }
        }

        public decimal? NonStandardFee
        {
            get { return _nonStandardFee; }
            set { _nonStandardFee = value; RaisePropertyChanged("NonStandardFee"); }
        }

        public decimal? OldNonStandardFee
        {
            get { return _oldNonStandardFee; }
            set { _oldNonStandardFee = value; RaisePropertyChanged("OldNonStandardFee"); }
        }

        public decimal? SaveNonStandardFee
        {
            get { return _saveNonStandardFee; }
            set { _saveNonStandardFee = value; RaisePropertyChanged("SaveNonStandardFee"); }
        }

        public decimal? PackFee
        {
            get { return _packFee; }
            set { _packFee = value; RaisePropertyChanged("PackFee"); }
        }

        public decimal? OldPackFee
        {
            get { return _oldPackFee; }
            set { _oldPackFee = value; RaisePropertyChanged("OldPackFee"); }
        }

        public decimal? SavePackFee
        {
            get { return _savePackFee; }
            set { _savePackFee = value; RaisePropertyChanged("SavePackFee"); }
        }

        public decimal? CheckFee
        {
            get { return _checkFee; }
            set { _checkFee = value; RaisePropertyChanged("CheckFee"); }
        }

        public decimal? OldCheckFee
        {
            get { return _oldCheckFee; }
            set { _oldCheckFee = value; RaisePropertyChanged("OldCheckFee"); }
        }

        public decimal? SaveCheckFee
        {
            get { return _saveCheckFee; }
            set { _saveCheckFee = value; RaisePropertyChanged("SaveCheckFee"); }
        }

        public decimal? RemoteFee
        {
            get { return _remoteFee; }
            set { _remoteFee = value; RaisePropertyChanged("RemoteFee"); }
        }

        public decimal? OldRemoteFee
        {
            get { return _oldRemoteFee; }
            set { _oldRemoteFee = value; RaisePropertyChanged("OldRemoteFee"); }
        }

        public decimal? SaveRemoteFee
        {
            get { return _saveRemoteFee; }
            set { _saveRemoteFee = value; RaisePropertyChanged("SaveRemoteFee"); }
        }

        public decimal? OtherFee
        {
            get { return _otherFee; }
            set { _otherFee = value; RaisePropertyChanged("OtherFee"); }
        }

        public decimal? OldOtherFee
        {
            get { return _oldOtherFee; }
            set { _oldOtherFee = value; RaisePropertyChanged("OldOtherFee"); }
        }

        public decimal? SaveOtherFee
        {
            get { return _saveOtherFee; }
            set { _saveOtherFee = value; RaisePropertyChanged("SaveOtherFee"); }
        }

        public decimal? InsuranceFee
        {
            get { return _insuranceFee; }
            set { _insuranceFee = value; RaisePropertyChanged("InsuranceFee"); }
        }

        public decimal? OldInsuranceFee
        {
            get { return _oldInsuranceFee; }
            set { _oldInsuranceFee = value; RaisePropertyChanged("OldInsuranceFee"); }
        }

        public decimal? SaveInsuranceFee
        {
            get { return _saveInsuranceFee; }
            set { _saveInsuranceFee = value; RaisePropertyChanged("SaveInsuranceFee"); }
        }

        public decimal? Discount
        {
            get { return _discount; }
            set { _discount = value; RaisePropertyChanged("Discount"); }
        }

        public decimal? OldDiscount
        {
            get { return _oldDiscount; }
            set { _oldDiscount = value; RaisePropertyChanged("OldDiscount"); }
        }

        public decimal? SaveDiscount
        {
            get { return _saveDiscount; }
            set { _saveDiscount = value; RaisePropertyChanged("SaveDiscount"); }
        }

        public string BaseFeeMemo
        {
            get { return _baseFeeMemo; }
            set { _baseFeeMemo = value; RaisePropertyChanged("BaseFeeMemo"); }
        }

        public string ExpressModeCode
        {
            get { return _expressModeCode; }
            set { _expressModeCode = value; RaisePropertyChanged("ExpressModeCode"); }
        }

        public string TrackingNetwork
        {
            get { return _trackingNetwork; }
            set { _trackingNetwork = value; RaisePropertyChanged("TrackingNetwork"); }
        }

        public string Num
        {
            get { return num; }
            set { num = value; RaisePropertyChanged("Num"); }
        }

        public string WaybillNumber
        {
            get { return _waybillNumber; }
            set { _waybillNumber = value; RaisePropertyChanged("WaybillNumber"); }
        }

        public int? PieceNum
        {
            get { return _pieceNum; }
            set { _pieceNum = value; RaisePropertyChanged("PieceNum"); }
        }

        public bool IsShowV
        {
            get { return _isShowV; }
            set { _isShowV = value; RaisePropertyChanged("IsShowV"); }
        }

        public string IsShowC
        {
            get { return _isShowC; }
            set { _isShowC = value; RaisePropertyChanged("IsShowC"); }
        }

        public bool IsShowS
        {
            get { return _isShowS; }
            set { _isShowS = value; RaisePropertyChanged("IsShowS"); }
        }

        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        public int? ClientId
        {
            get { return _clientId; }
            set { _clientId = value; RaisePropertyChanged("ClientId"); }
        }

        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; RaisePropertyChanged("ClientName"); }
        }

        public Dictionary<string, object> Dic
        {
            get { return _dic; }
            set { _dic = value; RaisePropertyChanged("Dic"); }
        }

        public DataTable DataPiece
        {
            get { return _dataPiece; }
            set { _dataPiece = value; RaisePropertyChanged("DataPiece"); }
        }

        public DataTable Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        public DataTable DataTrack
        {
            get { return _dataTrack; }
            set { _dataTrack = value; RaisePropertyChanged("DataTrack"); }
        }

        public DataRowView Row
        {
            get { return _row; }
            // Also raises a change for Editable, so anything bound to that name re-reads it
            // whenever the selected piece changes.
            set { _row = value; RaisePropertyChanged("Row"); RaisePropertyChanged("Editable"); }
        }

        public decimal? Volume
        {
            get { return _volume; }
            set { _volume = value; RaisePropertyChanged("Volume"); }
        }

        public string PreSize
        {
            get { return _preSize; }
            set { _preSize = value; RaisePropertyChanged("PreSize"); }
        }

        public decimal? VolumetricMethod
        {
            get { return _volumetricMethod; }
            set { _volumetricMethod = value; RaisePropertyChanged("VolumetricMethod"); }
        }

        public decimal? VolumetricRatio
        {
            get { return _volumetricRatio; }
            set { _volumetricRatio = value; RaisePropertyChanged("VolumetricRatio"); }
        }

        public decimal? VolumetricType
        {
            get { return _volumetricType; }
            set { _volumetricType = value; RaisePropertyChanged("VolumetricType"); }
        }

        public decimal? VolumetricWeight
        {
            get { return _volumetricWeight; }
            set { _volumetricWeight = value; RaisePropertyChanged("VolumetricWeight"); }
        }

        public decimal? Weight
        {
            get { return _weight; }
            set { _weight = value; RaisePropertyChanged("Weight"); }
        }

        /// <summary>
        /// Query loads it from the stored total. FeeChange and ReBilling later recompute it from
        /// the fees, and CancelFee can put back the saved copy.
        /// </summary>
        public decimal? TotalFee
        {
            get { return _totalFee; }
            set { _totalFee = value; RaisePropertyChanged("TotalFee"); }
        }

        /// <summary>
        /// Sum of the twelve Old fees, without the discount. It is null as soon as any one of them
        /// is null.
        /// </summary>
        public decimal? OldTotalFee
        {
            get { return _oldTotalFee; }
            set { _oldTotalFee = value; RaisePropertyChanged("OldTotalFee"); }
        }

        /// <summary>
        /// CancelFee restores fees only when this saved total is above 0.
        /// </summary>
        public decimal? SaveTotalFee
        {
            get { return _saveTotalFee; }
            set { _saveTotalFee = value; RaisePropertyChanged("SaveTotalFee"); }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; RaisePropertyChanged("Address"); }
        }

        public decimal? CreditLimit
        {
            get { return _creditLimit; }
            set { _creditLimit = value; RaisePropertyChanged("CreditLimit"); }
        }

        public decimal? Balance
        {
            get { return _balance; }
            set { _balance = value; RaisePropertyChanged("Balance"); }
        }

        public decimal? UnsettledBalance
        {
            get { return _unsettledBalance; }
            set { _unsettledBalance = value; RaisePropertyChanged("UnsettledBalance"); }
        }

        public decimal? ScaleWeight
        {
            get { return _scaleWeight; }
            set { _scaleWeight = value; RaisePropertyChanged("ScaleWeight"); }
        }

        /// <summary>
        /// Pre-weighed weight from T_ORDER_PRE. It is set to 0 when the column is DBNull.
        /// </summary>
        public decimal? PreScaleWeight
        {
            get { return _preScaleWeight; }
            set { _preScaleWeight = value; RaisePropertyChanged("PreScaleWeight"); }
        }

        public decimal? PreLength
        {
            get { return _preLength; }
            set { _preLength = value; RaisePropertyChanged("PreLength"); }
        }

        public decimal? PreWidth
        {
            get { return _preWidth; }
            set { _preWidth = value; RaisePropertyChanged("PreWidth"); }
        }

        public decimal? PreHeight
        {
            get { return _preHeight; }
            set { _preHeight = value; RaisePropertyChanged("PreHeight"); }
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

        public DateTime? CreatDate
        {
            get { return _creatDate; }
            set { _creatDate = value; RaisePropertyChanged("CreatDate"); }
        }

        public DateTime? OutDate
        {
            get { return _outDate; }
            set { _outDate = value; RaisePropertyChanged("OutDate"); }
        }

        public DateTime? SignDate
        {
            get { return _signDate; }
            set { _signDate = value; RaisePropertyChanged("SignDate"); }
        }

        /// <summary>
        /// Changing this does not recalculate anything by itself. AddPiece copies it into
        /// SCALE_WEIGHT.
        /// </summary>
        public decimal? Weighing
        {
            get { return _weighing; }
            set { _weighing = value; RaisePropertyChanged("Weighing"); }
        }

        public int? LengthP
        {
            get { return _lengthP; }
            set { _lengthP = value; RaisePropertyChanged("LengthP"); }
        }

        public int? WidthP
        {
            get { return _widthP; }
            set { _widthP = value; RaisePropertyChanged("WidthP"); }
        }

        public int? HeightP
        {
            get { return _heightP; }
            set { _heightP = value; RaisePropertyChanged("HeightP"); }
        }

        public decimal? VolumetricWeightP
        {
            get { return _volumetricWeightP; }
            set { _volumetricWeightP = value; RaisePropertyChanged("VolumetricWeightP"); }
        }

        public decimal? WeightP
        {
            get { return _weightP; }
            set { _weightP = value; RaisePropertyChanged("WeightP"); }
        }

        #region 订单
        /// <summary>
        /// Sets defaults, derives the visibility strings from user permissions, loads the
        /// destination lists and connects each command to its handler. It does not load the order;
        /// that happens in Query.
        /// </summary>
        public OrderEditingViewModel()
        {
            this._isLoadingImage = false;
            this._isDropDownOpen = false;
            this._isShowV = false;
            this._isShowC = "Collapsed";
            // Ratio and type start at 0 rather than null. Query replaces them with the order's
            // stored values.
            this._volumetricRatio = 0;
            this._volumetricType = 0;
            if (Id != null)
            {
                this.IsShowC = "Visibility";
            }
            else
            {
                this.IsShowC = "Collapsed";
            }

            // The W_Order permission shows both the order area and the change-order area. Without
            // it, Q_ChangeOrder alone can still show the change-order area while the order area
            // stays collapsed.
            IsDisplayM = UserPermition.HasPermition("W_Order");
            if (IsDisplayM)
            {
                this.OrderAuth = "Visible";
                this.ChangeOrderAuth = "Visible";
            }
            else
            {
                if (UserPermition.HasPermition("Q_ChangeOrder"))
                {
                    this.ChangeOrderAuth = "Visible";
                }
                else
                {
                    this.ChangeOrderAuth = "Collapsed";
                }
                this.OrderAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            // SaveDes holds the full list that SelectDes filters. DesList is what the drop-down
            // shows, and it is reassigned as a new list, not edited in place.
            this.SaveDes = new DynamicDataProvider().Destination;
            this.DesList = new DynamicDataProvider().Destination;
            SelectDesCommand = new DelegateCommand(SelectDes);
            UpdateCommand = new DelegateCommand<Window>(update);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            CloseSenderCommand = new DelegateCommand(Sender);
            AddPieceCommand = new DelegateCommand(AddPiece);
            DeletePieceCommand = new DelegateCommand(DeletePiece);
            SelectCommand = new DelegateCommand(SelectChange);
            SelectNetworkCommand = new DelegateCommand(SelectNetwork);
            ExpressChangeCommand = new DelegateCommand(ExpressChange);
            DesChangeCommand = new DelegateCommand(DesChange);
            CargoTypeChangeCommand = new DelegateCommand(CarTypeChange);
            ScaleWeightChangeCommand = new DelegateCommand(ScaleWeightChange);
            TextChangeCommand = new DelegateCommand(FeeChange);
            VolumeCommand = new DelegateCommand(VolumeInput);
            FeeDetailCommand = new DelegateCommand(FeeDetail);
            ImageViewCommand = new DelegateCommand<string>(ImageView);
            PrintCommand = new DelegateCommand(Print);
            PrintTransNumCommand = new DelegateCommand(PrintTransNum);
            PrintOrderCommand = new DelegateCommand(PrintOrder);
            SendCommand = new DelegateCommand(Send);
            SelectedChangeCommand = new DelegateCommand(SelectedChange);
            ReBillingCommand = new DelegateCommand(ReBilling);
            CancelFeeCommand = new DelegateCommand<Window>(CancelFee);
            CancelVolumCommand = new DelegateCommand<Window>(CancelVolum);
            SaveVolumCommand = new DelegateCommand<Window>(SaveVolum);
        }

        public string Des
        {
            get { return _des; }
            set { _des = value; RaisePropertyChanged("Des"); }
        }

        public int? CargType
        {
            get { return _cargType; }
            set { _cargType = value; RaisePropertyChanged("CargType"); }
        }
        #endregion

        /// <summary>
        /// 明细选择事件，在明细列表选中后，加载明细数量、重量等信息
        /// </summary>
        public void SelectChange()
        {
            // Acts only when a row is selected. Taking PieceNum from the row's Num makes the next
            // AddPiece update this row instead of adding a new one.
            if (this.Row != null)
            {
                // Num is converted to a non-nullable int, while the size and weight cells stay
                // nullable.
                PieceNum = Converter.Convert<int>(Row["Num"]);
                this.Weighing = Converter.Convert<decimal?>(Row["SCALE_WEIGHT"]);
                this.LengthP = Converter.Convert<int?>(Row["LENGTH"]);
                this.WidthP = Converter.Convert<int?>(Row["WIDTH"]);
                this.HeightP = Converter.Convert<int?>(Row["HEIGHT"]);
                this.VolumetricWeightP = Converter.Convert<decimal?>(Row["VOLUMETRIC_WEIGHT"]);
                this.WeightP = Converter.Convert<decimal?>(Row["WEIGHT"]);
            }
        }

        public void SelectNetwork()
        {

            // Appends the dialog's Result to the list already present, separated by a comma: "A"
            // followed by a pick of "B" gives "A,B". If the dialog is cancelled, the list stays as
            // it was.
            TrackNetworkSelectWindow trackNetworkSelect = new TrackNetworkSelectWindow();
            bool? result = trackNetworkSelect.ShowDialog();
            if (result == true)
            {
                if (TrackingNetwork != "")
                {
                    TrackingNetwork = TrackingNetwork + "," + (trackNetworkSelect.DataContext as TrackNetworkSelectWindowViewModel).Result;
                }
                else
                {
                    TrackingNetwork = (trackNetworkSelect.DataContext as TrackNetworkSelectWindowViewModel).Result;
                }
            }
        }

        public void Query()
        {
            // All loading runs inside one try. The first failure shows its message in a TextWindow
            // and skips the remaining steps; properties assigned before the failure keep their new
            // values.
            try
            {
                Dictionary<string, object> tmpDic = new Dictionary<string, object>();
                Dictionary<string, object> tmpSendDic = new Dictionary<string, object>();
                Dictionary<string, object> tmpSaveDic = new Dictionary<string, object>();
                string where = "";
                List<object> objs = new List<object>();
                // Id is preferred over the waybill number. With neither, the condition o.id=null
                // matches no row, because an SQL comparison with null is never true.
                if (Id != null)
                {
                    where += String.Format("and o.id=? ");
                    objs.Add(Id);
                }
                else if (!string.IsNullOrEmpty(Num))
                {
                    where += String.Format("and o.waybill_num=?");
                    objs.Add(Num);
                }
                else
                {
                    where += "and o.id=null";
                }
                // Returns one row per order. The service type join adds the provider id,
                // T_ORDER_PRE adds pre-measured size and weight under pre_ names, t_client adds
                // the client name as sender, and t_express_model adds the volumetric rule and
                // method. The filter goes in at {0}, and its ? markers are bound in order from
                // objs.
                string beginSql = String.Format(@"
                                                    select o.id,
                                                           o.pieces,
                                                           o.scale_weight,
                                                           o.weight,
                                                           o.volume,
                                                           o.length,
                                                           o.width,
                                                           o.height,
                                                           o.volumetric_weight,
                                                           o.total_amount,
                                                           o.base_fee,
                                                           o.fuel_fee,
                                                           o.customs_fee,
                                                           o.pick_fee,
                                                           o.ship_fee,
                                                           o.pack_fee,
                                                           o.check_fee,
                                                           o.remote_fee,
                                                           o.other_fee,
                                                           o.insurance_fee,
                                                           o.tariff_fee,
                                                           o.non_standard_fee,
                                                           o.discount,
                                                           o.base_fee_memo,
                                                           c.settlement_mode,
                                                           o.express_model_code,
                                                           o.cargo_type,
                                                           s.service_provider_id,
                                                           o.service_type_id,
                                                           o.des,
                                                           o.waybill_num,
                                                           o.transfer_num,
                                                           o.refer_num,
                                                           o.customs_num,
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
                                                           c.name sender,
                                                           c.service_user_name,
                                                           o.memo,
                                                           o.memo1,
                                                           o.memo2,
                                                           o.memo3,
                                                           o.memo4,
                                                           o.memo5,
                                                           o.manager_name,
                                                           o.tracking_network,
                                                           o.create_date,
                                                           o.out_date,
                                                           o.sign_date,
                                                           o.source,
                                                           o.oper_memo,
                                                           o.volumetric_weight_mode,
                                                           o.volumetric_weight_ratio,
                                                           o.volumetric_weight_type,
                                                           e.volumetric_rule,
                                                           e.volumetric_method,
                                                           p.weight pre_weight,
                                                           p.volume pre_volume,
                                                           p.length pre_length,
                                                           p.width pre_width,
                                                           p.height pre_height
                                              from t_order o
                                                left join(select t.id service_type_id, s.id service_provider_id
                                                  from t_service_type t
                                                  left join t_service_provider s
                                                    on s.id = t.service_provider_id
                                                ) s on o.service_type_id=s.service_type_id
                                              left join (select t.weight,
                                                                t.length,
                                                                t.width,
                                                                t.height,
                                                                t.volume,
                                                                t.order_id
                                                           from T_ORDER_PRE t) p
                                                on o.id = p.order_id
                                                      left join t_client c
                                                        on o.client_id = c.id
                                                      left join t_express_model e
                                                        on o.express_model_code = e.code
                                  where 1 = 1
                                                     {0}", where);

                string sendWhere = "";
                List<object> sendobjs = new List<object>();
                // The client query is keyed by ClientId as it stands before Query runs. If
                // ClientId has no value, the query matches nothing.
                if (ClientId == null)
                    sendWhere += String.Format("and c.id=null");
                else
                {
                    sendWhere += String.Format("and c.id=? ");
                    sendobjs.Add(ClientId);
                }
                // bill_amount sums item amounts on the client's bills whose payment_status is not
                // 1. total_amount sums the totals of orders whose waybill is not an item of any
                // bill with payment_status 1. Both are left joins, so a client with neither gets
                // nulls, and the outer rownum limit keeps at most 5000 rows.
                string sendSql = string.Format(@"
                                            select *
                                              from (select c. id as clientid,
                                                           c.address,
                                                           c. name as clientname,
                                                           c.status,
                                                           c. type,
                                                           c.settlement_mode,
                                                           c.create_date,
                                                           c.credit_limit,
                                                           c.manager_name,
                                                           c.settler_name,
                                                           c.pay_account,
                                                           bi.bill_amount,
                                                           ob.total_amount
                                                      from t_client c
                                                      left join (select nvl(sum(i.amount),0) bill_amount,
                                                                 t.client_id from t_client_bill t left join 
                                                                 t_client_bill_item i on t.id=i.bill_id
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
                                             where rownum <= 5000", sendWhere);

                string dataSql = "";
                List<object> datataobjs = new List<object>();
                // The cargo and piece queries filter on Id only. When the order was found by
                // waybill number alone, both match nothing.
                if (this.Id == null)
                {
                    dataSql += "where t.order_id=null";
                }
                else
                {
                    dataSql += String.Format("where t.order_id= ? ");
                    datataobjs.Add(Id);
                }
                string saveSql = String.Format(@"
                                                    select t.id,
                                                           t.order_id,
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
                                                      from T_ORDER_CARGO t {0}", dataSql);

                string orderDetailDataSql = "";
                List<object> orderDetaildatataobjs = new List<object>();
                if (this.Id == null)
                {
                    orderDetailDataSql += "where t.order_id=null";
                }
                else
                {
                    orderDetailDataSql += String.Format("where t.order_id= ? ");
                    orderDetaildatataobjs.Add(Id);
                }
                string orderDetailSql = String.Format(@"
                                                select t.order_id,
                                                        t.length,
                                                        t.width,
                                                        t.height,
                                                        t.weight,
                                                        t.volumetric_weight,
                                                        t.scale_weight,
                                                        t.volumetric_weight_description,
                                                        t.memo
                                                    from t_order_pieces t {0}", orderDetailDataSql);
                List<object> trackobjs = new List<object>();
                // lag returns the previous item's time, ordered by time and then id. trunc of the
                // difference gives the whole days between consecutive items. The first item has no
                // earlier time, and nvl turns its value into 0. Two items 47 hours apart differ by
                // 1.958 days, which shows as 1.
                string trackSql = @"
                                                   select nvl(trunc(tmp.time - atime), 0) day, tmp.*
                                                        from (select lag(i.time, 1, null) over(order by i.time, id) as atime,
                                                                     i.*
                                                                from t_tracking_item i
                                                               where order_id = ?
                                                               order by i.time) tmp";
                // The single ? in the tracking query is bound to Id.
                trackobjs.Add(Id);


                List<object> datalogobjs = new List<object>();
                // Log rows whose ref_id equals the order id, newest first by log id.
                string datalogdata = String.Format("select param,create_user,create_date from t_log where ref_id=? order by id desc");
                datalogobjs.Add(Id);
                // The log is loaded before the header queries, so DataLog is already filled if one
                // of those queries fails.
                DataLog = DataRequest.Query(datalogdata, datalogobjs.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);

                tmpDic = DataRequest.QueryDictionary(beginSql, objs.ToArray(), true);
                tmpSendDic = DataRequest.QueryDictionary(sendSql, sendobjs.ToArray(), true);
                // Tracking rows are loaded into their table before the header values are copied
                // into properties.
                DataTrack = DataRequest.Query(trackSql, trackobjs.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);

                // Joins the header row and the client row into one dictionary. MergeDictionary
                // never overwrites, so keys found in both keep the order's value when both rows
                // exist: TOTAL_AMOUNT, STATUS, CREATE_DATE, SETTLEMENT_MODE and MANAGER_NAME.
                // Client-only keys such as CLIENTID, CLIENTNAME, ADDRESS, BILL_AMOUNT,
                // CREDIT_LIMIT and PAY_ACCOUNT come from the client row.
                Dic = MergeDictionary(tmpDic, tmpSendDic);
                // Copies the fields the form edits into properties. The receiver and sender fields
                // stay in Dic, and GetParam reads them from there.
                Des = Converter.Convert<string>(Dic["DES"]);
                CargType = Converter.Convert<int?>(Dic["CARGO_TYPE"]);
                WaybillNumber = Converter.Convert<string>(Dic["WAYBILL_NUM"]);
                TransferNum = Converter.Convert<string>(Dic["TRANSFER_NUM"]);
                CreatDate = Converter.Convert<DateTime?>(Dic["CREATE_DATE"]);
                OutDate = Converter.Convert<DateTime?>(Dic["OUT_DATE"]);
                SignDate = Converter.Convert<DateTime?>(Dic["SIGN_DATE"]);
                // The express model's method is replaced further down by the order's stored
                // volumetric mode.
                VolumetricMethod = Converter.Convert<decimal?>(Dic["VOLUMETRIC_METHOD"]);
                VolumetricRule = Converter.Convert<string>(Dic["VOLUMETRIC_RULE"]);
                // CLIENTID exists only in the client row, so this assignment can only give the id
                // that the client query itself matched.
                ClientId = Converter.Convert<int?>(Dic["CLIENTID"]);
                if (ClientId != null)
                {
                    // Asks the finance endpoint for the balance of the client's pay account,
                    // sending clientId and payAccount as JSON strings.
                    Dictionary<string, string> balanceDic = new Dictionary<string, string>();
                    balanceDic.Add("clientId", ClientId.ToString());
                    balanceDic.Add("payAccount", Converter.Convert<string>(Dic["PAY_ACCOUNT"]));
                    var balanceJson = JsonConvert.SerializeObject(balanceDic);
                    var balanceResult = DataRequest.Post<string>("/fm/findPayAccount", balanceJson);
                    // Only a success status updates AccountBalance. Any other status leaves the
                    // earlier text and shows no message.
                    if (balanceResult.Status == "success")
                    {
                        AccountBalance = balanceResult.Data.ToString();
                        PaymentAccount = PaymentAccount;
                    }
                }
                // A DBNull value also produces empty text here, because DBNull.ToString returns an
                // empty string.
                ClientName = Dic["CLIENTNAME"] == null ? "" : Dic["CLIENTNAME"].ToString();
                Address = Dic["ADDRESS"] == null ? "" : Dic["ADDRESS"].ToString();
                //当前未结算账单
                BillAmount = Converter.Convert<decimal?>(Dic["BILL_AMOUNT"]);
                //当前累计
                TotalAmount = Converter.Convert<decimal?>(Dic["TOTAL_AMOUNT"]);

                CreditLimit = Converter.Convert<decimal?>(Dic["CREDIT_LIMIT"]);

                Volume = Converter.Convert<decimal?>(Dic["VOLUME"]);
                // Weights loaded from the database become 0 when the column is DBNull, so they are
                // never null after loading.
                this.VolumetricWeight = Dic["VOLUMETRIC_WEIGHT"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["VOLUMETRIC_WEIGHT"])
                    : 0;
                this.Weight = Dic["WEIGHT"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["WEIGHT"])
                    : 0;
                Length = Converter.Convert<int?>(Dic["LENGTH"]);
                Width = Converter.Convert<int?>(Dic["WIDTH"]);
                Height = Converter.Convert<int?>(Dic["HEIGHT"]);
                // Recomputes Volume from the integer dimensions when all three have values. If any
                // is null, the int? product is null and the stored VOLUME stays. The product is
                // taken in int before conversion, so it has to fit in Int32: 40*30*20 gives 24000,
                // rounded to three places.
                var volume1 = Length * Width;
                var volume2 = volume1 * Height;
                var volume3 = Converter.Convert<decimal?>(volume2);
                if (volume3 != null)
                {
                    this.Volume = Math.Round(Converter.Convert<decimal>(volume3), 3);
                }
                // Scale weight follows the same DBNull-to-0 rule as the weights above.
                this.ScaleWeight = Dic["SCALE_WEIGHT"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["SCALE_WEIGHT"])
                    : 0;

                // PreSize is built only when at least one pre dimension is above 0; otherwise it
                // keeps its earlier value. For 40, 30 and 20 it reads 40*30*20.
                PreLength = Converter.Convert<decimal?>(Dic["PRE_LENGTH"]);
                PreWidth = Converter.Convert<decimal?>(Dic["PRE_WIDTH"]);
                PreHeight = Converter.Convert<decimal?>(Dic["PRE_HEIGHT"]);
                if (Converter.Convert<decimal?>(PreLength) > 0
                    || Converter.Convert<decimal?>(PreWidth) > 0
                    || Converter.Convert<decimal?>(PreHeight) > 0)
                {
                    PreSize = String.Format("{0}*{1}*{2}",
                        Converter.Convert<decimal?>(PreLength),
                        Converter.Convert<decimal?>(PreWidth),
                        Converter.Convert<decimal?>(PreHeight));
                }
                this.PreScaleWeight = Dic["PRE_WEIGHT"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["PRE_WEIGHT"])
                    : 0;

                // A null column gives empty text instead of null. That lets SelectNetwork start a
                // fresh list without a leading comma.
                this.TrackingNetwork = Dic["TRACKING_NETWORK"] == null ? "" : Dic["TRACKING_NETWORK"].ToString();
                // Each fee is forced to a number. FeeChange adds all twelve with lifted decimal?
                // addition, where a single null would make the whole sum null.
                this.BaseFee = Dic["BASE_FEE"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["BASE_FEE"])
                    : 0;

                this.CustomsFee = Dic["CUSTOMS_FEE"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["CUSTOMS_FEE"])
                    : 0;

                this.FuelFee = Dic["FUEL_FEE"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["FUEL_FEE"])
                    : 0;

                this.PickFee = Dic["PICK_FEE"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["PICK_FEE"])
                    : 0;

                this.ShipFee = Dic["SHIP_FEE"] != DBNull.Value
                   ? Converter.Convert<decimal?>(Dic["SHIP_FEE"])
                   : 0;

                this.PackFee = Dic["PACK_FEE"] != DBNull.Value
                   ? Converter.Convert<decimal?>(Dic["PACK_FEE"])
                   : 0;

                this.CheckFee = Dic["CHECK_FEE"] != DBNull.Value
                   ? Converter.Convert<decimal?>(Dic["CHECK_FEE"])
                   : 0;

                this.RemoteFee = Dic["REMOTE_FEE"] != DBNull.Value
                   ? Converter.Convert<decimal?>(Dic["REMOTE_FEE"])
                   : 0;

                this.InsuranceFee = Dic["INSURANCE_FEE"] != DBNull.Value
                   ? Converter.Convert<decimal?>(Dic["INSURANCE_FEE"])
                   : 0;

                this.OtherFee = Dic["OTHER_FEE"] != DBNull.Value
                   ? Converter.Convert<decimal?>(Dic["OTHER_FEE"])
                   : 0;

                this.TariffFee = Dic["TARIFF_FEE"] != DBNull.Value
                   ? Converter.Convert<decimal?>(Dic["TARIFF_FEE"])
                   : 0;

                this.NonStandardFee = Dic["NON_STANDARD_FEE"] != DBNull.Value
                   ? Converter.Convert<decimal?>(Dic["NON_STANDARD_FEE"])
                   : 0;

                this.Discount = Dic["DISCOUNT"] != DBNull.Value
                    ? Converter.Convert<decimal?>(Dic["DISCOUNT"])
                    : 0;
                // Discount is rounded to three places. Like FeeChange, it is kept out of TotalFee.
                this.Discount = Math.Round(Discount.Value, 3);
                // TotalFee is taken from the stored total, not recomputed from the fees just
                // loaded. It follows the fees only after FeeChange or ReBilling runs.
                this.TotalFee = Converter.Convert<decimal?>(Dic["TOTAL_AMOUNT"]);
                this.BaseFeeMemo = Converter.Convert<string>(Dic["BASE_FEE_MEMO"]);
                // An empty code here makes GetParam and AddPiece stop with the choose-express-code
                // message.
                this.ExpressModeCode = Dic["EXPRESS_MODEL_CODE"] == null ? "" : Dic["EXPRESS_MODEL_CODE"].ToString();
                // The order's stored volumetric mode replaces the express model's method read near
                // the top. Mode, ratio and type each fall back to 0 when their key holds null.
                if (Dic["VOLUMETRIC_WEIGHT_MODE"] == null)
                {
                    VolumetricMethod = 0;
                }
                else
                {
                    VolumetricMethod = Converter.Convert<decimal?>(Dic["VOLUMETRIC_WEIGHT_MODE"]);
                }
                if (Dic["VOLUMETRIC_WEIGHT_RATIO"] == null)
                {
                    VolumetricRatio = 0;
                }
                else
                {
                    VolumetricRatio = Converter.Convert<decimal?>(Dic["VOLUMETRIC_WEIGHT_RATIO"]);
                }
                if (Dic["VOLUMETRIC_WEIGHT_TYPE"] == null)
                {
                    VolumetricType = 0;
                }
                else
                {
                    VolumetricType = Converter.Convert<decimal?>(Dic["VOLUMETRIC_WEIGHT_TYPE"]);
                }
                // The cargo and piece tables load after the header, so a header failure leaves the
                // previous tables bound.
                Data = DataRequest.Query(saveSql, datataobjs.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                DataPiece = DataRequest.Query(orderDetailSql, orderDetaildatataobjs.ToArray(), DataColumnUtils.IsSelectedDefaultFalse, true);
                // Columns.Add with only a name creates a string column, so Num values are stored
                // as text. AddPiece parses them back with int.Parse.
                DataPiece.Columns.Add("Num");
                // Pieces are numbered 1..n in load order. SelectChange and AddPiece identify a
                // piece by its Num value.
                if (DataPiece.Rows.Count > 0 && DataPiece.Rows != null)
                {
                    for (int i = 0; i < DataPiece.Rows.Count; i++)
                    {
                        DataPiece.Rows[i]["Num"] = i + 1;
                    }
                }
                // Images load last and asynchronously, so Query returns before they arrive.
                LoadPicture();
            }
            catch (Exception ex)
            {
                // A load failure is shown in a TextWindow dialog, which blocks until the user
                // closes it.
                TextWindow tw = new TextWindow();
                tw.Text = ex.Message;
                tw.ShowDialog();
            }
        }

        /// <summary>
        /// 目的地下拉改变事件
        /// </summary>
        private void SelectDes()
        {
            // Filters the destination drop-down as the user types. An empty Des restores the full
            // list. Filtering reads its text from Dic["DES"], not from Des. Each character
            // overwrites DesList, so the last one decides: a character whose code lies in
            // 19968–40891 filters by Name containing the whole text, and any other character
            // filters by Code containing the trimmed upper-case text. For "ab", both passes filter
            // on codes containing "AB".
            try
            {
                if (String.IsNullOrEmpty(Des.ToString()))
                {
                    DesList = SaveDes;
                }
                // When Dic["DES"] is empty, the loop does not run and the drop-down stays closed.
                char[] des = Dic["DES"].ToString().ToCharArray();
                for (int i = 0; i < des.Length; i++)
                {
                    if (des[i] >= 19968 && des[i] <= 40891)
                    {

                        DesList = SaveDes.Where(p => p.Name.Contains(Dic["DES"].ToString())).ToList();

                    }
                    else
                    {
                        DesList = SaveDes
                       .Where(P => !String.IsNullOrEmpty(P.Code) && P.Code.Contains((Dic["DES"].ToString().ToUpper()).Trim())).ToList();

                    }
                    // Opens the drop-down so the filtered list shows without a click.
                    IsDropDownOpen = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// Saves after the user confirms. Nothing is sent while Data is null. On success, setting
        /// DialogResult to true closes a window shown with ShowDialog. On failure, the server's
        /// message follows the failure text and the window stays open.
        /// </summary>
        public void update(Window win)
        {
            MessageBoxResult result = MessageBox.Show(Utils.Language.Get("Lang.SaveConfirm"), Utils.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                if (Data != null)
                {
                    try
                    {
                        // The assembled parameters are serialized and posted to /order/update.
                        var param = GetParam();
                        var json = JsonConvert.SerializeObject(param);
                        var tmpResult = DataRequest.Post<int?>("/order/update", json);
                        if (tmpResult.Status == "success")
                        {
                            MessageBox.Show(Utils.Language.Get("Lang.SaveSuccess"));
                            win.DialogResult = true;
                        }
                        else
                        {
                            MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + tmpResult.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <returns></returns>
        public OrderUpdateParam GetParam()
        {
            // Builds the update payload from properties, Dic and both tables. It shows a message
            // and returns null when ExpressModeCode is empty or Dic holds a null receiver address.
            // The volumetric ratio, type and mode it sends come from a fresh t_express_model
            // lookup, not from the values Query loaded for the order.
            OrderUpdateParam param = new OrderUpdateParam();
            Dictionary<string, object> tmpDic = new Dictionary<string, object>();
            // The express model lookup runs first because its row supplies the three volumetric
            // fields set further down.
            if (!String.IsNullOrEmpty(ExpressModeCode))
            {
                List<object> objs = new List<object>();
                string sql = String.Format(@"
                                                    select 
                                                    t.volumetric_method, 
                                                    t.volumetric_ratio,
                                                    t.volumetric_type
                                                    from t_express_model t where t.code = ? ");
                objs.Add(ExpressModeCode);
                tmpDic = DataRequest.QueryDictionary(sql, objs.ToArray(), true);
            }
            else
            {
                MessageBox.Show(Utils.Language.Get("Lang.ChooseExpressCode"));
                return null;
            }
            param.id = Converter.Convert<int?>(Id);
            param.clientId = ClientId;
            param.expressModelCode = ExpressModeCode;
            param.cargoType = Converter.Convert<int?>(CargType);
            param.serviceProviderId = ServiceProviderId;
            param.length = Converter.Convert<decimal?>(Length);
            param.width = Converter.Convert<decimal?>(Width);
            param.height = Converter.Convert<decimal?>(Height);
            param.volume = Converter.Convert<decimal?>(Volume);
            param.scaleWeight = Converter.Convert<decimal?>(ScaleWeight);
            param.volumetricWeight = Converter.Convert<decimal?>(VolumetricWeight);
            param.weight = Converter.Convert<decimal?>(Weight);
            // tmpDic is the express model row. Its VOLUMETRIC_METHOD is sent as the integer
            // volumetricWeightMode.
            param.volumetricWeightRatio = Converter.Convert<decimal?>(tmpDic["VOLUMETRIC_RATIO"]);
            param.volumetricWeightType = Converter.Convert<decimal?>(tmpDic["VOLUMETRIC_TYPE"]);
            param.volumetricWeightMode = Converter.Convert<int?>(tmpDic["VOLUMETRIC_METHOD"]);
            param.totalAmount = Converter.Convert<decimal?>(TotalFee);
            param.baseFee = Converter.Convert<decimal?>(BaseFee);
            param.fuelFee = Converter.Convert<decimal?>(FuelFee);
            param.customsFee = Converter.Convert<decimal?>(CustomsFee);
            param.pickFee = Converter.Convert<decimal?>(PickFee);
            param.shipFee = Converter.Convert<decimal?>(ShipFee);
            param.packFee = Converter.Convert<decimal?>(PackFee);
            param.checkFee = Converter.Convert<decimal?>(CheckFee);
            param.remoteFee = Converter.Convert<decimal?>(RemoteFee);
            param.otherFee = Converter.Convert<decimal?>(OtherFee);
            param.insuranceFee = Converter.Convert<decimal?>(InsuranceFee);
            param.tariffFee = Converter.Convert<decimal?>(TariffFee);
            param.nonStandardFee = Converter.Convert<decimal?>(NonStandardFee);
            param.discount = Converter.Convert<decimal?>(Discount);
            // Receiver and sender fields come straight from Dic as Query loaded it. This class has
            // no properties for them, so any edit has to reach Dic itself to be sent.
            param.des = Converter.Convert<string>(Des);
            param.receiverName = Converter.Convert<string>(Dic["RECEIVER_NAME"]);
            param.receiverUnit = Converter.Convert<string>(Dic["RECEIVER_UNIT"]);
            // Only a null entry stops the save here, after a required-field message.
            if (Dic["RECEIVER_ADDR"] == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "收件人地址"));
                return null;
            }
            else
            {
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
                // Waybill, transfer number, dates and tracking network come from properties
                // because this view lets the user change them. Pieces, status, service type and
                // memos come from Dic.
                param.waybillNum = WaybillNumber;
                param.referNum = Converter.Convert<string>(Dic["REFER_NUM"]);
                param.transferNum = TransferNum;
                param.customsNum = Converter.Convert<string>(Dic["CUSTOMS_NUM"]);
                param.pieces = Converter.Convert<int?>(Dic["PIECES"]);
                param.outDate = OutDate;
                param.signDate = SignDate;
                param.status = Converter.Convert<int?>(Dic["STATUS"]);
                // Source falls back to a fixed application string when Dic holds null.
                if (Dic["SOURCE"] == null)
                {
                    param.source = "SOLNEVOApp";
                }
                else
                {
                    param.source = Dic["SOURCE"].ToString();
                }
                param.memo = Converter.Convert<string>(Dic["MEMO"]);
                param.memo1 = Converter.Convert<string>(Dic["MEMO1"]);
                param.memo2 = Converter.Convert<string>(Dic["MEMO2"]);
                param.memo3 = Converter.Convert<string>(Dic["MEMO3"]);
                param.memo4 = Converter.Convert<string>(Dic["MEMO4"]);
                param.memo5 = Converter.Convert<string>(Dic["MEMO5"]);
                param.managerName = Converter.Convert<string>(Dic["MANAGER_NAME"]);
                param.trackingNetwork = TrackingNetwork;
                param.serviceTypeId = Converter.Convert<int?>(Dic["SERVICE_TYPE_ID"]);
                param.operMemo = Converter.Convert<string>(Dic["OPER_MEMO"]);

                // Every cargo row is sent, each tagged with the order id. Rows added by AddLine
                // are sent with whatever cells the user filled in.
                param.cargoList = new List<Cargo>();
                foreach (DataRow dr in Data.Rows)
                {
                    Cargo cargo = new Cargo();
                    cargo.orderId = Converter.Convert<int>(Id);
                    cargo.name = Converter.Convert<string>(dr["NAME"]);
                    cargo.alias = Converter.Convert<string>(dr["ALIAS"]);
                    cargo.hsCode = Converter.Convert<string>(dr["HS_CODE"]);
                    cargo.sku = Converter.Convert<string>(dr["SKU"]);
                    cargo.declareValue = Converter.Convert<decimal?>(dr["DECLARE_VALUE"]);
                    cargo.weight = Converter.Convert<decimal?>(dr["WEIGHT"]);
                    cargo.quantity = Converter.Convert<int?>(dr["QUANTITY"]);
                    cargo.url = Converter.Convert<string>(dr["URL"]);
                    cargo.memo = Converter.Convert<string>(dr["MEMO"]);
                    cargo.unit = Converter.Convert<string>(dr["UNIT"]);
                    cargo.attribute = Converter.Convert<string>(dr["ATTRIBUTE"]);
                    param.cargoList.Add(cargo);
                }

                // Every piece row is sent. The Num and IsSelected columns used only in this view
                // are left out. ToString turns a DBNull description or memo into empty text.
                param.orderPiecesList = new List<OrderPieces>();
                foreach (DataRow dr in this.DataPiece.Rows)
                {
                    OrderPieces OrderPieces = new OrderPieces();
                    OrderPieces.orderId = Converter.Convert<int>(Id);
                    OrderPieces.length = Converter.Convert<decimal?>(dr["LENGTH"]);
                    OrderPieces.width = Converter.Convert<decimal?>(dr["WIDTH"]);
                    OrderPieces.height = Converter.Convert<decimal?>(dr["HEIGHT"]);
                    OrderPieces.scaleWeight = Converter.Convert<decimal?>(dr["SCALE_WEIGHT"]);
                    OrderPieces.volumetricWeight = Converter.Convert<decimal?>(dr["VOLUMETRIC_WEIGHT"]);
                    OrderPieces.weight = Converter.Convert<decimal?>(dr["WEIGHT"]);
                    OrderPieces.volumetricWeightDescription = dr["VOLUMETRIC_WEIGHT_DESCRIPTION"].ToString();
                    OrderPieces.memo = dr["MEMO"].ToString();
                    param.orderPiecesList.Add(OrderPieces);
                }
                return param;
            }
        }

        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="?"></param>
        public void CloseWindown(Window win)
        {
            // Closes without setting DialogResult, so a caller's ShowDialog returns false.
            win.Close();
        }

        /// <summary>
        /// 添加一行明细
        /// </summary>
        public void AddLine()
        {
            // Adds an empty cargo row, then replaces Data with a copy of its default view. Because
            // Data now holds a new table object, its setter notifies the bindings and the grid
            // shows the row. Rows held from the old table no longer belong to Data.
            DataRow dr = Data.NewRow();
            Data.Rows.Add(dr);
            Data = Data.DefaultView.ToTable();
        }

        /// <summary>
        /// 删除一行明细
        /// </summary>
        public void DeleteLine()
        {
            // Collects the selected rows first and removes them afterwards, because removing rows
            // while enumerating Rows throws. Only rows whose IsSelected value equals the string
            // "True" match.
            List<DataRow> drList = new List<DataRow>();
            foreach (DataRow dr in Data.Rows)
            {
                if (dr["IsSelected"].Equals("True"))
                {
                    drList.Add(dr);
                }
            }

            foreach (DataRow dr in drList)
            {
                Data.Rows.Remove(dr);
            }
        }

        public void Sender()
        {
            // Toggles the flag for the sender panel.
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
        /// 计费重量录入
        /// </summary>
        public void VolumeInput()
        {
            // Opens the volume dialog on this same view model, so its bindings edit this object's
            // properties directly. SaveVolum ends the dialog with true, which triggers a weight
            // recalculation. CancelVolum returns false, and no recalculation runs.
            VolumeWindow vw = new VolumeWindow();
            vw.DataContext = this;
            var result = vw.ShowDialog();
            if (result == true)
            {
                CalculateBillingWeight();
            }
        }

        /// <summary>
        /// 计算重量
        /// </summary>
        public void CalculateBillingWeight()
        {
            // Asks the server for the chargeable weight from the express code, scale weight and
            // dimensions. A null ExpressModeCode or ScaleWeight stops it with a message; an empty
            // code still passes this check.
            if (ExpressModeCode == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.ChooseExpressCode"));
                return;
            }
            if (ScaleWeight == null)
            {
                MessageBox.Show(Utils.Language.Get("Lang.Alert.Input", "Lang.Weight"));
                return;
            }

            // The anonymous object serializes as ExpressCode, Weight, Length, Width and Height.
            // Weight carries the scale weight, not the chargeable weight.
            var BillingWeight = new
            {
                ExpressCode = ExpressModeCode,
                Weight = ScaleWeight,
                Length,
                Width,
                Height
            };
            // Refreshes VolumetricMethod from the express model. This lookup sits outside the try,
            // so its failures go to the caller: ExpressChange hides them and ScaleWeightChange
            // shows them.
            List<object> objs = new List<object>();
            string sql = String.Format(@"select t.volumetric_method from t_express_model t WHERE T.CODE=? ");
            objs.Add(ExpressModeCode);
            Dictionary<string, object> Result = DataRequest.QueryDictionary(sql, objs.ToArray(), true);
            if (Result != null)
            {
                VolumetricMethod = Converter.Convert<decimal?>(Result["VOLUMETRIC_METHOD"]);
            }
            try
            {
                var json = JsonConvert.SerializeObject(BillingWeight);
                var tmpResult = DataRequest.Post<string>("/order/compareWeight", json);
                // The reply becomes Weight rounded to three places, so 12.34567 becomes 12.346. A
                // null reply sets Weight to 0.
                if (tmpResult.Status == "success")
                {
                    Decimal tmpWeight = 0;
                    if (tmpResult.Data != null)
                    {
                        tmpWeight = Converter.Convert<Decimal>(tmpResult.Data);
                    }
                    Weight = Converter.Convert<decimal?>(Math.Round(tmpWeight, 3));
                }
                else
                {
                    // A failed status shows the save-failed text followed by the server's message.
                    // Weight keeps its value.
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + tmpResult.Message);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 时效改变事件
        /// </summary>
        public void ExpressChange()
        {
            // Recalculates the weight when the express mode changes. Any exception is discarded
            // without a message.
            try
            {
                CalculateBillingWeight();
            }
            catch (Exception)
            {
            }
        }

        public void DesChange()
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void CarTypeChange()
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 重量改变事件
        /// </summary>
        public void ScaleWeightChange()
        {
            // Recalculates the weight after the scale weight changes. Unlike ExpressChange, it
            // shows errors.
            try
            {
                CalculateBillingWeight();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prices the base fee with the database function f_get_price, passing the five arguments
        /// in order, and then recomputes TotalFee. Inside this method, the parameters ClientId and
        /// Weight hide the properties of the same name.
        /// </summary>
        public void Change(int? ClientId, string ExpressCode, int? CargoType, string Area, decimal? Weight)
        {
            try
            {
                Dictionary<string, object> tmpDic = new Dictionary<string, object>();
                List<object> objs = new List<object>();
                string sql = String.Format(@"select base from table(f_get_price(?,?,?,?,?))");
                objs.Add(ClientId);
                objs.Add(ExpressCode);
                objs.Add(CargoType);
                objs.Add(Area);
                objs.Add(Weight);
                tmpDic = DataRequest.QueryDictionary(sql, objs.ToArray(), true);
                BaseFee = Converter.Convert<decimal?>(tmpDic["BASE"]);
                FeeChange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// TotalFee is the sum of the twelve fees, without Discount, converted through double and
        /// rounded to three places. Base 10.5, fuel 2.25 and the rest 0 give 12.75. When a fee is
        /// null, the lifted sum is null and Converter decides the result.
        /// </summary>
        public void FeeChange()
        {
            try
            {
                double tmpFee = 0;
                tmpFee = Converter.Convert<double>(BaseFee + CheckFee + CustomsFee + TariffFee + NonStandardFee + FuelFee + InsuranceFee + OtherFee + PackFee + PickFee + RemoteFee + ShipFee);
                TotalFee = Math.Round(Converter.Convert<decimal>(tmpFee), 3);
            }
            catch (Exception ex)
            {
                MessageBox.Show("FeeChange():" + ex.Message);
            }
        }

        /// <summary>
        /// 增加一件明细
        /// </summary>
        public void AddPiece()
        {
            // Adds or updates one piece from the editing fields. Checks run in this order, and
            // each one stops with a message: declared pieces missing or 0; table already full when
            // adding with PieceNum null; Weighing 0 or null; no express code; no service type; no
            // destination; no cargo type. Any exception is caught and not shown.
            try
            {
                if (this.Dic["PIECES"] == null || Converter.Convert<int>(Dic["PIECES"]) == 0)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.PleaseEnterTheNumberOfPieces"));
                    return;
                }
                // PieceNum null is checked here, and the 0 case again further down, because
                // PieceNum is reset to 0 rather than null after each add.
                if (PieceNum == null)
                {
                    if (DataPiece.Rows.Count == Converter.Convert<int>(Dic["PIECES"]))
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.ExceededPieces"));
                        return;
                    }
                }
                if (Weighing == 0 || Weighing == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ScanWeight"));
                    return;
                }
                if (String.IsNullOrEmpty(this.ExpressModeCode))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ChooseExpressCode"));
                    return;
                }
                if (String.IsNullOrEmpty(Dic["SERVICE_TYPE_ID"].ToString()))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ChooseServiceType"));
                    return;
                }
                if (String.IsNullOrEmpty(Des))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ChooseDes"));
                    return;
                }
                if (CargType == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ChooseCargoType"));
                    return;
                }
                // Checked only when adding: when all declared pieces already have rows, a new
                // piece is refused here, while an existing piece may still be updated.
                if ((PieceNum == null || PieceNum == 0) && Converter.Convert<int>(Dic["PIECES"]) == DataPiece.Rows.Count)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ExceededPieces"));
                    return;
                }
                // Update path: the row whose Num equals PieceNum receives the editing values.
                // Nothing changes when no row matches.
                if (PieceNum != null && PieceNum != 0)
                {
                    var dataUpdateTable = DataPiece.AsEnumerable().Where(i => int.Parse(i["Num"].ToString()) == PieceNum);
                    if (dataUpdateTable.Any())
                    {
                        // The row is found by its Num value, not by its position in the table.
                        var dr = dataUpdateTable.First();
                        // BeginEdit and EndEdit apply the cell changes to the row as one edit.
                        dr.BeginEdit();
                        dr["Num"] = PieceNum;
                        dr["LENGTH"] = this.LengthP == null ? 0 : LengthP;
                        dr["WIDTH"] = this.WidthP == null ? 0 : WidthP;
                        dr["HEIGHT"] = this.HeightP == null ? 0 : HeightP;
                        dr["SCALE_WEIGHT"] = this.Weighing;
                        // WEIGHT takes the order-level Weight, not a figure for this piece. The
                        // new-piece branch does the same.
                        dr["WEIGHT"] = this.Weight;
                        dr["IsSelected"] = false;
                        dr.EndEdit();
                    }
                }
                else
                {
                    DataRow dr1 = DataPiece.NewRow();
                    // A number freed by DeletePiece is reused while the table still has rows;
                    // otherwise Num is the row count plus 1. With rows 1, 2 and 3 and row 2
                    // deleted, SaveNum is 2 and the next piece gets 2. With SaveNum unset and two
                    // rows, the next piece gets 3.
                    if (SaveNum != null && DataPiece.Rows.Count > 0)
                    {
                        dr1["Num"] = this.SaveNum;
                    }
                    else
                    {
                        dr1["Num"] = DataPiece.Rows.Count + 1;
                    }
                    dr1["LENGTH"] = this.LengthP == null ? 0 : LengthP;
                    dr1["WIDTH"] = this.WidthP == null ? 0 : WidthP;
                    dr1["HEIGHT"] = this.HeightP == null ? 0 : HeightP;
                    dr1["SCALE_WEIGHT"] = this.Weighing;
                    dr1["WEIGHT"] = this.Weight;
                    dr1["IsSelected"] = false;
                    DataPiece.Rows.Add(dr1);
                    // Sorts the view on Num. Num is a text column, so values are compared as text.
                    DataPiece.DefaultView.Sort = "Num asc";
                    SaveNum = null;
                }
                // Resets the editing fields. PieceNum 0 makes the next call add a new piece.
                this.Weighing = 0;
                this.LengthP = 0;
                this.WidthP = 0;
                this.HeightP = 0;
                this.PieceNum = 0;
            }
            catch (Exception ex)
            {
                // The message is kept only in a local variable, so the user sees no error.
                string ss = ex.Message;
            }
        }

        /// <summary>
        /// 保存明细
        /// </summary>
        public void SavePiece()
        {
            // Rolls the pieces up into the order. Scale weight, weight and each dimension are
            // summed over all rows, and Volume is the product of the three summed dimensions,
            // rounded to two places. Two pieces of 10x20x30 give 20, 40 and 60, and a volume of
            // 48000. A null cell makes its sum null through lifted addition. With no rows, every
            // total becomes 0.
            decimal? ScaleWeightSum = 0;
            decimal? WeightSum = 0;
            decimal? LengthSum = 0;
            decimal? WidthSum = 0;
            decimal? HeightSum = 0;
            if (DataPiece.Rows.Count > 0)
            {
                foreach (DataRow dr in DataPiece.Rows)
                {
                    ScaleWeightSum = ScaleWeightSum + Converter.Convert<decimal?>(dr["SCALE_WEIGHT"]);
                    WeightSum = WeightSum + Converter.Convert<decimal?>(dr["WEIGHT"]);
                    LengthSum = LengthSum + Converter.Convert<decimal?>(dr["LENGTH"]);
                    WidthSum = WidthSum + Converter.Convert<decimal?>(dr["WIDTH"]);
                    HeightSum = HeightSum + Converter.Convert<decimal?>(dr["HEIGHT"]);
                }
                ScaleWeight = ScaleWeightSum;
                Weight = WeightSum;
                // The summed dimensions are converted to int before the product, and the product
                // is taken in int.
                Length = Converter.Convert<int?>(LengthSum);
                Width = Converter.Convert<int?>(WidthSum);
                Height = Converter.Convert<int?>(HeightSum);
                var volumeSum1 = Length * Width;
                var volumeSum2 = volumeSum1 * Height;
                Volume = Math.Round(Converter.Convert<decimal>(volumeSum2), 2);
            }
            else
            {
                ScaleWeight = 0;
                Weight = 0;
                Length = 0;
                Width = 0;
                Height = 0;
                Volume = 0;
            }
        }

        /// <summary>
        /// 删除明细
        /// </summary>
        public void DeletePiece()
        {
            // Removes every selected piece. SaveNum keeps the Num of the last selected row in
            // table order, so when several are deleted AddPiece reuses only one number. The NUM
            // index finds the Num column because DataRow lookup by name ignores case when no exact
            // match exists.
            List<DataRow> drList = new List<DataRow>();
            foreach (DataRow dr in DataPiece.Rows)
            {
                // Convert.ToBoolean needs each IsSelected cell to hold a boolean or its text form.
                // A DBNull cell makes it throw.
                if (Convert.ToBoolean(dr["IsSelected"]))
                {
                    SaveNum = Converter.Convert<int>(dr["NUM"]);
                    drList.Add(dr);
                }
            }

            // Rows are removed only after the scan, because removing them during enumeration
            // throws.
            foreach (DataRow dr in drList)
            {
                DataPiece.Rows.Remove(dr);
            }
            // Clears the editing fields and sets PieceNum to 0, so a follow-up AddPiece adds a new
            // piece instead of updating a removed one.
            this.Weighing = 0;
            this.LengthP = 0;
            this.WidthP = 0;
            this.HeightP = 0;
            this.PieceNum = 0;
        }

        public void FeeDetail()
        {
            OrderFeeWindow ofw = new OrderFeeWindow();
            // The dialog binds to this view model. LoadFee runs before the dialog shows, so the
            // Old values it displays are the server's price for the current data.
            ofw.DataContext = this;
            ///保存明细改变前费用
            LoadFee();
            var result = ofw.ShowDialog();
            if (result == true)
            {
                // Accepting copies every current fee and the total into the Save fields. A later
                // cancel in CancelFee restores them.
                SaveBaseFee = BaseFee;
                SaveCheckFee = CheckFee;
                SaveCustomsFee = CustomsFee;
                SaveDiscount = Discount;
                SaveFuelFee = FuelFee;
                SaveInsuranceFee = InsuranceFee;
                SaveOtherFee = OtherFee;
                SavePackFee = PackFee;
                SavePickFee = PickFee;
                SaveRemoteFee = RemoteFee;
                SaveShipFee = ShipFee;
                SaveTariffFee = TariffFee;
                SaveNonStandardFee = NonStandardFee;
                SaveTotalFee = TotalFee;
            }
        }

        /// <summary>
        /// Clears every Old value. The edited and Save values are left alone.
        /// </summary>
        public void ClearPreFee()
        {
            this.OldBaseFee = null;
            this.OldCheckFee = null;
            this.OldCustomsFee = null;
            this.OldDiscount = null;
            this.OldFuelFee = null;
            this.OldInsuranceFee = null;
            this.OldOtherFee = null;
            this.OldPackFee = null;
            this.OldPickFee = null;
            this.OldRemoteFee = null;
            this.OldShipFee = null;
            this.OldTariffFee = null;
            this.OldNonStandardFee = null;
            this.OldTotalFee = null;
        }

        /// <summary>
        /// 预览影像
        /// </summary>
        /// <param name="?"></param>
        public void ImageView(string source)
        {
        }

        /// <summary>
        /// 打印转单号
        /// </summary>
        private void PrintTransNum()
        {
            // Does nothing without a transfer number. Otherwise it fetches a transfer-number label
            // as base64 PDF, writes it under DownloadTemplate in the current working directory
            // with the number and a timestamp to the second in the name, and opens it.
            if (string.IsNullOrEmpty(TransferNum)) { return; }
            var Tactual = new Dictionary<string, object>();
            Tactual.Add("source", "ORDER");
            Tactual.Add("transferNum", TransferNum);
            var json = JsonConvert.SerializeObject(Tactual);
            var result = DataRequest.Post<string>("/label/transferNum", json);

            if (result.Status == "success" && !string.IsNullOrEmpty(result.Data))
            {
                string _oPath = System.Environment.CurrentDirectory;//获取当前工作路径
                string _filePath = _oPath + "\\DownloadTemplate";
                string _fileName = _filePath + "\\转单号-" + TransferNum + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
                // Spaces become '+' before decoding, because a space is not a base64 character
                // while '+' is.
                result.Data = result.Data.Replace(' ', '+');

                MemoryStream stream = new MemoryStream(Convert.FromBase64String(result.Data));
                byte[] buffer = stream.ToArray();

                try
                {
                    //判断文件夹是否存在
                    bool FileFolder = Directory.Exists(_filePath); //如果不存在则创建，如果存在则直接下载
                    // The download folder is created on first use. Later calls write straight into
                    // it.
                    if (!FileFolder)
                    {
                        Directory.CreateDirectory(_filePath);
                    }

                    //生成文件,创建并关闭文件,不会被操作系统锁定
                    FileStream stream2 = System.IO.File.Create(_fileName);
                    // Creates and closes the file first. The FileStream below then opens it with
                    // FileMode.Create, which truncates it before writing.
                    stream2.Close();

                    //写入文件
                    using (FileStream fileStream = new FileStream(_fileName, FileMode.Create, FileAccess.Write))
                    {
                        fileStream.Write(buffer, 0, buffer.Length);
                        fileStream.Flush();
                        fileStream.Close();
                    }

                    //在线加载Pdf
                    PdfDocument doc = new PdfDocument();
                    // Loads the written file as a Spire.Pdf document before handing it to the
                    // shell.
                    doc.LoadFromFile(_fileName);

                    // Process.Start with a file path opens it in the program associated with .pdf
                    // files.
                    System.Diagnostics.Process.Start(_fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show(Utils.Language.Get("Lang.PrintFail") + result.Message);
            }
        }

        /// <summary>
        /// 打印发票
        /// </summary>
        private void Print()
        {
            // Prints the invoice for WaybillNumber. The print dialog is preset to INVOICE with its
            // template section shown. On OK, the chosen paper size and label name are posted to
            // /label/invoice with source fixed to ORDER, and the returned PDF is saved and opened
            // as in PrintTransNum.
            try
            {
                // This local Data dictionary hides the Data property inside the method.
                var Data = new Dictionary<string, object>();
                var printpart = new PrintWindow();
                (printpart.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";
                (printpart.DataContext as PrintViewModel).Type = "INVOICE";
                bool? result = printpart.ShowDialog();
                if (result == true)
                {
                    var template1 = (printpart.DataContext as PrintViewModel).PaperSize;
                    var template2 = (printpart.DataContext as PrintViewModel).OrderSource;
                    var template3 = (printpart.DataContext as PrintViewModel).LableName;
                    Data.Add("waybillNum", WaybillNumber);
                    Data.Add("size", template1);
                    Data.Add("type", "PDF");
                    Data.Add("source", "ORDER");
                    Data.Add("labelName", template3);
                    var json = JsonConvert.SerializeObject(Data);
                    var Tactual = DataRequest.Post<string>("/label/invoice", json);

                    if (Tactual.Status == "success" && !string.IsNullOrEmpty(Tactual.Data))
                    {
                        string _path = System.Environment.CurrentDirectory;
                        string _filePath = _path + "\\DownloadTemplate";
                        // Invoice files use their own name prefix followed by the waybill number
                        // and the timestamp, so repeated prints in different seconds do not
                        // overwrite each other.
                        string _fileName = _filePath + "\\发票-" + WaybillNumber + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";

                        Tactual.Data = Tactual.Data.Replace(' ', '+');

                        MemoryStream stream = new MemoryStream(System.Convert.FromBase64String(Tactual.Data));
                        byte[] curBytes = stream.ToArray();

                        try
                        {
                            //判断文件夹是否存在
                            bool FileFolder = Directory.Exists(_filePath); //如果不存在则创建，如果存在则直接下载
                            if (!FileFolder)
                            {
                                Directory.CreateDirectory(_filePath);
                            }
                            //创建文件夹成功.在线加载Pdf
                            //生成文件,创建并关闭文件,不会被操作系统锁定
                            FileStream stream2 = System.IO.File.Create(_fileName);
                            stream2.Close();
                            //以写方式打开文件,把转换之后的文件流写进去.
                            using (FileStream fileStream = new FileStream(_fileName, FileMode.Create, FileAccess.Write))
                            {
                                fileStream.Write(curBytes, 0, curBytes.Length);
                                fileStream.Flush();
                                fileStream.Close();
                            }
                            //在线加载Pdf
                            PdfDocument doc = new PdfDocument();
                            doc.LoadFromFile(_fileName);

                            System.Diagnostics.Process.Start(_fileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.PrintFail") + Tactual.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers dialog and request failures. The inner catch only covers
                // saving and opening the file.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 打印订单
        /// </summary>
        private void PrintOrder()
        {
            try
            {
                // A waybill number is required before the print dialog opens.
                if (String.IsNullOrEmpty(this.WaybillNumber))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "Lang.WaybillNumber"));
                    return;
                }
                var Data = new Dictionary<string, object>();
                // The dialog is preset to ORDER, with its paper size, order and template sections
                // shown and OfficialOrder set. Unlike Print, the source sent is the one chosen in
                // the dialog.
                var printpart = new PrintWindow();
                (printpart.DataContext as PrintViewModel).PaperSizeVisi = "Visible";
                (printpart.DataContext as PrintViewModel).OrderVisi = "Visible";
                (printpart.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";
                (printpart.DataContext as PrintViewModel).Type = "ORDER";
                (printpart.DataContext as PrintViewModel).OfficialOrder = true;
                bool? Tresult = printpart.ShowDialog();
                if (Tresult == true)
                {
                    var template1 = (printpart.DataContext as PrintViewModel).PaperSize;
                    var template2 = (printpart.DataContext as PrintViewModel).OrderSource;
                    var template3 = (printpart.DataContext as PrintViewModel).LableName;
                    Data.Add("waybillNum", WaybillNumber);
                    Data.Add("size", template1);
                    Data.Add("type", "PDF");
                    Data.Add("source", template2);
                    Data.Add("labelName", template3);
                    var json = JsonConvert.SerializeObject(Data);
                    // /label returns the label as base64 text, decoded below in the same way as
                    // the invoice.
                    var Tactual = DataRequest.Post<string>("/label", json);

                    if (Tactual.Status == "success" && !string.IsNullOrEmpty(Tactual.Data))
                    {
                        string _path = System.Environment.CurrentDirectory;
                        string _filePath = _path + "\\DownloadTemplate";
                        string _fileName = _filePath + "\\面单-" + WaybillNumber + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";

                        Tactual.Data = Tactual.Data.Replace(' ', '+');

                        MemoryStream stream = new MemoryStream(System.Convert.FromBase64String(Tactual.Data));
                        byte[] curBytes = stream.ToArray();

                        try
                        {
                            //判断文件夹是否存在
                            bool FileFolder = Directory.Exists(_filePath); //如果不存在则创建，如果存在则直接下载
                            if (!FileFolder)
                            {
                                Directory.CreateDirectory(_filePath);
                            }
                            //创建文件夹成功.在线加载Pdf
                            //生成文件,创建并关闭文件,不会被操作系统锁定
                            FileStream stream2 = System.IO.File.Create(_fileName);
                            stream2.Close();
                            //以写方式打开文件,把转换之后的文件流写进去.
                            using (FileStream fileStream = new FileStream(_fileName, FileMode.Create, FileAccess.Write))
                            {
                                fileStream.Write(curBytes, 0, curBytes.Length);
                                fileStream.Flush();
                                fileStream.Close();
                            }
                            //在线加载Pdf
                            PdfDocument doc = new PdfDocument();
                            doc.LoadFromFile(_fileName);
                            System.Diagnostics.Process.Start(_fileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.PrintFail") + Tactual.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 发送下一环节
        /// </summary>
        public void Send()
        {
            // After confirmation, hands the order to the next step by posting its waybill number
            // and service type id to /orderTransfer. A missing waybill number or service type
            // stops it with a message. On success, the returned transferNum replaces TransferNum.
            MessageBoxResult result = MessageBox.Show(Utils.Language.Get("Lang.SendNextConfirm"), Utils.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                try
                {
                    // The anonymous object's property names become the JSON keys waybillNum and
                    // serviceTypeId.
                    var param = new
                    {
                        waybillNum = WaybillNumber,
                        serviceTypeId = Converter.Convert<int?>(Dic["SERVICE_TYPE_ID"])
                    };
                    if (String.IsNullOrEmpty(param.waybillNum))
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.ServiceType"));
                        return;
                    }
                    if (Converter.Convert<int?>(Dic["SERVICE_TYPE_ID"]) == null)
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.Alert.Select", "Lang.ServiceType"));
                        return;
                    }
                    var json = JsonConvert.SerializeObject(param);
                    var tmpResult = DataRequest.Post<Dictionary<string, object>>("/orderTransfer", json);
                    if (tmpResult.Status == "success")
                    {
                        MessageBox.Show(Utils.Language.Get("Lang.SendCompleted"));
                        // Reads the transferNum key of the reply, which PrintTransNum can then
                        // use.
                        this.TransferNum = Converter.Convert<string>(tmpResult.Data["transferNum"]);
                    }
                    else
                    {
                        // A failed status shows a fixed failure text; the server's message is not
                        // shown here.
                        MessageBox.Show(Utils.Language.Get("Lang.SendFaild"));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.RunFailed") + ex.Message);
                }
            }

        }

        /// <summary>
        /// 服务渠道改变事件
        /// </summary>
        public void SelectedChange()
        {
            // Looks up the provider of the service type held in Dic and stores it in
            // ServiceProviderId. When the type is unset, or has no provider, ServiceProviderId
            // keeps its previous value.
            if (Converter.Convert<int?>(Dic["SERVICE_TYPE_ID"]) != null)
            {
                Dictionary<string, object> serviceTable = new Dictionary<string, object>();
                List<object> objs = new List<object>();
                var sql = "select t.service_provider_id from t_service_type t where t.id=?";
                objs.Add(Converter.Convert<int?>(Dic["SERVICE_TYPE_ID"]));
                serviceTable = DataRequest.QueryDictionary(sql, objs.ToArray(), true);
                var par = Converter.Convert<int?>(serviceTable["SERVICE_PROVIDER_ID"]);
                if (Converter.Convert<int?>(serviceTable["SERVICE_PROVIDER_ID"]) != null)
                {
                    ServiceProviderId = Converter.Convert<int?>(serviceTable["SERVICE_PROVIDER_ID"]);
                }
            }
        }

        /// <summary>
        /// 重算费用
        /// </summary>
        public void LoadFee()
        {
            // Prices the current data on the server and fills only the Old fee values, leaving the
            // edited fees untouched. OldTotalFee is their unrounded sum without the discount, and
            // a null in any fee makes it null. On failure nothing changes and no message appears.
            var param = GetParam();
            var json = JsonConvert.SerializeObject(param);
            var tmpResult = DataRequest.Post<Dictionary<string, object>>("/order/price", json);
            if (tmpResult.Status == "success")
            {
                OldBaseFee = Converter.Convert<decimal?>(tmpResult.Data["baseFee"]);
                OldCheckFee = Converter.Convert<decimal?>(tmpResult.Data["checkFee"]);
                OldCustomsFee = Converter.Convert<decimal?>(tmpResult.Data["customsFee"]);
                OldDiscount = Converter.Convert<decimal?>(tmpResult.Data["discount"]);
                OldFuelFee = Converter.Convert<decimal?>(tmpResult.Data["fuelFee"]);
                OldInsuranceFee = Converter.Convert<decimal?>(tmpResult.Data["insuranceFee"]);
                OldOtherFee = Converter.Convert<decimal?>(tmpResult.Data["otherFee"]);
                OldPackFee = Converter.Convert<decimal?>(tmpResult.Data["packFee"]);
                OldPickFee = Converter.Convert<decimal?>(tmpResult.Data["pickFee"]);
                OldRemoteFee = Converter.Convert<decimal?>(tmpResult.Data["remoteFee"]);
                OldTariffFee = Converter.Convert<decimal?>(tmpResult.Data["tariffFee"]);
                OldNonStandardFee = Converter.Convert<decimal?>(tmpResult.Data["nonStandardFee"]);
                OldShipFee = Converter.Convert<decimal?>(tmpResult.Data["shipFee"]);
                OldTotalFee = OldBaseFee + OldCheckFee + OldCustomsFee + OldTariffFee + OldNonStandardFee + OldFuelFee + OldInsuranceFee + OldOtherFee + OldPackFee + OldPickFee + OldRemoteFee + OldShipFee;
            }
            else
            {

            }
        }

        /// <summary>
        /// Makes the same pricing call as LoadFee, but also overwrites the edited fees,
        /// VolumetricWeight, Weight and BaseFeeMemo with the server's figures. A failed call shows
        /// the server's message and changes nothing.
        /// </summary>
        public void ReBilling()
        {
            var param = GetParam();
            var json = JsonConvert.SerializeObject(param);
            var tmpResult = DataRequest.Post<Dictionary<string, object>>("/order/price", json);
            if (tmpResult.Status == "success")
            {
                OldBaseFee = Converter.Convert<decimal?>(tmpResult.Data["baseFee"]);
                OldCheckFee = Converter.Convert<decimal?>(tmpResult.Data["checkFee"]);
                OldCustomsFee = Converter.Convert<decimal?>(tmpResult.Data["customsFee"]);
                OldDiscount = Converter.Convert<decimal?>(tmpResult.Data["discount"]);
                OldFuelFee = Converter.Convert<decimal?>(tmpResult.Data["fuelFee"]);
                OldInsuranceFee = Converter.Convert<decimal?>(tmpResult.Data["insuranceFee"]);
                OldOtherFee = Converter.Convert<decimal?>(tmpResult.Data["otherFee"]);
                OldPackFee = Converter.Convert<decimal?>(tmpResult.Data["packFee"]);
                OldPickFee = Converter.Convert<decimal?>(tmpResult.Data["pickFee"]);
                OldRemoteFee = Converter.Convert<decimal?>(tmpResult.Data["remoteFee"]);
                OldTariffFee = Converter.Convert<decimal?>(tmpResult.Data["tariffFee"]);
                OldNonStandardFee = Converter.Convert<decimal?>(tmpResult.Data["nonStandardFee"]);
                OldShipFee = Converter.Convert<decimal?>(tmpResult.Data["shipFee"]);
                OldTotalFee = OldBaseFee + OldCheckFee + OldCustomsFee + OldTariffFee + OldNonStandardFee + OldFuelFee + OldInsuranceFee + OldOtherFee + OldPackFee + OldPickFee + OldRemoteFee + OldShipFee;

                BaseFee = Converter.Convert<decimal?>(tmpResult.Data["baseFee"]);
                CheckFee = Converter.Convert<decimal?>(tmpResult.Data["checkFee"]);
                CustomsFee = Converter.Convert<decimal?>(tmpResult.Data["customsFee"]);
                Discount = Converter.Convert<decimal?>(tmpResult.Data["discount"]);
                FuelFee = Converter.Convert<decimal?>(tmpResult.Data["fuelFee"]);
                InsuranceFee = Converter.Convert<decimal?>(tmpResult.Data["insuranceFee"]);
                OtherFee = Converter.Convert<decimal?>(tmpResult.Data["otherFee"]);
                PackFee = Converter.Convert<decimal?>(tmpResult.Data["packFee"]);
                PickFee = Converter.Convert<decimal?>(tmpResult.Data["pickFee"]);
                RemoteFee = Converter.Convert<decimal?>(tmpResult.Data["remoteFee"]);
                TariffFee = Converter.Convert<decimal?>(tmpResult.Data["tariffFee"]);
                NonStandardFee = Converter.Convert<decimal?>(tmpResult.Data["nonStandardFee"]);
                ShipFee = Converter.Convert<decimal?>(tmpResult.Data["shipFee"]);
                this.VolumetricWeight = Converter.Convert<decimal?>(tmpResult.Data["volumetricWeight"]);
                this.Weight = Converter.Convert<decimal?>(tmpResult.Data["weight"]);
                // The discount stays out of the total, as in FeeChange and LoadFee. Unlike
                // FeeChange, the sum is not rounded here.
                TotalFee = BaseFee + CheckFee + CustomsFee + TariffFee + NonStandardFee + FuelFee + InsuranceFee + OtherFee + PackFee + PickFee + RemoteFee + ShipFee;
                BaseFeeMemo = Converter.Convert<string>(tmpResult.Data["baseFeeMemo"]);
            }
            else
            {
                MessageBox.Show(tmpResult.Message);
            }
        }

        /// <summary>
        /// 取消费用修改
        /// </summary>
        /// <param name="win"></param>
        public void CancelFee(Window win)
        {
            // Restores the fees saved by the last accepted FeeDetail, but only when that saved
            // total is above 0. A null saved total compares false, so on the first visit the
            // dialog's edits stay. DialogResult false then closes the dialog.
            if (SaveTotalFee > 0)
            {
                BaseFee = SaveBaseFee;
                CheckFee = SaveCheckFee;
                CustomsFee = SaveCustomsFee;
                Discount = SaveDiscount;
                FuelFee = SaveFuelFee;
                InsuranceFee = SaveInsuranceFee;
                OtherFee = SaveOtherFee;
                PackFee = SavePackFee;
                PickFee = SavePickFee;
                RemoteFee = SaveRemoteFee;
                ShipFee = SaveShipFee;
                TariffFee = SaveTariffFee;
                NonStandardFee = _saveNonStandardFee;
                TotalFee = SaveTotalFee;
            }
            win.DialogResult = false;
        }

        /// <summary>
        /// 取消计费重量修改
        /// </summary>
        /// <param name="win"></param>
        public void CancelVolum(Window win)
        {
            // Closes the volume dialog with false, so VolumeInput skips the weight recalculation.
            win.DialogResult = false;
        }
        /// <summary>
        /// Sets Volume to the product of the integer dimensions, rounded to three places, then
        /// returns true so VolumeInput recalculates the weight. 50, 40 and 30 give 60000.
        /// </summary>
        public void SaveVolum(Window win)
        {
            var volumeSum1 = Length * Width;
            var volumeSum2 = volumeSum1 * Height;
            Volume = Math.Round(Converter.Convert<decimal>(volumeSum2), 3);
            win.DialogResult = true;
        }

        /// <summary>
        /// 加载图片
        /// </summary>
        public void LoadPicture()
        {
            // Downloads the order's images on a BackgroundWorker into a cache folder under the
            // application base directory. Nothing happens without an Id. Image ids come from a
            // distinct query. Each file is fetched from the server.file.url setting followed by a
            // slash and the id, and saved under a name made of the current time to the
            // millisecond.
            try
            {
                if (Id != null)
                {
                    // This local collection is filled on the worker thread and published to
                    // Pictures only when the worker completes, so bindings never see the list
                    // while it is growing.
                    ObservableCollection<string> _pictures = new ObservableCollection<string>();
                    string FileServerURL = ConfigurationManager.AppSettings["server.file.url"];
                    string dir = AppDomain.CurrentDomain.BaseDirectory + @"cache\";
                    List<object> objs = new List<object>();
                    var sql = @"select distinct t.image_id from t_order_image t where t.order_id = ?";
                    objs.Add(Id);
                    var fileName = DataRequest.QueryList<string>(sql, objs.ToArray());
                    BackgroundWorker worker = new BackgroundWorker();
                    // A failed download shows its message, and the loop goes on to the next id.
                    worker.DoWork += delegate (object s1, DoWorkEventArgs e1)
                    {
                        foreach (var ss in fileName)
                        {
                            try
                            {
                                string file = dir + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                if (!System.IO.Directory.Exists(dir))
                                {
                                    Directory.CreateDirectory(dir);
                                }
                                WebClient w = new WebClient();
                                w.DownloadFile(FileServerURL + "/" + ss, file);
                                _pictures.Add(file);
                            }
                            catch (System.Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                    };
                    // RunWorkerCompleted runs on the thread that called RunWorkerAsync when that
                    // thread has a synchronization context, as a WPF UI thread does, so the bound
                    // properties are set there.
                    worker.RunWorkerCompleted += delegate (object s2, RunWorkerCompletedEventArgs e2)
                    {
                        Pictures = _pictures;
                        IsLoadingImage = false;
                    };
                    worker.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds to first every key of second that first lacks, and returns first itself, changed in
        /// place. On a shared key first wins: {A:1} merged with {A:2, B:3} gives {A:1, B:3}. A null
        /// first becomes a new empty dictionary, and a null second returns first as it is.
        /// </summary>
        public Dictionary<string, object> MergeDictionary(Dictionary<string, object> first, Dictionary<string, object> second)
        {
            if (first == null) first = new Dictionary<string, object>();
            if (second == null) return first;
            foreach (var item in second)
            {
                if (!(first.ContainsKey(item.Key))) first.Add(item.Key, item.Value);
            }
            return first;
        }
    }
}
