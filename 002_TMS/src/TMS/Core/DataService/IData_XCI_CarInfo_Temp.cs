/*
 * Holds one vehicle record as a mutable object, with one private backing field per property and
 * get/set pairs that store and return values unchanged. Nothing is validated, trimmed or
 * converted, so any format or range rule for plates, dates or status codes must be enforced by the
 * caller. Only CarID is a non-nullable int. Every other number and date is nullable, so null marks
 * an unset value that is distinct from 0 or DateTime.MinValue. No property reads or writes another
 * property's field, so properties can be assigned in any order.
 */
using System;
using System.Data.Common;

namespace TMS.Core.DataService
{
    /// <summary>
    /// 汽车信息临时表
    /// </summary>	
    public class IData_XCI_CarInfo_Temp
    {
        /// <summary>
        /// The parameterless constructor leaves every field at its default: CarID is 0, and
        /// nullable numbers, dates and strings are null. Callers fill the properties afterwards,
        /// for example with an object initializer.
        /// </summary>
        public IData_XCI_CarInfo_Temp()
        { }
        #region Model
        /// <summary>
        /// This is the only non-nullable field. An instance whose CarID is never assigned reports
        /// 0, which cannot be told apart from an explicit 0.
        /// </summary>
        private int _carid;
        /// <summary>
        /// Status, type, company and org codes are kept as raw nullable ints with no enumeration or
        /// range check. Any int is accepted, including negatives.
        /// </summary>
        private int? _carstatus;
        private int? _cartype;
        private int? _companyid;
        private int? _orgid;
        /// <summary>
        /// Identity, plate, SIM and terminal fields are plain strings kept exactly as assigned.
        /// Empty and whitespace-only values are accepted.
        /// </summary>
        private string _owneridcard;
        private string _platecolor;
        private string _plateno;
        private string _simcardno;
        private int? _sourcetype;
        private string _terminalid;
        private string _carbrand;
        private string _carcolor;
        /// <summary>
        /// CompanyInfo and OrgInfo have their own fields, separate from CompanyID and OrgID.
        /// Assigning one of a pair never changes the other.
        /// </summary>
        private int? _companyinfo;
        private string _countertype;
        /// <summary>
        /// Dates are DateTime? and are stored as given, with no time-zone conversion or ordering
        /// check. For example, InstallDate may come before PlanInstallDate, or InvalidDate may be
        /// set while CreateDate is null.
        /// </summary>
        private DateTime? _createdate;
        private string _createman;
        private string _driverid;
        private string _gpsservicename;
        private string _industryinfo;
        private DateTime? _installdate;
        private int? _installstatus;
        private DateTime? _invaliddate;
        private string _invalidman;
        private DateTime? _issuedate;
        private string _issueip;
        private DateTime? _lastedittime;
        private string _lasteditor;
        private string _memo;
        private string _motorno;
        private int? _orginfo;
        private int? _planid;
        /// <summary>
        /// This is the backing field for PlanInstallDate. Its name is spelled differently from the
        /// property, so search for this exact name when tracing direct field use.
        /// </summary>
        private DateTime? _plaininstalldate;
        private DateTime? _planissuedate;
        private string _terminalinfo;
        private string _vin;
        /// <summary>
        /// CarID
        /// </summary>		
        public int CarID
        {
            // Returns the last value assigned, or 0 if CarID was never set.
            get { return _carid; }
            set { _carid = value; }
        }
        /// <summary>
        /// 汽车状态
        /// </summary>		
        public int? CarStatus
        {
            get { return _carstatus; }
            set { _carstatus = value; }
        }
        /// <summary>
        /// 汽车类型
        /// </summary>		
        public int? CarType
        {
            get { return _cartype; }
            set { _cartype = value; }
        }
        /// <summary>
        /// 运输公司
        /// </summary>		
        public int? CompanyID
        {
            get { return _companyid; }
            set { _companyid = value; }
        }
        /// <summary>
        /// 车辆所属区域
        /// </summary>		
        public int? OrgID
        {
            get { return _orgid; }
            set { _orgid = value; }
        }
        /// <summary>
        /// 所有人证件号码
        /// </summary>		
        public string OwnerIDCard
        {
            get { return _owneridcard; }
            set { _owneridcard = value; }
        }
        /// <summary>
        /// 车牌颜色
        /// </summary>		
        public string PlateColor
        {
            get { return _platecolor; }
            set { _platecolor = value; }
        }
        /// <summary>
        /// 车牌号
        /// </summary>		
        public string PlateNo
        {
            get { return _plateno; }
            set { _plateno = value; }
        }
        /// <summary>
        /// SIMCardNo
        /// </summary>		
        public string SIMCardNo
        {
            get { return _simcardno; }
            set { _simcardno = value; }
        }
        /// <summary>
        /// 来源类型
        /// </summary>		
        public int? SourceType
        {
            get { return _sourcetype; }
            set { _sourcetype = value; }
        }
        /// <summary>
        /// 通信号
        /// </summary>		
        public string TerminalID
        {
            // TerminalID and TerminalInfo are independent strings, and no link between them is
            // kept.
            get { return _terminalid; }
            set { _terminalid = value; }
        }
        /// <summary>
        /// CarBrand
        /// </summary>		
        public string CarBrand
        {
            get { return _carbrand; }
            set { _carbrand = value; }
        }
        /// <summary>
        /// CarColor
        /// </summary>		
        public string CarColor
        {
            get { return _carcolor; }
            set { _carcolor = value; }
        }
        /// <summary>
        /// 运输单位
        /// </summary>		
        public int? CompanyInfo
        {
            get { return _companyinfo; }
            set { _companyinfo = value; }
        }
        /// <summary>
        /// CounterType
        /// </summary>		
        public string CounterType
        {
            get { return _countertype; }
            set { _countertype = value; }
        }
        /// <summary>
        /// CreateDate
        /// </summary>		
        public DateTime? CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
        /// <summary>
        /// CreateMan
        /// </summary>		
        public string CreateMan
        {
            get { return _createman; }
            set { _createman = value; }
        }
        /// <summary>
        /// 司机ID
        /// </summary>		
        public string DriverID
        {
            get { return _driverid; }
            set { _driverid = value; }
        }
        /// <summary>
        /// GPS服务名称
        /// </summary>		
        public string GpsServiceName
        {
            get { return _gpsservicename; }
            set { _gpsservicename = value; }
        }
        /// <summary>
        /// 行业类型
        /// </summary>		
        public string IndustryInfo
        {
            get { return _industryinfo; }
            set { _industryinfo = value; }
        }
        /// <summary>
        /// InstallDate
        /// </summary>		
        public DateTime? InstallDate
        {
            get { return _installdate; }
            set { _installdate = value; }
        }
        /// <summary>
        /// 设备安装状态
        /// </summary>		
        public int? InstallStatus
        {
            get { return _installstatus; }
            set { _installstatus = value; }
        }
        /// <summary>
        /// 失效时间
        /// </summary>		
        public DateTime? InvalidDate
        {
            // InvalidDate is not checked against InvalidMan, so either may be set without the
            // other.
            get { return _invaliddate; }
            set { _invaliddate = value; }
        }
        /// <summary>
        /// 失效人ID
        /// </summary>		
        public string InvalidMan
        {
            get { return _invalidman; }
            set { _invalidman = value; }
        }
        /// <summary>
        /// 发放日期
        /// </summary>		
        public DateTime? IssueDate
        {
            get { return _issuedate; }
            set { _issuedate = value; }
        }
        /// <summary>
        /// IssueIP
        /// </summary>		
        public string IssueIP
        {
            get { return _issueip; }
            set { _issueip = value; }
        }
        /// <summary>
        /// 最后更新时间
        /// </summary>		
        public DateTime? LastEditTime
        {
            // No setter in this class touches LastEditTime or LastEditor. They change only when a
            // caller assigns them directly.
            get { return _lastedittime; }
            set { _lastedittime = value; }
        }
        /// <summary>
        /// 最后更新人
        /// </summary>		
        public string LastEditor
        {
            get { return _lasteditor; }
            set { _lasteditor = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>		
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// 发动机号
        /// </summary>		
        public string MotorNo
        {
            get { return _motorno; }
            set { _motorno = value; }
        }
        /// <summary>
        /// OrgInfo
        /// </summary>		
        public int? OrgInfo
        {
            get { return _orginfo; }
            set { _orginfo = value; }
        }
        /// <summary>
        /// 计划
        /// </summary>		
        public int? PlanID
        {
            get { return _planid; }
            set { _planid = value; }
        }
        /// <summary>
        /// 计划安装日期
        /// </summary>		
        public DateTime? PlanInstallDate
        {
            // Reads and writes _plaininstalldate, the field declared for the planned install date.
            get { return _plaininstalldate; }
            set { _plaininstalldate = value; }
        }
        /// <summary>
        /// 计划发放日期
        /// </summary>		
        public DateTime? PlanIssueDate
        {
            get { return _planissuedate; }
            set { _planissuedate = value; }
        }
        /// <summary>
        /// 车机信息
        /// </summary>		
        public string TerminalInfo
        {
            get { return _terminalinfo; }
            set { _terminalinfo = value; }
        }
        /// <summary>
        /// VIN
        /// </summary>		
        public string VIN
        {
            // The VIN is kept as given, with no length or character check.
            get { return _vin; }
            set { _vin = value; }
        }
        #endregion Model

    }
}
