/*
 * Gives the rest of the program its database access through a single Entity Framework 6 context,
 * Entities. The context reads its connection and model from the configuration entry named Entities
 * and does not build them from the entity classes. Each entity type is reached through a virtual
 * DbSet property backed by a private field, which EF fills in when the context is constructed.
 * Callers query, add and remove through those properties and persist with SaveChanges on the same
 * instance. A second group of methods wraps the diagram stored procedures: each turns its
 * arguments into ObjectParameter values, uses typed nulls for missing ones, and runs the matching
 * function import through the underlying ObjectContext.
 */
namespace TMS.Core.DataService
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    
    
    #line 2 ".\ContextModel.Context.tt"
    
    #line default
    #line hidden

    /// <summary>
    /// Unit of work over the whole model: one instance tracks every entity loaded or added through
    /// any of its sets, so changes made through different properties are saved together by one
    /// SaveChanges call. Instances are disposable DbContext objects, and tracked state lives as
    /// long as the instance does.
    /// </summary>
    public class Entities : DbContext
    {
        #region 构造函数 

        /// <summary>
        /// The "name=" form makes EF look the connection string up only in the application's
        /// configuration file under the key Entities. If that entry is missing, construction of the
        /// model fails with an exception instead of falling back to a database chosen by
        /// convention. No other constructor exists, so every instance uses that same entry.
        /// </summary>
        public Entities()
            : base("name=Entities")
        {
        }
    
        #endregion 

        #region 重写方法 

        /// <summary>
        /// EF calls this only when it must build the model from the classes, which is the Code
        /// First path. When the Entities entry is a metadata-bearing entity connection string, the
        /// model comes from that metadata and this method is never reached. If the entry is
        /// replaced by a plain provider connection string, EF reaches this override and the
        /// exception stops the context from building a model that could differ from the mapped one.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        #endregion 

        #region 属性 

        #region ADPicture

        /// <summary>
        /// Every set property below follows this pattern: a public virtual getter and setter over a
        /// private field. Because the setter is public, DbContext assigns a ready DbSet here while
        /// the context is being constructed, so the getter does not return null in normal use.
        /// Because the property is virtual, a derived class or a mocking library can substitute its
        /// own set.
        /// </summary>
        public virtual DbSet<ADPicture> ADPicture
        {
            get { return _adPicture; }
            set { _adPicture = value; }
        }
        /// <summary>
        /// Holds the set assigned by the context at construction; the getter adds no caching or
        /// lazy creation of its own.
        /// </summary>
        private DbSet<ADPicture> _adPicture;

        #endregion 

        #region ApplicationVersion

        /// <summary>
        /// Assigning a different DbSet through this setter changes only what this property returns.
        /// Set&lt;ApplicationVersion&gt;() on the same context keeps returning the context's own
        /// set, so code mixing the two paths can see different objects.
        /// </summary>
        public virtual DbSet<ApplicationVersion> ApplicationVersion
        {
            get { return _applicationVersion; }
            set { _applicationVersion = value; }
        }
        private DbSet<ApplicationVersion> _applicationVersion;

        #endregion 

        #region ArrearsNumber

        /// <summary>
        /// Queries written against this set run only when enumerated, for example by ToList or
        /// First, and they use the connection of this context instance, so they must run before the
        /// context is disposed.
        /// </summary>
        public virtual DbSet<ArrearsNumber> ArrearsNumber
        {
            get { return _arrearsNumber; }
            set { _arrearsNumber = value; }
        }
        private DbSet<ArrearsNumber> _arrearsNumber;

        #endregion 

        #region AttachmentList

        public virtual DbSet<AttachmentList> AttachmentList
        {
            get { return _attachmentList; }
            set { _attachmentList = value; }
        }
        private DbSet<AttachmentList> _attachmentList;

        #endregion 

        #region Drv_Arrears

        /// <summary>
        /// Entities added through this set get Added state and are inserted only when SaveChanges
        /// runs on the same context that owns this set.
        /// </summary>
        public virtual DbSet<Drv_Arrears> Drv_Arrears
        {
            get { return _drvArrears; }
            set { _drvArrears = value; }
        }
        private DbSet<Drv_Arrears> _drvArrears;

        #endregion 

        #region Drv_DriverInfo

        public virtual DbSet<Drv_DriverInfo> Drv_DriverInfo
        {
            get { return _drvDriverInfo; }
            set { _drvDriverInfo = value; }
        }
        private DbSet<Drv_DriverInfo> _drvDriverInfo;

        #endregion 

        #region Drv_IncomeFee

        public virtual DbSet<Drv_IncomeFee> Drv_IncomeFee
        {
            get { return _drvIncomeFee; }
            set { _drvIncomeFee = value; }
        }
        private DbSet<Drv_IncomeFee> _drvIncomeFee;

        #endregion 

        #region Drv_LeftFee

        public virtual DbSet<Drv_LeftFee> Drv_LeftFee
        {
            get { return _drvLeftFee; }
            set { _drvLeftFee = value; }
        }
        private DbSet<Drv_LeftFee> _drvLeftFee;

        #endregion 

        #region Drv_SpendingFee

        public virtual DbSet<Drv_SpendingFee> Drv_SpendingFee
        {
            get { return _drvSpendingFee; }
            set { _drvSpendingFee = value; }
        }
        private DbSet<Drv_SpendingFee> _drvSpendingFee;

        #endregion 

        #region Drv_SuperCargoInfo

        public virtual DbSet<Drv_SuperCargoInfo> Drv_SuperCargoInfo
        {
            get { return _drvSuperCargoInfo; }
            set { _drvSuperCargoInfo = value; }
        }
        private DbSet<Drv_SuperCargoInfo> _drvSuperCargoInfo;

        #endregion 

        #region Finance_BlanceSheet

        public virtual DbSet<Finance_BlanceSheet> Finance_BlanceSheet
        {
            get { return _financeBlanceSheet; }
            set { _financeBlanceSheet = value; }
        }
        private DbSet<Finance_BlanceSheet> _financeBlanceSheet;

        #endregion 

        #region Finance_FixedaAssets

        public virtual DbSet<Finance_FixedaAssets> Finance_FixedaAssets
        {
            get { return _financeFixedaAssets; }
            set { _financeFixedaAssets = value; }
        }
        private DbSet<Finance_FixedaAssets> _financeFixedaAssets;

        #endregion 

        #region Finance_ProfitTable

        public virtual DbSet<Finance_ProfitTable> Finance_ProfitTable
        {
            get { return _financeProfitTable; }
            set { _financeProfitTable = value; }
        }
        private DbSet<Finance_ProfitTable> _financeProfitTable;

        #endregion 

        #region Finance_SalaryPayment

        public virtual DbSet<Finance_SalaryPayment> Finance_SalaryPayment
        {
            get { return _financeSalaryPayment; }
            set { _financeSalaryPayment = value; }
        }
        private DbSet<Finance_SalaryPayment> _financeSalaryPayment;

        #endregion 

        #region GPSPrefessional

        public virtual DbSet<GPSPrefessional> GPSPrefessional
        {
            get { return _gpsPrefessional; }
            set { _gpsPrefessional = value; }
        }
        private DbSet<GPSPrefessional> _gpsPrefessional;

        #endregion 

        #region IData_XCI_CarInfo

        /// <summary>
        /// The backing field name drops the IData_XCI prefix, so a search for this property by its
        /// field name must use _carInfo; the same shortening applies to the other IData_XCI sets
        /// below.
        /// </summary>
        public virtual DbSet<IData_XCI_CarInfo> IData_XCI_CarInfo
        {
            get { return _carInfo; }
            set { _carInfo = value; }
        }
        private DbSet<IData_XCI_CarInfo> _carInfo;

        #endregion 

        #region IData_XCI_CarLastGps

        public virtual DbSet<IData_XCI_CarLastGps> IData_XCI_CarLastGps
        {
            get { return _carLastGps; }
            set { _carLastGps = value; }
        }
        private DbSet<IData_XCI_CarLastGps> _carLastGps;

        #endregion 

        #region IData_XCI_CheLiang

        /// <summary>
        /// The backing field here is _cheLiang; the related set further down that ends in _old
        /// keeps its own separate field, _cheLiangOld, so the two never share state.
        /// </summary>
        public virtual DbSet<IData_XCI_CheLiang> IData_XCI_CheLiang
        {
            get { return _cheLiang; }
            set { _cheLiang = value; }
        }
        private DbSet<IData_XCI_CheLiang> _cheLiang;

        #endregion 

        #region IData_XCI_OrgInfo

        public virtual DbSet<IData_XCI_OrgInfo> IData_XCI_OrgInfo
        {
            get { return _orgInfo; }
            set { _orgInfo = value; }
        }
        private DbSet<IData_XCI_OrgInfo> _orgInfo;

        #endregion 

        #region IData_XCI_TerminalInfo

        public virtual DbSet<IData_XCI_TerminalInfo> IData_XCI_TerminalInfo
        {
            get { return _terminalInfo; }
            set { _terminalInfo = value; }
        }
        private DbSet<IData_XCI_TerminalInfo> _terminalInfo;

        #endregion 

        #region OC_OilCardRecord

        public virtual DbSet<OC_OilCardRecord> OC_OilCardRecord
        {
            get { return _oilCardRecord; }
            set { _oilCardRecord = value; }
        }
        private DbSet<OC_OilCardRecord> _oilCardRecord;

        #endregion 

        #region OC_OilCardRecordExChange

        public virtual DbSet<OC_OilCardRecordExChange> OC_OilCardRecordExChange
        {
            get { return _oilCardRecordExChange; }
            set { _oilCardRecordExChange = value; }
        }
        private DbSet<OC_OilCardRecordExChange> _oilCardRecordExChange;

        #endregion 

        #region OC_OilCardRecordInStock

        public virtual DbSet<OC_OilCardRecordInStock> OC_OilCardRecordInStock
        {
            get { return _oilCardRecordInStock; }
            set { _oilCardRecordInStock = value; }
        }
        private DbSet<OC_OilCardRecordInStock> _oilCardRecordInStock;

        #endregion 

        #region OC_OilCardRecordSales

        public virtual DbSet<OC_OilCardRecordSales> OC_OilCardRecordSales
        {
            get { return _oilCardRecordSales; }
            set { _oilCardRecordSales = value; }
        }
        private DbSet<OC_OilCardRecordSales> _oilCardRecordSales;

        #endregion 

        #region Peccancy

        /// <summary>
        /// Like every set here, this one exposes only the entity type named in its generic
        /// argument; related rows are reached through that type's own navigation members, not
        /// through this context.
        /// </summary>
        public virtual DbSet<Peccancy> Peccancy
        {
            get { return _peccancy; }
            set { _peccancy = value; }
        }
        private DbSet<Peccancy> _peccancy;

        #endregion 

        #region ReceiptNumber

        public virtual DbSet<ReceiptNumber> ReceiptNumber
        {
            get { return _receiptNumber; }
            set { _receiptNumber = value; }
        }
        private DbSet<ReceiptNumber> _receiptNumber;

        #endregion 

        #region SecuritySystem

        public virtual DbSet<SecuritySystem> SecuritySystem
        {
            get { return _securitySystem; }
            set { _securitySystem = value; }
        }
        private DbSet<SecuritySystem> _securitySystem;

        #endregion 

        #region Sys_AdviceFeedback

        public virtual DbSet<Sys_AdviceFeedback> Sys_AdviceFeedback
        {
            get { return _sysAdviceFeedback; }
            set { _sysAdviceFeedback = value; }
        }
        private DbSet<Sys_AdviceFeedback> _sysAdviceFeedback;

        #endregion 

        #region Sys_AreaCode

        public virtual DbSet<Sys_AreaCode> Sys_AreaCode
        {
            get { return _sysAreaCode; }
            set { _sysAreaCode = value; }
        }
        private DbSet<Sys_AreaCode> _sysAreaCode;

        #endregion 

        #region Sys_Auth

        public virtual DbSet<Sys_Auth> Sys_Auth
        {
            get { return _sysAuth; }
            set { _sysAuth = value; }
        }
        private DbSet<Sys_Auth> _sysAuth;

        #endregion 

        #region Sys_Button

        public virtual DbSet<Sys_Button> Sys_Button
        {
            get { return _sysButton; }
            set { _sysButton = value; }
        }
        private DbSet<Sys_Button> _sysButton;

        #endregion 

        #region Sys_CompanyMapping

        public virtual DbSet<Sys_CompanyMapping> Sys_CompanyMapping
        {
            get { return _sysCompanyMapping; }
            set { _sysCompanyMapping = value; }
        }
        private DbSet<Sys_CompanyMapping> _sysCompanyMapping;

        #endregion 

        #region Sys_Dictionary

        public virtual DbSet<Sys_Dictionary> Sys_Dictionary
        {
            get { return _sysDictionary; }
            set { _sysDictionary = value; }
        }
        private DbSet<Sys_Dictionary> _sysDictionary;

        #endregion 

        #region Sys_ErrorLog

        /// <summary>
        /// Rows added here are written only by a SaveChanges call. If that call fails, the pending
        /// rows stay tracked in the context, and any later SaveChanges on the same instance tries
        /// them again.
        /// </summary>
        public virtual DbSet<Sys_ErrorLog> Sys_ErrorLog
        {
            get { return _sysErrorLog; }
            set { _sysErrorLog = value; }
        }
        private DbSet<Sys_ErrorLog> _sysErrorLog;

        #endregion 

        #region Sys_Log

        public virtual DbSet<Sys_Log> Sys_Log
        {
            get { return _sysLog; }
            set { _sysLog = value; }
        }
        private DbSet<Sys_Log> _sysLog;

        #endregion 

        #region Sys_Menu

        public virtual DbSet<Sys_Menu> Sys_Menu
        {
            get { return _sysMenu; }
            set { _sysMenu = value; }
        }
        private DbSet<Sys_Menu> _sysMenu;

        #endregion 

        #region Sys_Notice

        public virtual DbSet<Sys_Notice> Sys_Notice
        {
            get { return _sysNotice; }
            set { _sysNotice = value; }
        }
        private DbSet<Sys_Notice> _sysNotice;

        #endregion 

        #region Sys_Object

        public virtual DbSet<Sys_Object> Sys_Object
        {
            get { return _sysObject; }
            set { _sysObject = value; }
        }
        private DbSet<Sys_Object> _sysObject;

        #endregion 

        #region Sys_OperateLog

        public virtual DbSet<Sys_OperateLog> Sys_OperateLog
        {
            get { return _sysOperateLog; }
            set { _sysOperateLog = value; }
        }
        private DbSet<Sys_OperateLog> _sysOperateLog;

        #endregion 

        #region Sys_Pay

        public virtual DbSet<Sys_Pay> Sys_Pay
        {
            get { return _sysPay; }
            set { _sysPay = value; }
        }
        private DbSet<Sys_Pay> _sysPay;

        #endregion 

        #region Sys_Privilege

        public virtual DbSet<Sys_Privilege> Sys_Privilege
        {
            get { return _sysPrivilege; }
            set { _sysPrivilege = value; }
        }
        private DbSet<Sys_Privilege> _sysPrivilege;

        #endregion 

        #region Sys_Role

        public virtual DbSet<Sys_Role> Sys_Role
        {
            get { return _sysRole; }
            set { _sysRole = value; }
        }
        private DbSet<Sys_Role> _sysRole;

        #endregion 

        #region Sys_Setting

        public virtual DbSet<Sys_Setting> Sys_Setting
        {
            get { return _sysSetting; }
            set { _sysSetting = value; }
        }
        private DbSet<Sys_Setting> _sysSetting;

        #endregion 

        #region Sys_SMSCount

        public virtual DbSet<Sys_SMSCount> Sys_SMSCount
        {
            get { return _sysSmsCount; }
            set { _sysSmsCount = value; }
        }
        private DbSet<Sys_SMSCount> _sysSmsCount;

        #endregion 

        #region Sys_SMSPay

        public virtual DbSet<Sys_SMSPay> Sys_SMSPay
        {
            get { return _sysSmsPay; }
            set { _sysSmsPay = value; }
        }
        private DbSet<Sys_SMSPay> _sysSmsPay;

        #endregion 

        #region Sys_SMSSend

        public virtual DbSet<Sys_SMSSend> Sys_SMSSend
        {
            get { return _sysSmsSend; }
            set { _sysSmsSend = value; }
        }
        private DbSet<Sys_SMSSend> _sysSmsSend;

        #endregion 

        #region User_Message

        public virtual DbSet<User_Message> User_Message
        {
            get { return _userMessage; }
            set { _userMessage = value; }
        }
        private DbSet<User_Message> _userMessage;

        #endregion 

        #region User_MessageReply

        public virtual DbSet<User_MessageReply> User_MessageReply
        {
            get { return _userMessageReply; }
            set { _userMessageReply = value; }
        }
        private DbSet<User_MessageReply> _userMessageReply;

        #endregion 

        #region User_Notes

        public virtual DbSet<User_Notes> User_Notes
        {
            get { return _userNotes; }
            set { _userNotes = value; }
        }
        private DbSet<User_Notes> _userNotes;

        #endregion 

        #region User_Setting

        public virtual DbSet<User_Setting> User_Setting
        {
            get { return _userSetting; }
            set { _userSetting = value; }
        }
        private DbSet<User_Setting> _userSetting;

        #endregion 

        #region Veh_AdditionalInfo

        public virtual DbSet<Veh_AdditionalInfo> Veh_AdditionalInfo
        {
            get { return _vehAdditionalInfo; }
            set { _vehAdditionalInfo = value; }
        }
        private DbSet<Veh_AdditionalInfo> _vehAdditionalInfo;

        #endregion 

        #region Veh_Arrears

        public virtual DbSet<Veh_Arrears> Veh_Arrears
        {
            get { return _vehArrears; }
            set { _vehArrears = value; }
        }
        private DbSet<Veh_Arrears> _vehArrears;

        #endregion 

        #region Veh_CheckPrefessional

        public virtual DbSet<Veh_CheckPrefessional> Veh_CheckPrefessional
        {
            get { return _vehCheckPrefessional; }
            set { _vehCheckPrefessional = value; }
        }
        private DbSet<Veh_CheckPrefessional> _vehCheckPrefessional;

        #endregion 

        #region Veh_Claims

        public virtual DbSet<Veh_Claims> Veh_Claims
        {
            get { return _vehClaims; }
            set { _vehClaims = value; }
        }
        private DbSet<Veh_Claims> _vehClaims;

        #endregion 

        #region Veh_ConsumerCredit

        public virtual DbSet<Veh_ConsumerCredit> Veh_ConsumerCredit
        {
            get { return _vehConsumerCredit; }
            set { _vehConsumerCredit = value; }
        }
        private DbSet<Veh_ConsumerCredit> _vehConsumerCredit;

        #endregion 

        #region Veh_DrivingLicense

        public virtual DbSet<Veh_DrivingLicense> Veh_DrivingLicense
        {
            get { return _vehDrivingLicense; }
            set { _vehDrivingLicense = value; }
        }
        private DbSet<Veh_DrivingLicense> _vehDrivingLicense;

        #endregion 

        #region Veh_GPS

        public virtual DbSet<Veh_GPS> Veh_GPS
        {
            get { return _vehGps; }
            set { _vehGps = value; }
        }
        private DbSet<Veh_GPS> _vehGps;

        #endregion 

        #region Veh_GPSInFo

        public virtual DbSet<Veh_GPSInFo> Veh_GPSInFo
        {
            get { return _vehGpsInfo; }
            set { _vehGpsInfo = value; }
        }
        private DbSet<Veh_GPSInFo> _vehGpsInfo;

        #endregion 

        #region Veh_IncomeFee

        public virtual DbSet<Veh_IncomeFee> Veh_IncomeFee
        {
            get { return _vehIncomeFee; }
            set { _vehIncomeFee = value; }
        }
        private DbSet<Veh_IncomeFee> _vehIncomeFee;

        #endregion 

        #region Veh_Insurance

        public virtual DbSet<Veh_Insurance> Veh_Insurance
        {
            get { return _vehInsurance; }
            set { _vehInsurance = value; }
        }
        private DbSet<Veh_Insurance> _vehInsurance;

        #endregion 

        #region Veh_IPrefessional

        public virtual DbSet<Veh_IPrefessional> Veh_IPrefessional
        {
            get { return _vehIPrefessional; }
            set { _vehIPrefessional = value; }
        }
        private DbSet<Veh_IPrefessional> _vehIPrefessional;

        #endregion 

        #region Veh_LeftFee

        public virtual DbSet<Veh_LeftFee> Veh_LeftFee
        {
            get { return _vehLeftFee; }
            set { _vehLeftFee = value; }
        }
        private DbSet<Veh_LeftFee> _vehLeftFee;

        #endregion 

        #region Veh_Maintenance

        public virtual DbSet<Veh_Maintenance> Veh_Maintenance
        {
            get { return _vehMaintenance; }
            set { _vehMaintenance = value; }
        }
        private DbSet<Veh_Maintenance> _vehMaintenance;

        #endregion 

        #region Veh_NewVeh

        public virtual DbSet<Veh_NewVeh> Veh_NewVeh
        {
            get { return _vehNewVeh; }
            set { _vehNewVeh = value; }
        }
        private DbSet<Veh_NewVeh> _vehNewVeh;

        #endregion 

        #region Veh_OperationProfessional

        public virtual DbSet<Veh_OperationProfessional> Veh_OperationProfessional
        {
            get { return _vehOperationProfessional; }
            set { _vehOperationProfessional = value; }
        }
        private DbSet<Veh_OperationProfessional> _vehOperationProfessional;

        #endregion 

        #region Veh_OperatLicense

        public virtual DbSet<Veh_OperatLicense> Veh_OperatLicense
        {
            get { return _vehOperatLicense; }
            set { _vehOperatLicense = value; }
        }
        private DbSet<Veh_OperatLicense> _vehOperatLicense;

        #endregion 

        #region Veh_SecMaintain

        public virtual DbSet<Veh_SecMaintain> Veh_SecMaintain
        {
            get { return _vehSecMaintain; }
            set { _vehSecMaintain = value; }
        }
        private DbSet<Veh_SecMaintain> _vehSecMaintain;

        #endregion 

        #region Veh_Service

        public virtual DbSet<Veh_Service> Veh_Service
        {
            get { return _vehService; }
            set { _vehService = value; }
        }
        private DbSet<Veh_Service> _vehService;

        #endregion 

        #region Veh_SpendingFee

        public virtual DbSet<Veh_SpendingFee> Veh_SpendingFee
        {
            get { return _vehSpendingFee; }
            set { _vehSpendingFee = value; }
        }
        private DbSet<Veh_SpendingFee> _vehSpendingFee;

        #endregion 

        #region Veh_Transfer

        public virtual DbSet<Veh_Transfer> Veh_Transfer
        {
            get { return _vehTransfer; }
            set { _vehTransfer = value; }
        }
        private DbSet<Veh_Transfer> _vehTransfer;

        #endregion 

        #region VehicleInfo

        public virtual DbSet<VehicleInfo> VehicleInfo
        {
            get { return _vehicleInfo; }
            set { _vehicleInfo = value; }
        }
        private DbSet<VehicleInfo> _vehicleInfo;

        #endregion 

        #region IData_XCI_CarInfo_Temp

        /// <summary>
        /// Kept in the model as an independent set; nothing in this class copies or syncs data
        /// between it and IData_XCI_CarInfo.
        /// </summary>
        public virtual DbSet<IData_XCI_CarInfo_Temp> IData_XCI_CarInfo_Temp
        {
            get { return _carInfoTemp; }
            set { _carInfoTemp = value; }
        }
        private DbSet<IData_XCI_CarInfo_Temp> _carInfoTemp;

        #endregion 

        #region IData_XCI_CheLiang_old

        public virtual DbSet<IData_XCI_CheLiang_old> IData_XCI_CheLiang_old
        {
            get { return _cheLiangOld; }
            set { _cheLiangOld = value; }
        }
        private DbSet<IData_XCI_CheLiang_old> _cheLiangOld;

        #endregion 

        #region IData_XCI_OrgInfo_Temp

        public virtual DbSet<IData_XCI_OrgInfo_Temp> IData_XCI_OrgInfo_Temp
        {
            get { return _orgInfoTemp; }
            set { _orgInfoTemp = value; }
        }
        private DbSet<IData_XCI_OrgInfo_Temp> _orgInfoTemp;

        #endregion 

        #region IllegalCity

        public virtual DbSet<IllegalCity> IllegalCity
        {
            get { return _illegalCity; }
            set { _illegalCity = value; }
        }
        private DbSet<IllegalCity> _illegalCity;

        #endregion 

        #region IllegalRecord

        public virtual DbSet<IllegalRecord> IllegalRecord
        {
            get { return _illegalRecord; }
            set { _illegalRecord = value; }
        }
        private DbSet<IllegalRecord> _illegalRecord;

        #endregion 

        #region Veh_PropertyLicense

        public virtual DbSet<Veh_PropertyLicense> Veh_PropertyLicense
        {
            get { return _vehPropertyLicense; }
            set { _vehPropertyLicense = value; }
        }
        private DbSet<Veh_PropertyLicense> _vehPropertyLicense;

        #endregion 

        #region veh_ConsumerCreditDetail

        /// <summary>
        /// The property name starts with a lowercase letter, unlike most sets here; callers must
        /// use it exactly as written, because C# member names are case-sensitive.
        /// </summary>
        public virtual DbSet<veh_ConsumerCreditDetail> veh_ConsumerCreditDetail
        {
            get { return _vehConsumerCreditDetail; }
            set { _vehConsumerCreditDetail = value; }
        }
        private DbSet<veh_ConsumerCreditDetail> _vehConsumerCreditDetail;

        #endregion 

        #region veh_ServiceFeeProfessional

        public virtual DbSet<veh_ServiceFeeProfessional> veh_ServiceFeeProfessional
        {
            get { return _vehServiceFeeProfessional; }
            set { _vehServiceFeeProfessional = value; }
        }
        private DbSet<veh_ServiceFeeProfessional> _vehServiceFeeProfessional;

        #endregion 

        #region vehicleSelColumns

        /// <summary>
        /// Exposed like any other set, so queries through it are tracked by the context by default
        /// unless the caller adds AsNoTracking.
        /// </summary>
        public virtual DbSet<vehicleSelColumns> vehicleSelColumns
        {
            get { return _vehicleSelColumns; }
            set { _vehicleSelColumns = value; }
        }
        private DbSet<vehicleSelColumns> _vehicleSelColumns;

        #endregion 

        #region IData_XCI_YeHu

        public virtual DbSet<IData_XCI_YeHu> IData_XCI_YeHu
        {
            get { return _yeHu; }
            set { _yeHu = value; }
        }
        private DbSet<IData_XCI_YeHu> _yeHu;

        #endregion 

        #region Sys_Company

        public virtual DbSet<Sys_Company> Sys_Company
        {
            get { return _sysCompany; }
            set { _sysCompany = value; }
        }
        private DbSet<Sys_Company> _sysCompany;

        #endregion 

        #region Sys_User

        /// <summary>
        /// This is the last set property; the members after it are procedure wrappers and add no
        /// further sets.
        /// </summary>
        public virtual DbSet<Sys_User> Sys_User
        {
            get { return _sysUser; }
            set { _sysUser = value; }
        }
        private DbSet<Sys_User> _sysUser;

        #endregion

        #endregion

        #region 存储过程调用

        /// <summary>
        /// Runs the function import sp_alterdiagram and returns the int that
        /// ObjectContext.ExecuteFunction reports, which is the number of rows affected, not any
        /// value the procedure itself returns. Each argument becomes one ObjectParameter whose name
        /// must match the import's parameter name exactly, or EF rejects the call.
        /// </summary>
        public virtual int sp_alterdiagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            // A non-null name is passed by value. For null, the parameter is created with only its
            // type, string, so EF still knows how to bind it and the procedure receives a typed
            // NULL instead of failing on an untyped one.
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            // HasValue chooses the branch: owner_id = 5 yields ObjectParameter("owner_id", 5),
            // while null yields a parameter typed int with no value, which reaches the procedure
            // as NULL.
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("version", version) :
                new ObjectParameter("version", typeof(int));
    
            // byte[] is a reference type, so null is checked directly. An empty array is not null
            // and is passed as a zero-length value, not as NULL.
            var definitionParameter = definition != null ?
                new ObjectParameter("definition", definition) :
                new ObjectParameter("definition", typeof(byte[]));

            // The cast exposes the ObjectContext behind this DbContext, the only route to
            // ExecuteFunction here. The procedure name resolves against the function imports of
            // the default entity container; parameters are passed in the order listed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_alterdiagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }

        /// <summary>
        /// Builds the same four parameters as sp_alterdiagram with the same null rules, then runs
        /// sp_creatediagram. Only the returned affected-row count reaches the caller.
        /// </summary>
        public virtual int sp_creatediagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("version", version) :
                new ObjectParameter("version", typeof(int));
    
            var definitionParameter = definition != null ?
                new ObjectParameter("definition", definition) :
                new ObjectParameter("definition", typeof(byte[]));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_creatediagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }

        /// <summary>
        /// Takes only a name and an owner id. Either may be null, and both are sent as typed NULLs
        /// in that case: string for the name and int for the owner.
        /// </summary>
        public virtual int sp_dropdiagram(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));

            // Runs within the context's connection. ExecuteFunction opens and closes that
            // connection itself if it is not already open, so no setup call is needed before this
            // method.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_dropdiagram", diagramnameParameter, owner_idParameter);
        }

        /// <summary>
        /// Uses the same two parameters as sp_dropdiagram. Because this wrapper calls the
        /// non-generic ExecuteFunction, it yields only the affected-row count; no result rows are
        /// materialized into objects here.
        /// </summary>
        public virtual int sp_helpdiagramdefinition(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_helpdiagramdefinition", diagramnameParameter, owner_idParameter);
        }

        /// <summary>
        /// Like sp_helpdiagramdefinition, this sends a name and an owner id, passing nulls as typed
        /// NULLs, and returns only the count from ExecuteFunction.
        /// </summary>
        public virtual int sp_helpdiagrams(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_helpdiagrams", diagramnameParameter, owner_idParameter);
        }

        /// <summary>
        /// Takes the current name, the owner id and the new name. All three are checked
        /// independently, so the call can be made with any mix of values and nulls.
        /// </summary>
        public virtual int sp_renamediagram(string diagramname, Nullable<int> owner_id, string new_diagramname)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            // Second string parameter; a null becomes a typed string NULL just as diagramname
            // does, and an empty string is sent as-is.
            var new_diagramnameParameter = new_diagramname != null ?
                new ObjectParameter("new_diagramname", new_diagramname) :
                new ObjectParameter("new_diagramname", typeof(string));

            // Three parameters are passed in the order diagramname, owner_id, new_diagramname; EF
            // binds them by name to the function import.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_renamediagram", diagramnameParameter, owner_idParameter, new_diagramnameParameter);
        }

        /// <summary>
        /// The only wrapper without arguments. It runs sp_upgraddiagrams and returns the
        /// affected-row count that ExecuteFunction reports.
        /// </summary>
        public virtual int sp_upgraddiagrams()
        {
            // With no ObjectParameter arguments, the params array is empty, and the import must
            // declare no parameters for the call to bind.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_upgraddiagrams");
        }

        #endregion
    }
}
