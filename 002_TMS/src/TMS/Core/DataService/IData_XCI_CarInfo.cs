/*
 * Represents one row of a terminal table as a serializable object, holding vehicle and plate data,
 * terminal and SIM numbers, company and organisation references, install, issue and invalidation
 * dates, and two sets of creator and editor fields. Each property is a direct pass-through to a
 * private field, so the class enforces no format, range or consistency. For example, a
 * PlanInstallDate after InstallDate, or an InvalidDate alongside a set InstallStatus, is accepted
 * as given. Every member except CarID is nullable or a reference type.
 */
using System;

namespace TMS.Core.DataService
{
    ///<summary>
    /// 定位终端表
    ///</summary>
    [Serializable]
    public class IData_XCI_CarInfo
    {
        /// <summary>
        /// CarID is the only non-nullable member and is a 32-bit int, unlike the Int64 keys of
        /// Finance_ProfitTable, Finance_SalaryPayment and GPSPrefessional. A new instance has CarID
        /// 0.
        /// </summary>
        private System.Int32 _CarID;  
        public System.Int32 CarID
        {
            get { return this._CarID; }
            set { this._CarID = value; }
        }
        /// <summary>
        /// CarStatus, CarType and the other Int32? codes carry no range check. Null means unset,
        /// and comparing null with a number, as in CarStatus == 1, gives false.
        /// </summary>
        private System.Int32? _CarStatus;  
        public System.Int32? CarStatus
        {
            get { return this._CarStatus; }
            set { this._CarStatus = value; }
        }
        private System.Int32? _CarType;  
        public System.Int32? CarType
        {
            get { return this._CarType; }
            set { this._CarType = value; }
        }
        /// <summary>
        /// CompanyID and CompanyInfo are separate Int32? fields, as are OrgID and OrgInfo. Setting
        /// one does not update its partner, so code that uses both must keep them aligned itself if
        /// they are meant to agree.
        /// </summary>
        private System.Int32? _CompanyID;  
        public System.Int32? CompanyID
        {
            get { return this._CompanyID; }
            set { this._CompanyID = value; }
        }
        private System.Int32? _OrgID;  
        public System.Int32? OrgID
        {
            get { return this._OrgID; }
            set { this._OrgID = value; }
        }
        /// <summary>
        /// Identifier-like values such as OwnerIDCard, PlateNo, SIMCardNo and TerminalID are stored
        /// as strings, which keeps leading zeros and any letters. Null and empty are both accepted
        /// and remain distinct.
        /// </summary>
        private System.String _OwnerIDCard;  
        public System.String OwnerIDCard
        {
            get { return this._OwnerIDCard; }
            set { this._OwnerIDCard = value; }
        }
        private System.String _PlateColor;  
        public System.String PlateColor
        {
            get { return this._PlateColor; }
            set { this._PlateColor = value; }
        }
        private System.String _PlateNo;  
        public System.String PlateNo
        {
            get { return this._PlateNo; }
            set { this._PlateNo = value; }
        }
        private System.String _SIMCardNo;  
        public System.String SIMCardNo
        {
            get { return this._SIMCardNo; }
            set { this._SIMCardNo = value; }
        }
        private System.Int32? _SourceType;  
        public System.Int32? SourceType
        {
            get { return this._SourceType; }
            set { this._SourceType = value; }
        }
        private System.String _TerminalID;  
        public System.String TerminalID
        {
            get { return this._TerminalID; }
            set { this._TerminalID = value; }
        }
        private System.String _CarBrand;  
        public System.String CarBrand
        {
            get { return this._CarBrand; }
            set { this._CarBrand = value; }
        }
        private System.String _CarColor;  
        public System.String CarColor
        {
            get { return this._CarColor; }
            set { this._CarColor = value; }
        }
        private System.Int32? _CompanyInfo;  
        public System.Int32? CompanyInfo
        {
            get { return this._CompanyInfo; }
            set { this._CompanyInfo = value; }
        }
        private System.String _CounterType;  
        public System.String CounterType
        {
            get { return this._CounterType; }
            set { this._CounterType = value; }
        }
        /// <summary>
        /// CreateDate and CreateMan are independent of CreatedDate and CreatedBy further down, and
        /// LastEditTime and LastEditor are likewise independent of UpdatedDate and UpdatedBy.
        /// Writing one pair leaves the other unchanged, so a reader must know which pair the
        /// filling code sets.
        /// </summary>
        private System.DateTime? _CreateDate;  
        public System.DateTime? CreateDate
        {
            get { return this._CreateDate; }
            set { this._CreateDate = value; }
        }
        private System.String _CreateMan;  
        public System.String CreateMan
        {
            get { return this._CreateMan; }
            set { this._CreateMan = value; }
        }
        private System.String _DriverID;  
        public System.String DriverID
        {
            get { return this._DriverID; }
            set { this._DriverID = value; }
        }
        private System.String _GpsServiceName;  
        public System.String GpsServiceName
        {
            get { return this._GpsServiceName; }
            set { this._GpsServiceName = value; }
        }
        private System.String _IndustryInfo;  
        public System.String IndustryInfo
        {
            get { return this._IndustryInfo; }
            set { this._IndustryInfo = value; }
        }
        /// <summary>
        /// InstallDate, IssueDate, InvalidDate and the two Plan dates are nullable, and null means
        /// not set. A comparison such as InstallDate &gt; PlanInstallDate is false when either side
        /// is null, so such a check quietly excludes rows with a missing date.
        /// </summary>
        private System.DateTime? _InstallDate;  
        public System.DateTime? InstallDate
        {
            get { return this._InstallDate; }
            set { this._InstallDate = value; }
        }
        private System.Int32? _InstallStatus;  
        public System.Int32? InstallStatus
        {
            get { return this._InstallStatus; }
            set { this._InstallStatus = value; }
        }
        private System.DateTime? _InvalidDate;  
        public System.DateTime? InvalidDate
        {
            get { return this._InvalidDate; }
            set { this._InvalidDate = value; }
        }
        private System.String _InvalidMan;  
        public System.String InvalidMan
        {
            get { return this._InvalidMan; }
            set { this._InvalidMan = value; }
        }
        private System.DateTime? _IssueDate;  
        public System.DateTime? IssueDate
        {
            get { return this._IssueDate; }
            set { this._IssueDate = value; }
        }
        /// <summary>
        /// IssueIP is plain text with no address validation, so any string, including null, is kept
        /// as given.
        /// </summary>
        private System.String _IssueIP;  
        public System.String IssueIP
        {
            get { return this._IssueIP; }
            set { this._IssueIP = value; }
        }
        private System.DateTime? _LastEditTime;  
        public System.DateTime? LastEditTime
        {
            get { return this._LastEditTime; }
            set { this._LastEditTime = value; }
        }
        private System.String _LastEditor;  
        public System.String LastEditor
        {
            get { return this._LastEditor; }
            set { this._LastEditor = value; }
        }
        private System.String _Memo;  
        public System.String Memo
        {
            get { return this._Memo; }
            set { this._Memo = value; }
        }
        private System.String _MotorNo;  
        public System.String MotorNo
        {
            get { return this._MotorNo; }
            set { this._MotorNo = value; }
        }
        private System.Int32? _OrgInfo;  
        public System.Int32? OrgInfo
        {
            get { return this._OrgInfo; }
            set { this._OrgInfo = value; }
        }
        private System.Int32? _PlanID;  
        public System.Int32? PlanID
        {
            get { return this._PlanID; }
            set { this._PlanID = value; }
        }
        private System.DateTime? _PlanInstallDate;  
        public System.DateTime? PlanInstallDate
        {
            get { return this._PlanInstallDate; }
            set { this._PlanInstallDate = value; }
        }
        private System.DateTime? _PlanIssueDate;  
        public System.DateTime? PlanIssueDate
        {
            get { return this._PlanIssueDate; }
            set { this._PlanIssueDate = value; }
        }
        private System.String _TerminalInfo;  
        public System.String TerminalInfo
        {
            get { return this._TerminalInfo; }
            set { this._TerminalInfo = value; }
        }
        /// <summary>
        /// VIN and MotorNo are free strings with no length or character check.
        /// </summary>
        private System.String _VIN;  
        public System.String VIN
        {
            get { return this._VIN; }
            set { this._VIN = value; }
        }
        /// <summary>
        /// Remark and Memo are two distinct text fields, and nothing here copies one into the
        /// other.
        /// </summary>
        private System.String _Remark;  
        public System.String Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
        /// <summary>
        /// YCStatus is a separate Int32? from CarStatus and InstallStatus. Each keeps its own
        /// value, with no check between them.
        /// </summary>
        private System.Int32? _YCStatus;  
        public System.Int32? YCStatus
        {
            get { return this._YCStatus; }
            set { this._YCStatus = value; }
        }
        private System.String _Owner;  
        public System.String Owner
        {
            get { return this._Owner; }
            set { this._Owner = value; }
        }
        /// <summary>
        /// Because of [Serializable], binary-style formatters persist these underscore-named
        /// backing fields rather than the properties. Renaming or retyping any of them changes the
        /// serialized layout and can stop older serialized data from loading.
        /// </summary>
        private System.String _CreatedBy;  
        public System.String CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; }
        }
        private System.DateTime? _CreatedDate;  
        public System.DateTime? CreatedDate
        {
            get { return this._CreatedDate; }
            set { this._CreatedDate = value; }
        }
        private System.String _UpdatedBy;  
        public System.String UpdatedBy
        {
            get { return this._UpdatedBy; }
            set { this._UpdatedBy = value; }
        }
        private System.DateTime? _UpdatedDate;  
        public System.DateTime? UpdatedDate
        {
            get { return this._UpdatedDate; }
            set { this._UpdatedDate = value; }
        }
    }
}
