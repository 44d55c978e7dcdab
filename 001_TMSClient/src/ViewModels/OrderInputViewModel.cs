/*
 * Runs the order check-in screen: a scanned waybill number is looked up as a pending pre-order,
 * its cargo lines and shipping settings are loaded, each piece is weighed and measured, and the
 * whole order is posted to the server to be created. Query and ScanWaybillNumber fill the Data
 * dictionary and the bound properties. AddPiece and DeletePiece keep the DataPiece grid and its
 * weighing total in step, and Confirm reads all of that state to build the request. Orders the
 * server accepts are copied into DataSuccess, which Detail and Export work from; Print takes its
 * waybill from the selected row or the scan box. ClearData returns the screen to its empty state,
 * and Confirm needs a scan first because it refuses a null Data. Scale readings arrive through a
 * callback wired in the constructor and land in Weighing, the same property that typed entries
 * reach through ScaleWeightText.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using TMS.Client.Utils;
using System.Linq;
using System.Data;
using Microsoft.Practices.Prism.Commands;
using TMS.Client.Models;
using Export;
using Spire.Pdf;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.Prism.ViewModel;
using System.IO.Ports;
using Newtonsoft.Json;
using TMS.Client.Views.WIN;
using TMS.Client.Properties;
using TMS.Client.Views.OM;
using TMS.Client.Models.Settings;
using TMS.Client.Views.CS;
using TMS.Client.Views;
using System.Configuration;
using NLog;
using TMS.Client.Data;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Bindable state and commands for the check-in screen. Setters raise change notifications so
    /// that bound controls follow the many resets done in code as well as user edits.
    /// </summary>
    public class OrderInputViewModel : NotificationObject
    {
        #region Instance variable

        /// <summary>
        /// Visibility name for a view element: "Collapsed" when the scanned pre-order has an id,
        /// and "Visible" when it does not.
        /// </summary>
        private string _visi;

        /// <summary>
        /// Piece number freed by the last DeletePiece. AddPiece reuses it for the next new piece
        /// and then clears it.
        /// </summary>
        private int? _saveNum;

        private string _message;

        /// <summary>
        /// Holds a visibility name as text. The constructor starts it at "Collapsed".
        /// </summary>
        private string _visibility;

        /// <summary>
        /// Filled from the pre-order's VOLUMETRIC_TYPE column and sent as volumetricWeightType by
        /// Confirm.
        /// </summary>
        private int? _volumetric;

        /// <summary>
        /// Required before a piece can be added. It is loaded from CARGO_TYPE and cleared to null
        /// by ClearData.
        /// </summary>
        private int? _cargoType;

        public DelegateCommand SelectDesCommand { get; private set; }

        /// <summary>
        /// Destination text. It is both the filter typed into the destination box, used by
        /// SelectDes, and the value sent as des by Confirm.
        /// </summary>
        private string _des;

        /// <summary>
        /// Full destination list loaded in the constructor. SelectDes filters from it and only ever
        /// reassigns DesList, so this list keeps every entry for later filters.
        /// </summary>
        private List<Destination> _saveDes;

        /// <summary>
        /// Destinations the drop-down currently offers. They are reset to the full list when the
        /// filter text is empty.
        /// </summary>
        private List<Destination> _desList;

        private bool _isDropDownOpen;

        public DelegateCommand ClientCommand { get; private set; }

        public DelegateCommand ClearClientNameCommand { get; private set; }

        /// <summary>
        /// Client chosen for the order. It is set by a scan or the client picker and cleared
        /// together with ClientName.
        /// </summary>
        private int? _clientId;

        private string _clientName;

        private int? counter;

        public DelegateCommand AddCommand { get; private set; }

        public DelegateCommand UpdateCommand { get; private set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand RefreshCommand { get; private set; }

        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand ConfirmCommand { get; private set; }

        public DelegateCommand DetailCommand { get; private set; }

        public DelegateCommand ScanCommand { get; private set; }

        public DelegateCommand AddPieceCommand { get; private set; }

        public DelegateCommand DeletePieceCommand { get; private set; }

        public DelegateCommand ClearCommand { get; private set; }

        public DelegateCommand EmptyCommand { get; private set; }

        public DelegateCommand SettingCommand { get; private set; }

        public DelegateCommand WeightInputCommand { get; private set; }

        public DelegateCommand PrintCommand { get; private set; }

        public DelegateCommand AddLineCommand { get; private set; }

        public DelegateCommand DeleteLineCommand { get; private set; }

        private string _operateMemo;

        private string _serviceTypeName;

        private string _expressName;

        private string _expressModeCode;

        /// <summary>
        /// Volumetric method of the express model. A null value in the data becomes 0 after a scan.
        /// </summary>
        private decimal? _volumetricMethod;

        /// <summary>
        /// Held as a percentage: the stored ratio times 100, rounded to a whole number. Confirm
        /// divides it by 100 again before sending.
        /// </summary>
        private decimal? _volumetricRatio;

        private decimal? _volumetricType;

        public DelegateCommand ExportCommand { get; private set; }

        /// <summary>
        /// Cargo lines of the scanned pre-order, one row per item. Its IsSelected column is used by
        /// the select-all box and by the delete commands.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// Orders saved during this session, one row per accepted Confirm. Its columns are laid out
        /// in the constructor.
        /// </summary>
        private DataTable _dataSuccess;

        /// <summary>
        /// Weighed pieces of the current order. NUM identifies a piece and is what AddPiece matches
        /// when a piece is edited.
        /// </summary>
        private DataTable _dataPiece;

        /// <summary>
        /// Row selected in a grid. Detail and Print read WAYBILLNUMBER from it, and Confirm sets it
        /// to null before an automatic print so that Print falls back to WaybillNumber.
        /// </summary>
        private DataRowView _row;

        /// <summary>
        /// Three-state select-all flag. Only true or false is pushed down to the cargo rows.
        /// </summary>
        private bool? _IsSelectAll;

        /// <summary>
        /// Column values of the scanned pre-order, keyed by upper-case column name. It is null
        /// after ClearData, which is what Confirm tests to require a scan.
        /// </summary>
        private Dictionary<string, object> _data;

        private string _waybillNumber;

        private int? _id;

        private int? _volumetricValidated;

        private decimal? _volumetricWeight;

        private decimal? _weight;

        private int? _pieceNum;

        /// <summary>
        /// Weight of the piece being entered, coming either from the scale callback or from
        /// ScaleWeightText.
        /// </summary>
        private decimal? _weighing;

        private string _scaleWeightText;

        private decimal? _length;

        private decimal? _width;

        private decimal? _height;

        private decimal? _volume;

        private decimal? _totalLength;

        private decimal? _totalWidth;

        private decimal? _totalHeight;

        private decimal? _totalVolume;

        /// <summary>
        /// Sum of the WEIGHING column of DataPiece. SavePiece recomputes it after each add or
        /// delete.
        /// </summary>
        private decimal? _totalWeghing;

        private decimal? _totalVolumetricWeight;

        private decimal? _totalWeight;

        private decimal? _baseFee;

        private decimal? _oldBaseFee;

        private decimal? _fuelFee;

        private decimal? _oldFuelFee;

        private decimal? _customsFee;

        private decimal? _oldCustomsFee;

        private decimal? _pickFee;

        private decimal? _oldPickFeee;

        private decimal? _shipFee;

        private decimal? _oldShipFee;

        private decimal? _tariffFee;

        private decimal? _oldTariffFee;

        private decimal? _nonStandardFee;

        private decimal? _oldNonStandardFee;

        private decimal? _packFee;

        private decimal? _oldPackFee;

        private decimal? _checkFee;

        private decimal? _oldCheckFee;

        private decimal? _remoteFee;

        private decimal? _oldRemoteFee;

        private decimal? _otherFee;

        private decimal? _oldOtherFee;

        private decimal? _insuranceFee;

        private decimal? _oldInsuranceFee;

        private decimal? _discount;

        private decimal? _oldDiscount;

        private decimal? _totalFee;

        private decimal? _oldTotalFee;

        public DelegateCommand SettingButtonCommand { get; private set; }
        /// <summary>
        /// Class logger. ReceiveData writes each scale message to it at debug level before acting
        /// on the message.
        /// </summary>
        private Logger _logger;
        #endregion


        #region Instance property

        public string Visi
        {
            get
            {
                return _visi;
            }
            set
            {
                _visi = value;
                RaisePropertyChanged("Visi");
            }
        }

        public int? SaveNum
        {
            get
            {
                return _saveNum;
            }
            set
            {
                _saveNum = value;
                RaisePropertyChanged("SaveNum");
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        public string Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
                RaisePropertyChanged("Visibility");
            }
        }

        public int? Volumetric
        {

            get
            {
                return _volumetric;
            }
            set
            {
                _volumetric = value;
                RaisePropertyChanged("Volumetric");
            }
        }

        public int? CargoType
        {

            get
            {
                return _cargoType;
            }
            set
            {
                _cargoType = value;
                RaisePropertyChanged("CargoType");
            }
        }

        public string Des
        {

            get
            {
                return _des;
            }
            set
            {
                _des = value;
                RaisePropertyChanged("Des");
            }
        }

        public List<Destination> SaveDes
        {

            get
            {
                return _saveDes;
            }
            set
            {
                _saveDes = value;
                RaisePropertyChanged("SaveDes");
            }
        }

        public List<Destination> DesList
        {

            get
            {
                return _desList;
            }
            set
            {
                _desList = value;
                RaisePropertyChanged("DesList");
            }
        }

        public bool IsDropDownOpen
        {

            get
            {
                return _isDropDownOpen;
            }
            set
            {
                _isDropDownOpen = value;
                RaisePropertyChanged("IsDropDownOpen");
            }
        }

        public int? ClientId
        {

            get
            {
                return _clientId;
            }
            set
            {
                _clientId = value;
                RaisePropertyChanged("ClientId");
            }
        }

        public string ClientName
        {

            get
            {
                return _clientName;
            }
            set
            {
                _clientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        /// <summary>
        /// 是否电子称称量
        /// </summary>
        public bool IsElectronicBalanceWeight
        {
            // Read through SettingValue on each get. Setting raises a change for this name after
            // the settings window closes with OK, so the view reads it again.
            get
            {
                return SettingValue.IsElectronicBalanceWeight;
            }
        }

        /// <summary>
        /// 配置值
        /// </summary>
        private OrderInputPreSettingModel SettingValue
        {
            get
            {
                // Nothing is cached in this class: each read of SettingValue calls
                // SerializeUtils.Get again. The checks in ScanWaybillNumber, ReceiveData,
                // WeightInput and Confirm therefore each make their own call.
                return SerializeUtils.Get<OrderInputPreSettingModel>();
            }
        }

        /// <summary>
        /// 左侧 扫描框输入的文本
        /// </summary>
        public string WaybillNumber
        {

            get
            {
                // Cleared to "" when empty input is rejected. It is replaced by the number
                // WaybillNumberRule.ReturnNo gives back, when that number is non-empty.
                return _waybillNumber;
            }
            set
            {
                _waybillNumber = value;
                RaisePropertyChanged("WaybillNumber");
            }
        }

        /// <summary>
        /// 已保存的运单号
        /// </summary>
        public string SaveWaybillNumber { get; set; }

        public string OperateMemo
        {

            get
            {
                return _operateMemo;
            }
            set
            {
                _operateMemo = value;
                RaisePropertyChanged("OperateMemo");
            }
        }

        public string ServiceTypeName
        {

            get
            {
                return _serviceTypeName;
            }
            set
            {
                _serviceTypeName = value;
                RaisePropertyChanged("ServiceTypeName");
            }
        }

        public string ExpressName
        {

            get
            {
                return _expressName;
            }
            set
            {
                _expressName = value;
                RaisePropertyChanged("ExpressName");
            }
        }

        public string ExpressModeCode
        {

            get
            {
                return _expressModeCode;
            }
            set
            {
                _expressModeCode = value;
                RaisePropertyChanged("ExpressModeCode");
            }
        }

        public decimal? VolumetricMethod
        {

            get
            {
                return _volumetricMethod;
            }
            set
            {
                _volumetricMethod = value;
                RaisePropertyChanged("VolumetricMethod");
            }
        }

        public decimal? VolumetricRatio
        {

            get
            {
                return _volumetricRatio;
            }
            set
            {
                _volumetricRatio = value;
                RaisePropertyChanged("VolumetricRatio");
            }
        }

        public decimal? VolumetricType
        {

            get
            {
                return _volumetricType;
            }
            set
            {
                _volumetricType = value;
                RaisePropertyChanged("VolumetricType");
            }
        }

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

        public DataTable DataSuccess
        {

            get
            {
                return _dataSuccess;
            }
            set
            {
                _dataSuccess = value;
                RaisePropertyChanged("DataSuccess");
            }
        }

        public DataTable DataPiece
        {

            get
            {
                return _dataPiece;
            }
            set
            {
                _dataPiece = value;
                RaisePropertyChanged("DataPiece");
            }
        }

        public DataRowView Row
        {

            get
            {
                return _row;
            }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        public bool? IsSelectAll
        {

            get
            {
                return _IsSelectAll;
            }
            set
            {
                _IsSelectAll = value;
                // Only a definite value is copied to the rows. Null is stored and announced but
                // changes no row.
                if (_IsSelectAll.HasValue)
                {
                    // The guard skips the loop when no cargo table is loaded.
                    if (DataTable != null)
                    {
                        foreach (DataRow row in DataTable.Rows)
                        {
                            row["IsSelected"] = value;
                        }
                    }
                }
                RaisePropertyChanged("IsSelectAll");
            }
        }

        public Dictionary<string, object> Data
        {

            get
            {
                return _data;
            }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        public int? Id
        {

            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public int? VolumetricValidated
        {

            get
            {
                return _volumetricValidated;
            }
            set
            {
                _volumetricValidated = value;
                RaisePropertyChanged("VolumetricValidated");
            }
        }

        public decimal? VolumetricWeight
        {

            get
            {
                return _volumetricWeight;
            }
            set
            {
                _volumetricWeight = value;
                RaisePropertyChanged("VolumetricWeight");
            }
        }

        /// <summary>
        /// 扫描重量
        /// </summary>
        public decimal? Weight
        {

            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
                RaisePropertyChanged("Weight");
            }
        }

        /// <summary>
        /// 件数
        /// </summary>
        public int? PieceNum
        {

            get
            {
                return _pieceNum;
            }
            set
            {
                _pieceNum = value;
                RaisePropertyChanged("PieceNum");
            }
        }

        /// <summary>
        /// 称重
        /// </summary>
        public decimal? Weighing
        {

            get
            {
                return _weighing;
            }
            set
            {
                _weighing = value;
                RaisePropertyChanged("Weighing");
            }
        }

        /// <summary>
        /// 电子称重量
        /// </summary>
        public string ScaleWeightText
        {

            get
            {
                return _scaleWeightText;
            }
            set
            {
                _scaleWeightText = value;
                RaisePropertyChanged("ScaleWeightText");
                // Parsing drives Weighing, using the current culture's number format. A text such
                // as "12.5" sets Weighing to 12.5, while an empty or non-numeric text sets it to
                // null, which AddPiece then rejects as a missing weight.
                decimal outDecimal = 0;
                if (decimal.TryParse(_scaleWeightText, out outDecimal))
                {
                    Weighing = outDecimal;
                }
                else
                {
                    Weighing = null;
                }
            }
        }

        public decimal? Length
        {

            get
            {
                return _length;
            }
            set
            {
                _length = value;
                RaisePropertyChanged("Length");
            }
        }

        public decimal? Width
        {

            get
            {
                return _width;
            }
            set
            {
                _width = value;
                RaisePropertyChanged("Width");
            }
        }

        public decimal? Height
        {

            get
            {
                return _height;
            }
            set
            {
                _height = value;
                RaisePropertyChanged("Height");
            }
        }

        public decimal? Volume
        {

            get
            {
                return _volume;
            }
            set
            {
                _volume = value;
                RaisePropertyChanged("Volume");
            }
        }

        /// <summary>
        /// 总长
        /// </summary>
        public decimal? TotalLength
        {

            get
            {
                return _totalLength;
            }
            set
            {
                _totalLength = value;
                RaisePropertyChanged("TotalLength");
            }
        }

        /// <summary>
        /// 总宽
        /// </summary>
        public decimal? TotalWidth
        {

            get
            {
                return _totalWidth;
            }
            set
            {
                _totalWidth = value;
                RaisePropertyChanged("TotalWidth");
            }
        }

        /// <summary>
        /// 总高
        /// </summary>
        public decimal? TotalHeight
        {

            get
            {
                return _totalHeight;
            }
            set
            {
                _totalHeight = value;
                RaisePropertyChanged("TotalHeight");
            }
        }

        /// <summary>
        /// 总体积
        /// </summary>
        public decimal? TotalVolume
        {

            get
            {
                return _totalVolume;
            }
            set
            {
                _totalVolume = value;
                RaisePropertyChanged("TotalVolume");
            }
        }

        /// <summary>
        /// 总称重
        /// </summary>
        public decimal? TotalWeghing
        {

            get
            {
                return _totalWeghing;
            }
            set
            {
                _totalWeghing = value;
                RaisePropertyChanged("TotalWeghing");
            }
        }

        /// <summary>
        /// 总体积重
        /// </summary>
        public decimal? TotalVolumetricWeight
        {

            get
            {
                return _totalVolumetricWeight;
            }
            set
            {
                _totalVolumetricWeight = value;
                RaisePropertyChanged("TotalVolumetricWeight");
            }
        }

        /// <summary>
        /// 总重量
        /// </summary>
        public decimal? TotalWeight
        {

            get
            {
                return _totalWeight;
            }
            set
            {
                _totalWeight = value;
                RaisePropertyChanged("TotalWeight");
            }
        }

        public decimal? BaseFee
        {
            get
            {
                return _baseFee;
            }
            set
            {
                _baseFee = value;
                RaisePropertyChanged("BaseFee");
            }
        }

        public decimal? OldBaseFee
        {
            get
            {
                return _oldBaseFee;
            }
            set
            {
                _oldBaseFee = value;
                RaisePropertyChanged("OldBaseFee");
            }
        }

        public decimal? FuelFee
        {
            get
            {
                return _fuelFee;
            }
            set
            {
                _fuelFee = value;
                RaisePropertyChanged("FuelFee   ");
            }
        }

        public decimal? OldFuelFee
        {
            get
            {
                return _oldFuelFee;
            }
            set
            {
                _oldFuelFee = value;
                RaisePropertyChanged("OldFuelFee");
            }
        }

        public decimal? CustomsFee
        {
            get
            {
                return _customsFee;
            }
            set
            {
                _customsFee = value;
                RaisePropertyChanged("CustomsFee");
            }
        }

        public decimal? OldCustomsFee
        {
            get
            {
                return _oldCustomsFee;
            }
            set
            {
                _oldCustomsFee = value;
                RaisePropertyChanged("OldCustomsFee");
            }
        }

        public decimal? PickFee
        {
            get
            {
                return _pickFee;
            }
            set
            {
                _pickFee = value;
                RaisePropertyChanged("PickFee");
            }
        }

        public decimal? OldPickFee
        {
            get
            {
                return _oldPickFeee;
            }
            set
            {
                _oldPickFeee = value;
                RaisePropertyChanged("OldPickFee");
            }
        }

        public decimal? ShipFee
        {
            get
            {
                return _shipFee;
            }
            set
            {
                _shipFee = value;
                RaisePropertyChanged("ShipFee");
            }
        }

        public decimal? OldShipFee
        {
            get
            {
                return _oldShipFee;
            }
            set
            {
                _oldShipFee = value;
                RaisePropertyChanged("OldShipFee");
            }
        }

        public decimal? TariffFee
        {
            get
            {
                return _tariffFee;
            }
            set
            {
                _tariffFee = value;
                RaisePropertyChanged("TariffFee");
            }
        }

        public decimal? OldTariffFee
        {
            get
            {
                return _oldTariffFee;
            }
            set
            {
                _oldTariffFee = value;
                RaisePropertyChanged("OldTariffFee");
            }
        }

        public decimal? NonStandardFee
        {
            get
            {
                return _nonStandardFee;
            }
            set
            {
                _nonStandardFee = value;
                RaisePropertyChanged("NonStandardFee");
            }
        }

        public decimal? OldNonStandardFee
        {
            get
            {
                return _oldNonStandardFee;
            }
            set
            {
                _oldNonStandardFee = value;
                RaisePropertyChanged("OldNonStandardFee");
            }
        }

        public decimal? PackFee
        {
            get
            {
                return _packFee;
            }
            set
            {
                _packFee = value;
                RaisePropertyChanged("PackFee");
            }
        }

        public decimal? OldPackFee
        {
            get
            {
                return _oldPackFee;
            }
            set
            {
                _oldPackFee = value;
                RaisePropertyChanged("OldPackFee");
            }
        }

        public decimal? CheckFee
        {
            get
            {
                return _checkFee;
            }
            set
            {
                _checkFee = value;
                RaisePropertyChanged("CheckFee");
            }
        }

        public decimal? OldCheckFee
        {
            get
            {
                return _oldCheckFee;
            }
            set
            {
                _oldCheckFee = value;
                RaisePropertyChanged("OldCheckFee");
            }
        }

        public decimal? RemoteFee
        {
            get
            {
                return _remoteFee;
            }
            set
            {
                _remoteFee = value;
                RaisePropertyChanged("RemoteFee");
            }
        }

        public decimal? OldRemoteFee
        {
            get
            {
                return _oldRemoteFee;
            }
            set
            {
                _oldRemoteFee = value;
                RaisePropertyChanged("OldRemoteFee");
            }
        }

        public decimal? OtherFee
        {
            get
            {
                return _otherFee;
            }
            set
            {
                _otherFee = value;
                RaisePropertyChanged("OtherFee");
            }
        }

        public decimal? OldOtherFee
        {
            get
            {
                return _oldOtherFee;
            }
            set
            {
                _oldOtherFee = value;
                RaisePropertyChanged("OldOtherFee");
            }
        }

        public decimal? InsuranceFee
        {
            get
            {
                return _insuranceFee;
            }
            set
            {
                _insuranceFee = value;
                RaisePropertyChanged("InsuranceFee");
            }
        }

        public decimal? OldInsuranceFee
        {
            get
            {
                return _oldInsuranceFee;
            }
            set
            {
                _oldInsuranceFee = value;
                RaisePropertyChanged("OldInsuranceFee");
            }
        }

        public decimal? Discount
        {
            get
            {
                return _discount;
            }
            set
            {
                _discount = value;
                RaisePropertyChanged("Discount");
            }
        }

        public decimal? OldDiscount
        {
            get
            {
                return _oldDiscount;
            }
            set
            {
                _oldDiscount = value;
                RaisePropertyChanged("OldDiscount");
            }
        }

        public decimal? TotalFee
        {
            get
            {
                return _totalFee;
            }
            set
            {
                _totalFee = value;
                RaisePropertyChanged("TotalFee");
            }
        }

        public decimal? OldTotalFee
        {
            get
            {
                return _oldTotalFee;
            }
            set
            {
                _oldTotalFee = value;
                RaisePropertyChanged("OldTotalFee");
            }
        }
        #endregion


        #region Constructorss

        /// <summary>
        /// Sets up empty tables with their columns, the destination lists, the commands and the
        /// scale callback. No pre-order is loaded until a scan.
        /// </summary>
        public OrderInputViewModel()
        {
            _visibility = "Collapsed";

            _des = "";

            _isDropDownOpen = false;

            counter = 0;

            // The volumetric values start at 0 here. Query resets them to 6000 and 1, and
            // ClearData sets them to null, so their value depends on which path ran last.
            _volumetricMethod = 0;
            _volumetricRatio = 0;
            _volumetricType = 0;
            _dataPiece = new DataTable();
            _IsSelectAll = false;
            _data = new Dictionary<string, object>();
            _logger = LogManager.GetCurrentClassLogger();
            SaveDes = new DynamicDataProvider().Destination;

            DesList = new DynamicDataProvider().Destination;

            DataTable = new DataTable();
            // The condition 1!=1 matches no row. The query therefore returns only the column
            // layout of t_order_pre_cargo, which gives the cargo grid its columns before any scan.
            var initSql = $@"
                                                  select t.id,
                                                         t.order_pre_id,
                                                         t.name,
                                                         t.alias,
                                                         t.sku,
                                                         t.hs_code,
                                                         t.declare_value,
                                                         t.weight,
                                                         t.quantity,
                                                         t.unit,
                                                         t.attribute,
                                                         t.url,
                                                         t.memo
                                                    from t_order_pre_cargo t
                                                   where 1!=1
                                                ";

            // ScanWaybillNumber passes the same helper argument when it reloads the cargo, so the
            // empty table and the loaded one get the same column handling.
            DataTable = DataRequest.Query(initSql, DataColumnUtils.IsSelectedDefaultFalse);
            DataPiece = new DataTable();
            // DataTable column lookup ignores case when there is no exact match, so AddPiece can
            // write r["Num"] and r["Weighing"] into the NUM and WEIGHING columns declared here.
            DataPiece.Columns.Add("NUM", typeof(int));
            DataPiece.Columns.Add("WEIGHING", typeof(decimal));
            DataPiece.Columns.Add("LENGTH", typeof(decimal));
            DataPiece.Columns.Add("WIDTH", typeof(decimal));
            DataPiece.Columns.Add("HEIGHT", typeof(decimal));
            DataPiece.Columns.Add("WEIGHT", typeof(decimal));
            DataPiece.Columns.Add("IsSelected", typeof(bool));

            // History of saved orders. Rows are added only by Confirm, after the server accepts an
            // order with code 1 or 100.
            DataSuccess = new DataTable();
            DataSuccess.Columns.Add("OPERATINGTIME", typeof(DateTime));
            DataSuccess.Columns.Add("CLIENTID", typeof(int));
            DataSuccess.Columns.Add("ORDERID", typeof(int));
            DataSuccess.Columns.Add("CLIENTNAME", typeof(string));
            DataSuccess.Columns.Add("WAYBILLNUMBER", typeof(string));
            DataSuccess.Columns.Add("TRANSFERNUMBER", typeof(string));
            DataSuccess.Columns.Add("EXPRESSMODE", typeof(string));
            DataSuccess.Columns.Add("SERVICETYPE", typeof(string));
            DataSuccess.Columns.Add("WEIGHT", typeof(decimal));
            DataSuccess.Columns.Add("DES", typeof(string));
            DataSuccess.Columns.Add("IsSelected", typeof(bool));

            #region Generate Command
            DeleteCommand = new DelegateCommand(Delete);

            // Refresh, Query and Scan all run Query, so each one re-checks the number in the box
            // against the one already loaded.
            RefreshCommand = new DelegateCommand(Query);

            QueryCommand = new DelegateCommand(Query);

            ConfirmCommand = new DelegateCommand(Confirm);

            ScanCommand = new DelegateCommand(Query);

            AddPieceCommand = new DelegateCommand(AddPiece);

            DeletePieceCommand = new DelegateCommand(DeletePiece);

            ClearCommand = new DelegateCommand(ClearData);

            EmptyCommand = new DelegateCommand(Empty);

            SettingCommand = new DelegateCommand(Setting);

            WeightInputCommand = new DelegateCommand(WeightInput);

            PrintCommand = new DelegateCommand(Print);

            AddLineCommand = new DelegateCommand(AddLine);

            DeleteLineCommand = new DelegateCommand(DeleteLine);

            SelectDesCommand = new DelegateCommand(SelectDes);

            ClientCommand = new DelegateCommand(Client);

            ClearClientNameCommand = new DelegateCommand(ClearClientName);

            ExportCommand = new DelegateCommand(Export);

            DetailCommand = new DelegateCommand(Detail);
            #endregion
            #region Generate Event
            // This is an assignment, not +=, so this view model replaces whatever receiver the
            // helper held before. Scale messages reach the most recently constructed instance.
            SizeCountingHelper.DataReceived = ReceiveData;

            #endregion
        }


        #endregion
        #region Command method
        /// <summary>
        /// Opens the order editor for the selected saved order, passing its order id, waybill
        /// number and client id. Nothing is refreshed afterwards, whatever the dialog returns.
        /// </summary>
        public void Detail()
        {

            string num = null;
            if (Row != null)
            {
                // These columns exist on DataSuccess rows, so Row must be a row of the saved-order
                // grid for this lookup.
                num = Converter.Convert<string>(Row["WAYBILLNUMBER"]);
                var Id = Converter.Convert<int?>(Row["ORDERID"]);
                int? ClientId = Converter.Convert<int?>(Row["CLIENTID"]);


                OrderEditingWindow view = new OrderEditingWindow();
                (view.DataContext as OrderEditingViewModel).Id = Id;
                (view.DataContext as OrderEditingViewModel).Num = num;
                (view.DataContext as OrderEditingViewModel).ClientId = ClientId;
                if (view.ShowDialog() == true)
                {

                }
            }
            else
            {
                MessageBox.Show(Utils.Language.Get("Lang.PleaseCheckTheSata"));
            }

        }

        /// <summary>
        /// Appends a blank cargo row, then swaps in a copy of the table made from its default view.
        /// The new table instance makes the DataTable setter raise a change, so the grid rebinds.
        /// </summary>
        public void AddLine()
        {
            DataRow row = DataTable.NewRow();
            DataTable.Rows.Add(row);

            // ToTable copies the rows in the view's current sort and filter order. Any sort on the
            // old view is baked into the new table's row order.
            DataTable = DataTable.DefaultView.ToTable();
        }

        public void DeleteLine()
        {
            // Nothing is removed when no grid row is focused, even if rows are ticked.
            if (Row == null)
            {
                return;
            }
            // Rows are gathered first and removed afterwards, because removing from Rows while
            // enumerating it makes the enumerator throw.
            List<DataRow> toDelete = new List<DataRow>();

            foreach (DataRow i in DataTable.Rows)
            {
                if (i["IsSelected"].Equals("True"))
                {
                    toDelete.Add(i);
                }
            }

            foreach (DataRow dr in toDelete)
            {
                DataTable.Rows.Remove(dr);
            }

        }

        /// <summary>
        /// Filters the destination drop-down by the text in Des. Characters outside the ideograph
        /// range filter by destination code; ideographs filter by name.
        /// </summary>
        private void SelectDes()
        {
            try
            {
                if (string.IsNullOrEmpty(Des))
                {
                    DesList = SaveDes;
                    return;
                }

                // Each pass of the loop overwrites DesList, so the last character decides the
                // filter. Example: "ab" ends on 'b' and keeps codes containing "AB"; "a北" ends on
                // an ideograph and keeps names containing "a北".
                char[] chars = Des.ToCharArray();

                for (int i = 0; i < chars.Length; i++)
                {
                    // U+4E00 to U+9FBB is treated as the CJK ideograph range. Code matching
                    // upper-cases and trims the whole text and skips entries without a code; name
                    // matching uses the text as typed and is case-sensitive.
                    if (chars[i] < 0x4E00 || chars[i] > 0x9FBB)
                    {
                        DesList = SaveDes.Where(p => !string.IsNullOrEmpty(p.Code) && p.Code.Contains(Des.ToUpper().Trim())).ToList();
                    }
                    else
                    {
                        DesList = SaveDes.Where(p => p.Name.Contains(Des)).ToList();
                    }

                    // The drop-down is opened on every pass, so it is left open after the loop
                    // whenever Des had at least one character.
                    IsDropDownOpen = (true);
                }
            }
            catch (Exception ext)
            {
                MessageBox.Show(ext.Message);
            }
        }

        /// <summary>
        /// Shows the client picker. Only an OK result copies the chosen id and name; a cancel keeps
        /// the current client.
        /// </summary>
        public void Client()
        {

            ClientSelectWindow view = new ClientSelectWindow();

            if (view.ShowDialog() == true)
            {
                ClientId = view.ClientId;
                ClientName = view.ClientName;
                return;
            }
        }

        /// <summary>
        /// Resets the name to "" and the id to null together. ClearData does the same as part of
        /// clearing a whole order.
        /// </summary>
        public void ClearClientName()
        {
            ClientName = "";
            ClientId = null;
        }

        /// <summary>
        /// Writes the saved-order history to an Excel file. Each column pairs a localized header
        /// with a DataSuccess column name, in the order they are added here.
        /// </summary>
        public void Export()
        {
            List<ExcelGridTextColumn> list = new List<ExcelGridTextColumn>();

            list.Add(new ExcelGridTextColumn(Utils.Language.Get("Lang.ActualWeight"), "OPERATINGTIME"));
            list.Add(new ExcelGridTextColumn(Utils.Language.Get("Lang.Client"), "CLIENTNAME"));
            list.Add(new ExcelGridTextColumn(Utils.Language.Get("Lang.WaybillNumber"), "WAYBILLNUMBER"));
            list.Add(new ExcelGridTextColumn(Utils.Language.Get("Lang.TransportNumber"), "TRANSFERNUMBER"));
            list.Add(new ExcelGridTextColumn(Utils.Language.Get("Lang.ExpressModel"), "EXPRESSMODE"));
            list.Add(new ExcelGridTextColumn(Utils.Language.Get("Lang.ServiceType"), "SERVICETYPE"));
            list.Add(new ExcelGridTextColumn(Utils.Language.Get("Lang.PriceWeight"), "WEIGHT"));
            list.Add(new ExcelGridTextColumn(Utils.Language.Get("Lang.Des"), "DES"));

            // The file name starts with the currently loaded waybill number. After ClearData that
            // number is empty, so the name then begins with the underscore.
            var fileName = this.SaveWaybillNumber + "_" + Utils.Language.Get("Lang.MoreThanOneTicket");

            ExportUtils.ToExcel(DataSuccess, list, fileName);
        }

        /// <summary>
        /// Builds an order from the scanned pre-order, the edited fields, the cargo grid and the
        /// weighed pieces. It posts the order to /order/add and acts on the result code the server
        /// returns.
        /// </summary>
        public void Confirm()
        {
            try
            {
                // Data is null after ClearData and filled by a scan, so this check stops a confirm
                // before any waybill has been loaded.
                if (Data == null || Data.Count == 0)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Tips.DataRequired"));
                    return;
                }

                var param = new OrderAddParam();


                param.clientId = Converter.Convert<int?>(ClientId);

                param.expressModelCode = Converter.Convert<string>(ExpressModeCode);

                param.cargoType = Converter.Convert<int?>(CargoType);

                // The scale total from SavePiece travels as scaleWeight, separate from the charged
                // weight held in TotalWeight.
                param.scaleWeight = Converter.Convert<decimal?>(TotalWeghing);

                param.weight = Converter.Convert<decimal?>(TotalWeight);

                param.length = Converter.Convert<decimal?>(TotalLength);

                param.width = Converter.Convert<decimal?>(TotalWidth);

                param.height = Converter.Convert<decimal?>(TotalHeight);

                // The screen shows the ratio as a percentage, so it is divided back by 100 here
                // and rounded to two places. Example: a stored ratio of 0.85 is shown as 85 after
                // a scan and sent as 0.85. After a scan the ratio is never null, and after
                // ClearData the Data check above has already returned.
                param.volumetricWeightRatio = Math.Round(VolumetricRatio.Value / 100, 2);

                param.volumetricWeightType = Converter.Convert<int?>(Volumetric);

                param.volumetricWeightMode = Converter.Convert<int?>(VolumetricMethod);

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

                param.discount = Converter.Convert<decimal?>(Discount);

                param.des = Converter.Convert<string>(Des);

                // Address fields come from Data, the pre-order loaded by the scan. Each key read
                // here is a column of the scan query; a key missing from the dictionary makes the
                // indexer throw KeyNotFoundException, which the catch reports.
                param.receiverName = Converter.Convert<string>(Data["RECEIVER_NAME"]);

                param.receiverUnit = Converter.Convert<string>(Data["RECEIVER_UNIT"]);

                // Only a null receiver address stops the save. Values already copied into param
                // are simply dropped on return.
                if (Data["RECEIVER_ADDR"] == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.Alert.Required", "收件人地址"));
                    return;
                }

                param.receiverAddr = Converter.Convert<string>(Data["RECEIVER_ADDR"]);

                param.receiverCity = Converter.Convert<string>(Data["RECEIVER_CITY"]);

                param.receiverPostcode = Converter.Convert<string>(Data["RECEIVER_POSTCODE"]);

                param.receiverProvince = Converter.Convert<string>(Data["RECEIVER_PROVINCE"]);

                param.receiverCountry = Converter.Convert<string>(Data["RECEIVER_COUNTRY"]);

                param.receiverPhone = Converter.Convert<string>(Data["RECEIVER_PHONE"]);

                param.receiverSms = Converter.Convert<string>(Data["RECEIVER_SMS"]);

                param.receiverEmail = Converter.Convert<string>(Data["RECEIVER_EMAIL"]);

                param.receiverIdNumber = Converter.Convert<string>(Data["RECEIVER_ID_NUMBER"]);

                param.receiverTaxNumber = Converter.Convert<string>(Data["RECEIVER_TAX_NUMBER"]);

                param.senderName = Converter.Convert<string>(Data["SENDER_NAME"]);

                param.senderUnit = Converter.Convert<string>(Data["SENDER_UNIT"]);

                param.senderAddr = Converter.Convert<string>(Data["SENDER_ADDR"]);

                param.senderCity = Converter.Convert<string>(Data["SENDER_CITY"]);

                param.senderPostcode = Converter.Convert<string>(Data["SENDER_POSTCODE"]);

                param.senderProvince = Converter.Convert<string>(Data["SENDER_PROVINCE"]);

                param.senderCountry = Converter.Convert<string>(Data["SENDER_COUNTRY"]);

                param.senderPhone = Converter.Convert<string>(Data["SENDER_PHONE"]);

                param.senderSms = Converter.Convert<string>(Data["SENDER_SMS"]);

                param.senderEmail = Converter.Convert<string>(Data["SENDER_EMAIL"]);

                // The waybill comes from SaveWaybillNumber, the trimmed number stored at the end
                // of a successful scan, rather than from the text box, which may have been edited
                // since.
                param.waybillNum = this.SaveWaybillNumber;

                param.referNum = Converter.Convert<string>(Data["REFER_NUM"]);

                param.transferNum = Converter.Convert<string>(Data["TRANSFER_NUM"]);

                param.customsNum = Converter.Convert<string>(Data["CUSTOMS_NUM"]);

                param.pieces = Converter.Convert<int?>(Data["PIECES"]);

                // A pre-order without a source gets a fixed default source name.
                if (Data["SOURCE"] == null)
                {
                    param.source = "SOLNEVOApp";
                }
                else
                {
                    param.source = Data["SOURCE"].ToString();
                }

                param.memo = Converter.Convert<string>(Data["MEMO"]);

                param.trackingNetwork = Converter.Convert<string>(Data["TRACKING_NETWORK"]);

                param.serviceTypeId = Converter.Convert<int?>(Data["SERVICE_TYPE_ID"]);

                param.operMemo = Converter.Convert<string>(OperateMemo);

                param.cargoList = new List<Cargo>();

                param.orderPiecesList = new List<OrderPieces>();

                // Cargo text columns use ToString, so a DBNull cell becomes an empty string.
                // Numeric columns go through Converter.
                foreach (DataRow row in DataTable.Rows)
                {
                    var cargo = new Cargo();

                    cargo.name = (row["NAME"]).ToString();

                    cargo.alias = (row["ALIAS"]).ToString();

                    cargo.sku = (row["SKU"]).ToString();

                    cargo.hsCode = (row["HS_CODE"]).ToString();

                    cargo.weight = Converter.Convert<decimal?>(row["WEIGHT"]);

                    cargo.declareValue = Converter.Convert<decimal?>(row["DECLARE_VALUE"]);

                    cargo.quantity = Converter.Convert<int?>(row["QUANTITY"]);

                    cargo.unit = (row["UNIT"]).ToString();

                    cargo.url = (row["URL"]).ToString();

                    cargo.attribute = (row["ATTRIBUTE"]).ToString();

                    cargo.memo = (row["MEMO"]).ToString();

                    param.cargoList.Add(cargo);
                }

                // The piece check runs after the cargo list is built. An order with no weighed
                // piece is rejected here with the scan-weight prompt.
                if (DataPiece.Rows.Count == 0)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ScanWeight"));
                    return;
                }
                foreach (DataRow row in DataPiece.Rows)
                {
                    var pieces = new OrderPieces();

                    pieces.length = Converter.Convert<decimal?>(row["LENGTH"]);

                    pieces.width = Converter.Convert<decimal?>(row["WIDTH"]);

                    pieces.height = Converter.Convert<decimal?>(row["HEIGHT"]);

                    pieces.scaleWeight = Converter.Convert<decimal?>(row["WEIGHING"]);

                    pieces.weight = Converter.Convert<decimal?>(row["WEIGHT"]);

                    param.orderPiecesList.Add(pieces);
                }

                // The declared piece count and the number of weighed pieces may differ, and the
                // user can cancel or go on. Example: PIECES 3 with two weighed rows asks first,
                // while three rows save without a question.
                if (param.pieces != DataPiece.Rows.Count)
                {
                    MessageBoxResult result1 = MessageBox.Show(Utils.Language.Get("Lang.Alert.Inconsistent", "Lang.ScanPieces"), Utils.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result1 == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }
                // Json.NET serializes the whole param object, null members included, as the
                // request body.
                string p = JsonConvert.SerializeObject(param);

                var result = DataRequest.Post<ReturnData>("/order/add", p);

                // A null result ends the method without a message.
                if (result == null)
                {
                    return;
                }

                // Status reports how the call went, and result.Data.Code then says what the server
                // did with the order. The code checks below run one after another against the same
                // code.
                if (result.Status == "success")
                {

                    // Code 1: the order is saved, but the size warning is placed in Message and
                    // shown. The new order is then looked up and added to the history in the same
                    // way as for code 100.
                    if (Converter.Convert<int>(result.Data.Code) == 1)
                    {
                        Message = Utils.Speech.Setting.CheckIn.SizeRequiredWarn;
                        MessageBox.Show(Utils.Speech.Setting.CheckIn.SizeRequiredWarn);


                        Dictionary<string, object> list = new Dictionary<string, object>();
                        // Data.Value carries the new order's id. This query joins that order with
                        // the client, express model and service type names for the history row.
                        string sql = string.Format(@"
                                                        select o.create_date,
                                                               o.id order_id,
                                                               c.id client_id,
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
                                                            where o.id={0}", Convert.ToInt32(Converter.Convert<int>(result.Data.Value)));

                        list = DataRequest.QueryDictionary(sql, null);


                        // The new row fills every DataSuccess column. IsSelected starts false, so
                        // the row is not ticked when it appears.
                        DataRow row = DataSuccess.NewRow();
                        row["OPERATINGTIME"] = Converter.Convert<DateTime?>(list["CREATE_DATE"]);
                        row["CLIENTID"] = Converter.Convert<int?>(list["CLIENT_ID"]);
                        row["ORDERID"] = Converter.Convert<int>(list["ORDER_ID"]);
                        row["CLIENTNAME"] = Converter.Convert<string>(list["NAME"]); ;
                        row["WAYBILLNUMBER"] = Converter.Convert<string>(list["WAYBILL_NUM"]);
                        row["TRANSFERNUMBER"] = Converter.Convert<string>(list["TRANSFER_NUM"]);
                        row["EXPRESSMODE"] = Converter.Convert<string>(list["EXPRESSNAME"]);
                        row["SERVICETYPE"] = Converter.Convert<string>(list["SERVICCETYPENAME"]);
                        row["WEIGHT"] = Converter.Convert<string>(list["WEIGHT"]);
                        row["DES"] = Converter.Convert<string>(list["DES"]);
                        row["IsSelected"] = false;

                        DataSuccess.Rows.Add(row);

                        // Row is cleared before printing so that Print takes the number from
                        // WaybillNumber. That box still holds the saved order's number, because
                        // ClearData runs only afterwards.
                        if (SettingValue.IsAutoPrint)
                        {
                            Row = null;
                            Print();
                        }

                        // Clearing readies the screen for the next scan and sets Data to null. A
                        // repeated Confirm is refused until a new number is scanned.
                        ClearData();
                    }

                    // Code 100 follows the same steps as code 1, without the size warning, and
                    // ends with a success message.
                    if (Converter.Convert<int?>(result.Data.Code) == 100)
                    {
                        Dictionary<string, object> list = new Dictionary<string, object>();
                        string sql = string.Format(@"
                                                        select o.create_date,
                                                               o.id order_id,
                                                               c.id client_id,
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
                                                            where o.id={0}", Convert.ToInt32(Converter.Convert<int>(result.Data.Value)));

                        list = DataRequest.QueryDictionary(sql, null);


                        DataRow row = DataSuccess.NewRow();
                        row["OPERATINGTIME"] = Converter.Convert<DateTime?>(list["CREATE_DATE"]);
                        row["CLIENTID"] = Converter.Convert<int?>(list["CLIENT_ID"]);
                        row["ORDERID"] = Converter.Convert<int>(list["ORDER_ID"]);
                        row["CLIENTNAME"] = Converter.Convert<string>(list["NAME"]); ;
                        row["WAYBILLNUMBER"] = Converter.Convert<string>(list["WAYBILL_NUM"]);
                        row["TRANSFERNUMBER"] = Converter.Convert<string>(list["TRANSFER_NUM"]);
                        row["EXPRESSMODE"] = Converter.Convert<string>(list["EXPRESSNAME"]);
                        row["SERVICETYPE"] = Converter.Convert<string>(list["SERVICCETYPENAME"]);
                        row["WEIGHT"] = Converter.Convert<string>(list["WEIGHT"]);
                        row["DES"] = Converter.Convert<string>(list["DES"]);
                        row["IsSelected"] = false;

                        DataSuccess.Rows.Add(row);

                        if (SettingValue.IsAutoPrint)
                        {
                            Row = null;
                            Print();
                        }
                        ClearData();
                        MessageBox.Show(Utils.Language.Get("Lang.DoSuccess"));

                    }

                    // Codes -1, 2 and 3 neither add a history row nor clear the screen. Only
                    // Message and a message box report the reason, and the entered data stays so
                    // it can be corrected and confirmed again.
                    if (Converter.Convert<int?>(result.Data.Code) == -1)
                    {
                        Message = Utils.Speech.Setting.CheckIn.SizeRequired;
                        MessageBox.Show(Utils.Speech.Setting.CheckIn.SizeRequired);

                    }
                    if (Converter.Convert<int?>(result.Data.Code) == 2)
                    {
                        Message = Utils.Speech.Setting.CheckIn.PassRequired;
                        MessageBox.Show(Utils.Speech.Setting.CheckIn.PassRequired);

                    }

                    if (Converter.Convert<int?>(result.Data.Code) == 3)
                    {
                        Message = Utils.Language.Get("Lang.Speech.CheckIn.AbnormalCost");
                        MessageBox.Show(Message);
                    }

                }
                else
                {
                    // A non-success status shows the failure text followed by the server's
                    // message.
                    MessageBox.Show(Utils.Language.Get("Lang.SaveFailed") + result.Message);
                }
            }
            catch (Exception ext)
            {
                // Any exception in the steps above is announced by speech and shown in a message
                // box.
                Utils.Speech.SpeakAsync(Utils.Speech.Setting.Exception);
                MessageBox.Show(ext.Message);
            }
        }

        /// <summary>
        /// 检验数据
        /// </summary>
        public string VerifyTheData(string WaybillNum)
        {
            // Returns an empty string when the waybill has no order yet. Otherwise it returns a
            // text naming the waybill and its creation time, formatted as yyyy-MM-dd HH:mm.
            string Reuslt = "";
            Dictionary<string, object> list = new Dictionary<string, object>();

            // Single quotes are doubled so the number stays inside the SQL string literal. A null
            // number is searched as an empty string.
            string sql = string.Format(@"select t.waybill_num,t.create_date from t_order t where t.waybill_num='{0}'", (WaybillNum ?? "").Replace("'", "''"));

            list = DataRequest.QueryDictionary(sql, null);

            // A missing row yields no dictionary, which is taken to mean not yet ordered.
            if (list != null && list["WAYBILL_NUM"] != null)
            {
                Reuslt = WaybillNum + Utils.Language.Get("Lang.Ordered") + " " + Utils.Language.Get("Lang.OperationTime") + ":" + Converter.Convert<DateTime>(list["CREATE_DATE"]).ToString("yyyy-MM-dd HH:mm");
            }

            return Reuslt;

        }

        /// <summary>
        /// Entry point for scan, query and refresh. An empty box only speaks a prompt. With nothing
        /// loaded, it scans at once; with a different number loaded, it asks before replacing the
        /// current order.
        /// </summary>
        public void Query()
        {
            // These are the values the volumetric fields are reset to when a new order replaces
            // the loaded one.
            int six = 6000;
            int one = 1;
            try
            {

                if (string.IsNullOrEmpty(WaybillNumber))
                {
                    WaybillNumber = "";
                    Utils.Speech.SpeakAsync(Utils.Language.Get("Lang.ScanWaybillNumber"));
                    return;
                }

                // After this first scan, SaveWaybillNumber equals the trimmed box text, so the
                // comparison below finds no difference and asks nothing. If the scan found an
                // existing order, ClearData emptied both, and they are equal again.
                if (string.IsNullOrEmpty(SaveWaybillNumber))
                {
                    ScanWaybillNumber();
                }

                // Example: with "A1" loaded and "B2" scanned, the user is asked. OK clears the
                // grids and totals and loads B2; Cancel keeps A1 on screen with B2 still in the
                // box.
                if (SaveWaybillNumber != WaybillNumber.Trim())
                {
                    MessageBoxResult result = MessageBox.Show(Utils.Language.Get("Lang.ScanNewOrder"), Utils.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // Only the grids, the piece inputs and the totals are reset here. The
                        // client, the destination and the other loaded fields are overwritten by
                        // the scan that follows.
                        DataTable.Clear();
                        DataPiece.Clear();
                        PieceNum = 0;
                        Weighing = 0;
                        ScaleWeightText = "";
                        Length = 0;
                        Width = 0;
                        Height = 0;
                        VolumetricMethod = six;
                        VolumetricRatio = one;
                        VolumetricType = null;
                        TotalVolumetricWeight = 0;
                        TotalWeghing = 0;
                        TotalWeight = 0;
                        TotalVolume = 0;
                        ScanWaybillNumber();
                    }
                    else
                    {

                    }
                }


            }
            catch (Exception ext)
            {
                MessageBox.Show("查询失败\r\n" + ext.Message);
            }
        }

        /// <summary>
        /// 扫描请求方法提取
        /// </summary>
        public void ScanWaybillNumber()
        {
            // Loads a pending pre-order for WaybillNumber. It rejects a number that already has an
            // order, reads the pre-order with its express model and price values into Data and the
            // bound properties, announces chosen fields by speech and loads the cargo lines.
            try
            {

                // ReturnNo may map the scanned text to another number. An empty result keeps the
                // text as scanned.
                string revertedNo = WaybillNumberRule.ReturnNo(WaybillNumber);

                if (!string.IsNullOrEmpty(revertedNo))
                {
                    WaybillNumber = revertedNo;
                }


                #region  检验最新数据
                // An existing order stops the scan: its message is shown and spoken and the screen
                // is cleared, so the number is not loaded again.
                string realResult = VerifyTheData(WaybillNumber.Trim());
                if (realResult != "")
                {
                    MessageBox.Show(realResult);
                    Utils.Speech.SpeakAsync(Utils.Speech.Setting.CheckIn.OrderProcessed);
                    ClearData();
                    return;
                }
                #endregion
                string sqlwhere = "";

                // Quotes are doubled for the SQL literal. The condition is appended after status =
                // 1, so only pre-orders with that status are found.
                sqlwhere += string.Format("and o.waybill_num='{0}'", WaybillNumber.Trim().Replace("'", "''"));


                string sql = string.Format(@"
                                            select o.id,
                                                   o.transfer_num,
                                                   o.express_model_code,
                                                   o.service_type_id,
                                                   t.name                 service_type_name,
                                                   c.id                   client_id,
                                                   c.name                 cliend_name,
                                                   o.des,
                                                   o.pieces,
                                                   o.cargo_type,
                                                   o.weight,
                                                   o.length,
                                                   o.width,
                                                   o.height,
                                                   o.volume,
                                                   o.refer_num,
                                                   o.customs_num,
                                                   o.source,
                                                   o.receiver_name,
                                                   o.receiver_addr,
                                                   o.receiver_city,
                                                   o.receiver_postcode,
                                                   o.receiver_province,
                                                   o.receiver_country,
                                                   o.receiver_phone,
                                                   o.receiver_sms,
                                                   o.receiver_email,
                                                   o.receiver_id_number,
                                                   o.receiver_tax_number,
                                                   o.receiver_unit,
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
                                                   o.sender_id_number,
                                                   o.insurance_fee,
                                                   o.memo,
                                                   o.tracking_network,
                                                   e.name                 express_name,
                                                   e.volumetric_method,
                                                   e.volumetric_ratio,
                                                   e.volumetric_type,
                                                   e.volumetric_validated,
                                                   e.validated,
                                                   e.customs_fee,
                                                   e.fuel_fee,
                                                   e.pick_fee,
                                                   e.ship_fee,
                                                   e.pack_fee,
                                                   e.check_fee,
                                                   e.remote_fee,
                                                   e.other_fee,
                                                   e.discount
                                              from t_order_pre o
                                              left join t_client c
                                                on o.client_id = c.id
                                              left join t_service_type t
                                                on o.service_type_id = t.id
                                              left join (select m.code,
                                                                m.name,
                                                                m.volumetric_method,
                                                                m.volumetric_ratio,
                                                                m.volumetric_type,
                                                                m.volumetric_validated,
                                                                m.validated,
                                                                p.customs_fee,
                                                                p.fuel_fee,
                                                                p.pick_fee,
                                                                p.ship_fee,
                                                                p.pack_fee,
                                                                p.check_fee,
                                                                p.remote_fee,
                                                                p.other_fee,
                                                                p.discount
                                                           from t_express_model m
                                                           left join t_price p
                                                             on m.price_list_id = p.id) e
                                                on e.code = o.express_model_code
                                             where o.status = 1
                                             {0}", sqlwhere);

                // If the query gives back no dictionary, the next line throws and the catch shows
                // the query failure. When it does return one, each key read below is a column of
                // the select above.
                Data = DataRequest.QueryDictionary(sql, null);
                Id = Converter.Convert<int?>(Data["ID"]);
                // A missing id leaves Id null and shows the Visi element. Id also feeds the cargo
                // query below.
                if (Id != null)
                {
                    Visi = "Collapsed";
                }
                else
                {
                    Visi = "Visible";
                }
                VolumetricValidated = Converter.Convert<int?>(Data["VOLUMETRIC_RATIO"]);
                Volumetric = Converter.Convert<int?>(Data["VOLUMETRIC_TYPE"]);
                CargoType = Converter.Convert<int?>(Data["CARGO_TYPE"]);
                Des = Converter.Convert<string>(Data["DES"]);
                ClientName = Converter.Convert<string>(Data["CLIEND_NAME"]);
                ClientId = Converter.Convert<int?>(Data["CLIENT_ID"]);
                InsuranceFee = Converter.Convert<decimal?>(Data["INSURANCE_FEE"]);
                // A null discount becomes 0, and the value is rounded to three decimals. Example:
                // 0.12345 becomes 0.123.
                var discount = Data["DISCOUNT"] != null ? Converter.Convert<decimal?>(Data["DISCOUNT"]) : 0;
                Discount = Math.Round(Converter.Convert<decimal>(discount), 3);
                ExpressModeCode = Converter.Convert<string>(Data["EXPRESS_MODEL_CODE"]);
                VolumetricMethod = Converter.Convert<decimal?>(Data["VOLUMETRIC_METHOD"]);
                ExpressName = Converter.Convert<string>(Data["EXPRESS_NAME"]);
                ServiceTypeName = Converter.Convert<string>(Data["SERVICE_TYPE_NAME"]);

                // Each field is spoken only when its setting is on and its text is not empty. The
                // three announcements are requested in this order: express model, service type,
                // destination.
                if (SettingValue.IsReadExpressModel)
                {
                    if (!string.IsNullOrEmpty(ExpressName))
                    {
                        Utils.Speech.SpeakAsync(ExpressName);
                    }
                }

                if (SettingValue.IsReadServiceType)
                {
                    if (!string.IsNullOrEmpty(ServiceTypeName))
                    {
                        Utils.Speech.SpeakAsync(ServiceTypeName);
                    }
                }



                if (SettingValue.IsReadDes)
                {
                    if (!string.IsNullOrEmpty(Des))
                    {
                        Utils.Speech.SpeakAsync(Des);
                    }
                }



                // This replaces the assignment made a few lines above, so a null method becomes 0
                // instead of null.
                if (Converter.Convert<decimal?>(Data["VOLUMETRIC_METHOD"]) == null)
                {
                    VolumetricMethod = 0;
                }
                else
                {
                    VolumetricMethod = Converter.Convert<decimal?>(Data["VOLUMETRIC_METHOD"]);
                }
                if (Converter.Convert<decimal?>(Data["VOLUMETRIC_RATIO"]) == null)
                {
                    VolumetricRatio = 0;
                }
                else
                {

                    // The ratio is kept as a percentage, rounded to a whole number with
                    // Math.Round's default to-even rule. Example: 0.85 becomes 85, while 0.125
                    // gives 12.5, which rounds to 12.
                    VolumetricRatio = Converter.Convert<decimal?>(Data["VOLUMETRIC_RATIO"]);

                    VolumetricRatio = Math.Round(VolumetricRatio.Value * 100);
                }



                // A null type becomes 0, like the method and ratio above.
                if (Converter.Convert<decimal?>(Data["VOLUMETRIC_TYPE"]) == null)
                {
                    VolumetricType = 0;
                }
                else
                {
                    VolumetricType = Converter.Convert<decimal?>(Data["VOLUMETRIC_TYPE"]);
                }

                string sqlcar = "";
                // Id is an int, so the quoted value holds only digits. A null Id gives '' and
                // matches no cargo rows.
                sqlcar += string.Format("and t.order_pre_id ='{0}'", Id);
                string sqlcargo = string.Format(@"
                                                  select t.id,
                                                         t.order_pre_id,
                                                         t.name,
                                                         t.alias,
                                                         t.sku,
                                                         t.hs_code,
                                                         t.declare_value,
                                                         t.weight,
                                                         t.quantity,
                                                         t.unit,
                                                         t.attribute,
                                                         t.url,
                                                         t.memo
                                                    from t_order_pre_cargo t
                                                   where 1=1 {0}
                                                ", sqlcar);
                DataTable = DataRequest.Query(sqlcargo, DataColumnUtils.IsSelectedDefaultFalse);

                Message = Utils.Language.Get("Lang.ScanSuccess");
                Utils.Speech.SpeakAsync(Utils.Speech.Setting.CheckIn.InputSuccess);
                // This is stored last, so SaveWaybillNumber changes only when each step above
                // succeeded. Query compares against it to detect a new scan.
                SaveWaybillNumber = WaybillNumber.Trim();
            }
            catch (Exception ext)
            {
                // A failure leaves SaveWaybillNumber as it was, so Query still sees the old or
                // empty number.
                MessageBox.Show("查询失败\r\n" + ext.Message);
            }
        }

        /// <summary>
        /// Adds a weighed piece to DataPiece, or edits one when PieceNum names an existing NUM. It
        /// first checks the declared piece count, the weight and the order choices, then updates
        /// the weighing total and clears the entry fields.
        /// </summary>
        public void AddPiece()
        {
            try
            {
                // Data must be loaded and must declare at least one piece. With Data null, the
                // index throws and the catch below ends the method.
                if (Data["PIECES"] == null || Converter.Convert<int>(Data["PIECES"]) == 0)
                {
                    Message = Utils.Language.Get("Lang.PleaseEnterTheNumberOfPieces");
                    Utils.Speech.SpeakAsync(Message);
                    return;
                }
                // With no piece number, a full piece list refuses another piece. PieceNum 0 is
                // checked by the same rule further down, after the weight and choice checks.
                if (PieceNum == null)
                {

                    if (DataPiece.Rows.Count == Converter.Convert<int>(Data["PIECES"]))
                    {
                        Message = Utils.Language.Get("Lang.ExceededPieces");
                        Utils.Speech.SpeakAsync(Message);
                        return;
                    }
                }

                // A missing or zero weight blocks the piece. ScaleWeightText sets Weighing to null
                // for text that is not a number.
                if (Weighing == 0 || Weighing == null)
                {
                    Message = Utils.Language.Get("Lang.ScanWeight");
                    Utils.Speech.SpeakAsync(Message);
                    return;
                }
                if (string.IsNullOrEmpty(ExpressModeCode))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ChooseExpressCode"));
                    return;
                }

                if ((Data["SERVICE_TYPE_ID"] == null) || (Data["SERVICE_TYPE_ID"]).ToString() == "")
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ChooseServiceType"));
                    return;
                }
                if (string.IsNullOrEmpty(Des))
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ChooseDes"));
                    return;
                }
                if (CargoType == null)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ChooseCargoType"));
                    return;
                }

                // Example: PIECES 3 with three rows and PieceNum 0 is refused, while PieceNum 2
                // passes and edits piece 2.
                if ((PieceNum == null || PieceNum == 0) && Converter.Convert<int>(Data["PIECES"]) == DataPiece.Rows.Count)
                {
                    MessageBox.Show(Utils.Language.Get("Lang.ExceededPieces"));
                    return;
                }

                // A non-zero PieceNum edits an existing piece instead of adding one. The row is
                // the one whose Num equals PieceNum.
                if (PieceNum != null && PieceNum != 0)
                {
                    // int.Parse reads each NUM as text. Every row made by this method gets a
                    // number, so the parse has digits to read.
                    EnumerableRowCollection<DataRow> row = DataPiece.AsEnumerable().Where(i => int.Parse((i["Num"]).ToString()) == PieceNum);

                    // A number with no matching row changes nothing, but the totals and inputs are
                    // still reset below.
                    if (row.Any())
                    {
                        DataRow r = row.First();

                        // Column names resolve without regard to case, so "Num" and "Weighing"
                        // write the NUM and WEIGHING columns.
                        r.BeginEdit();

                        r["Num"] = PieceNum;

                        // Missing sizes are stored as 0, so a piece can be weighed without
                        // measurements.
                        r["LENGTH"] = Length ?? 0;

                        r["WIDTH"] = Width ?? 0;

                        r["HEIGHT"] = Height ?? 0;

                        r["Weighing"] = Weighing;

                        r["IsSelected"] = false;

                        r.EndEdit();
                    }
                }
                else
                {
                    DataRow r = DataPiece.NewRow();

                    // A number freed by DeletePiece is reused while other pieces remain. Example:
                    // with pieces 1, 2 and 3, delete 2 and then add, and the new row gets NUM 2.
                    // If every piece was deleted, the count is 0 and numbering restarts at 1.
                    if (SaveNum != null && DataPiece.Rows.Count > 0)
                    {
                        r["Num"] = SaveNum;
                    }
                    else
                    {
                        r["Num"] = DataPiece.Rows.Count + 1;
                    }

                    r["LENGTH"] = Length ?? 0;

                    r["WIDTH"] = Width ?? 0;

                    r["HEIGHT"] = Height ?? 0;

                    r["Weighing"] = Weighing;

                    r["IsSelected"] = false;

                    DataPiece.Rows.Add(r);

                    // The sort changes only the default view the grid shows, not the order of
                    // Rows.
                    DataPiece.DefaultView.Sort = "Num asc";

                    SaveNum = null;


                }


                // SavePiece recomputes the weighing total from all rows, so both edits and
                // additions update it.
                SavePiece();

                // The entry fields are reset so the next scale reading or typed size starts a new
                // piece. PieceNum 0 returns AddPiece to add mode.
                Weighing = 0;
                ScaleWeightText = "";
                Length = 0;
                Width = 0;
                Height = 0;
                PieceNum = 0;
            }
            catch (Exception ext)
            {
                // Exceptions end the method here without anything being shown to the user.
                string mssage = ext.Message;
            }
        }

        /// <summary>
        /// Removes the ticked pieces, remembers a freed number in SaveNum, updates the total and
        /// clears the entry fields.
        /// </summary>
        public void DeletePiece()
        {
            List<DataRow> toDelete = new List<DataRow>();
            foreach (DataRow dr in DataPiece.Rows)
            {
                // Convert.ToBoolean throws on DBNull. Rows added by AddPiece always set
                // IsSelected.
                if (Convert.ToBoolean(dr["IsSelected"]))
                {
                    // With several rows ticked, SaveNum ends as the NUM of the last ticked row in
                    // table order.
                    SaveNum = Converter.Convert<int>(dr["NUM"]);
                    toDelete.Add(dr);
                }
            }

            // Removal happens after the pass over Rows, because changing the collection while
            // enumerating it throws.
            foreach (DataRow dr in toDelete)
            {
                DataPiece.Rows.Remove(dr);
            }

            SavePiece();

            Weighing = 0;
            ScaleWeightText = "";
            Length = 0;
            Width = 0;
            Height = 0;
            PieceNum = 0;

        }

        /// <summary>
        /// Recomputes TotalWeghing as the sum of WEIGHING over all pieces. Example: 1.2 and 3.5
        /// give 4.7, and with no rows it stays 0. Adding a null decimal? makes the total null,
        /// which happens if any row's weight converts to null.
        /// </summary>
        public void SavePiece()
        {
            TotalWeghing = 0;
            if (DataPiece.Rows.Count > 0)
            {
                foreach (DataRow row in DataPiece.Rows)
                {
                    TotalWeghing += Converter.Convert<decimal?>(row["Weighing"]);
                }
            }
        }

        public void ClearData()
        {
            // Returns the screen to its state before a scan: Data becomes null, the cargo and
            // piece tables are emptied, and fees, totals and choices are reset. The tables are
            // cleared, not replaced, so the grids keep their bound instances and columns.
            Data = null;
            DataTable?.Clear();
            SaveWaybillNumber = "";
            WaybillNumber = "";
            BaseFee = 0;
            FuelFee = 0;
            CustomsFee = 0;
            ShipFee = 0;
            PickFee = 0;
            PackFee = 0;
            CheckFee = 0;
            InsuranceFee = 0;
            RemoteFee = 0;
            OtherFee = 0;
            TariffFee = 0;
            NonStandardFee = 0;
            OperateMemo = "";
            ExpressModeCode = "";
            Discount = 0;
            TotalFee = 0;
            DataPiece.Clear();
            PieceNum = 0;
            Weighing = 0;
            ScaleWeightText = "";
            Length = 0;
            Width = 0;
            Height = 0;
            // The volumetric settings, TotalWeghing and TotalWeight become null here, while the
            // other totals become 0.
            VolumetricMethod = null;
            VolumetricRatio = null;
            VolumetricType = null;
            TotalVolumetricWeight = 0;
            TotalWeghing = null;
            TotalWeight = null;
            TotalVolume = 0;
            CargoType = null;
            ClientId = null;
            ClientName = "";
            Des = "";


        }

        /// <summary>
        /// Clears only the current piece's entry fields; the loaded order, pieces and totals stay.
        /// PieceNum 0 puts AddPiece back into add mode.
        /// </summary>
        public void Empty()
        {
            PieceNum = 0;
            Weighing = 0;
            ScaleWeightText = "";
            Length = 0;
            Width = 0;
            Height = 0;


        }

        /// <summary>
        /// Opens the settings window. On OK it raises a change for IsElectronicBalanceWeight, so
        /// bound controls read the setting again.
        /// </summary>
        public void Setting()
        {

            OrderInputPreSettingWindow view = new OrderInputPreSettingWindow();

            if (view.ShowDialog() == true)
            {
                RaisePropertyChanged("IsElectronicBalanceWeight");
            }
        }

        /// <summary>
        /// 称重语音
        /// </summary>
        public void WeightInput()
        {
            // Speaks the current weight when the read-weight setting is on. A null weight compares
            // false with > 0 and is not spoken, and neither is 0 or a negative value.
            if (SettingValue.IsReadWeight)
            {
                if (Weighing != 0 && Weighing > 0)
                {
                    Utils.Speech.SpeakAsync(Weighing.ToString());
                }
            }
        }

        /// <summary>
        /// Callback for scale messages. Each message is logged first. A null message shows the
        /// socket check text, and a reading is taken only while the electronic-balance setting is
        /// on, in which case Weighing is replaced and spoken with the unit text.
        /// </summary>
        private void ReceiveData(SizeCountingData dic)
        {
            _logger.Debug("入库扫描接收:" + JsonConvert.SerializeObject(dic));

            if (dic != null)
            {
                if (!SettingValue.IsElectronicBalanceWeight)
                {
                    return;
                }
                // Setting Weighing directly leaves ScaleWeightText as it was, so the text box and
                // Weighing can differ until the next typed entry.
                Weighing = dic.Weight;

                if (SettingValue.IsElectronicBalanceWeight)
                {
                    Utils.Speech.SpeakAsync(Language.Get("Weight") + Weighing + Language.Get("KG"));
                }
            }
            else
            {
                MessageBox.Show(Utils.Language.Get("Lang.CheckSocket"));
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void Print()
        {
            // Asks for paper size, order source and label through the print window, then requests
            // the label for one waybill from /label. The returned PDF is saved under
            // DownloadTemplate in the current directory and opened.
            try
            {
                string waybillNum = string.Empty;

                // A selected row takes precedence over the box text. Confirm clears Row before an
                // automatic print, so the just-saved number is used.
                if (Row != null)
                {
                    waybillNum = Row["WAYBILLNUMBER"].ToString();
                }
                else
                {
                    waybillNum = WaybillNumber;
                }

                if (string.IsNullOrWhiteSpace(waybillNum))
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }

                Dictionary<string, object> param = new Dictionary<string, object>();

                // The window is switched to order-label mode, with its paper-size, order and
                // template choices visible.
                var view = new PrintWindow();

                (view.DataContext as PrintViewModel).PaperSizeVisi = "Visible";

                (view.DataContext as PrintViewModel).OrderVisi = "Visible";

                (view.DataContext as PrintViewModel).PrintTempleteVisi = "Visible";

                (view.DataContext as PrintViewModel).Type = "ORDER";

                if (view.ShowDialog() == true)
                {
                    string size = (view.DataContext as PrintViewModel).PaperSize;
                    string orderSource = (view.DataContext as PrintViewModel).OrderSource;
                    string lableName = (view.DataContext as PrintViewModel).LableName;
                    param.Add("waybillNum", waybillNum);
                    param.Add("size", size);
                    param.Add("type", "PDF");
                    param.Add("source", orderSource);
                    param.Add("labelName", lableName);

                    string jsonParam = JsonConvert.SerializeObject(param);

                    var result = DataRequest.Post<string>("/label", jsonParam);

                    // result.Data is the label as base64 text, and an empty string counts as
                    // failure. If the call returns null, reading Status throws and the outer catch
                    // shows the message.
                    if (result.Status == "success" && !string.IsNullOrEmpty(result.Data))
                    {
                        string strExePath = Environment.CurrentDirectory;
                        string directoryPath = strExePath + "\\DownloadTemplate";
                        // The file name holds the WaybillNumber box value and a yyyyMMddHHmmss
                        // timestamp. Repeated prints of one waybill get separate files unless they
                        // are made within the same second.
                        string resultFile = directoryPath + "\\面单-" + this.WaybillNumber + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
                        // Spaces are turned back into '+', the base64 character that form-style
                        // URL decoding turns into a space. Without this, the decode would not give
                        // back the original bytes.
                        result.Data = result.Data.Replace(' ', '+');
                        var memoryStream = new MemoryStream(Convert.FromBase64String(result.Data));
                        byte[] bt = memoryStream.ToArray();
                        try
                        {

                            if (!Directory.Exists(directoryPath))
                            {
                                Directory.CreateDirectory(directoryPath);
                            }

                            // File.Create makes an empty file, which is closed at once. The
                            // FileStream below then opens it with FileMode.Create, truncates it
                            // and writes the bytes.
                            FileStream fileStream = File.Create(resultFile);

                            fileStream.Close();

                            using (FileStream fs = new FileStream(resultFile, FileMode.Create, FileAccess.Write))
                            {
                                fs.Write(bt, 0, bt.Length);

                                fs.Flush();

                                fs.Close();
                            }

                            // The document is loaded with Spire.Pdf before Process.Start hands the
                            // path to the program registered for .pdf files. A failure in either
                            // step is shown by the inner catch.
                            PdfDocument doc = new PdfDocument();

                            doc.LoadFromFile(resultFile);

                            Process.Start(resultFile);
                        }
                        catch (Exception ext)
                        {
                            MessageBox.Show(ext.Message);

                        }
                    }
                    else
                    {
                        // Shown for a non-success status or an empty label, followed by the
                        // server's message.
                        MessageBox.Show(Utils.Language.Get("Lang.PrintFail") + result.Message);
                    }

                }
            }
            catch (Exception ext)
            {
                MessageBox.Show(ext.Message);
            }
        }

        /// <summary>
        /// Deletes the ticked cargo rows through the server and reloads with Query on success.
        /// Example: ticked IDs 12 and 15 are posted as [{"id":12},{"id":15}].
        /// </summary>
        public void Delete()
        {
            try
            {

                // bool.Parse reads the IsSelected text, and a value that is neither True nor False
                // throws into the outer catch. The IDs are read as text and parsed to long below.
                List<string> idList = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();

                if (idList.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Utils.Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.CustomerData"), Utils.Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);

                    if (result == MessageBoxResult.OK)
                    {

                        List<object> ids = new List<object>();

                        foreach (string id in idList)
                        {
                            Dictionary<string, long> dic = new Dictionary<string, long>();
                            dic.Add("id", long.Parse(id.ToString()));
                            ids.Add(dic);
                        }

                        try
                        {
                            string json = JsonConvert.SerializeObject(ids);

                            var returnData = DataRequest.Post<int?>("/client/delete", json);

                            if (returnData.Status == "success")
                            {
                                MessageBox.Show(Utils.Language.Get("Lang.DeleteSuccess"));

                                // With the box unchanged, Query finds SaveWaybillNumber equal to
                                // it and neither asks nor reloads.
                                Query();
                            }
                            else
                            {
                                MessageBox.Show(Utils.Language.Get("Lang.DeleteFailed") + " " + returnData.Message);
                            }
                        }
                        catch (Exception ext)
                        {
                            MessageBox.Show(ext.Message);
                            return;
                        }
                    }


                }
                else
                {
                    // When nothing is ticked, the check-data prompt is shown instead of a
                    // confirmation.
                    MessageBox.Show(Utils.Language.Get("Lang.PleaseCheckTheSata"));
                }


            }
            catch (Exception ext)
            {
                MessageBox.Show(ext.Message);
            }

        }
        #endregion
    }


}
