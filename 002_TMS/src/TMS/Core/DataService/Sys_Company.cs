using System;

namespace TMS.Core.DataService
{
    /// <summary>
    ///ACompanys
    ///Table:Sys_Company
    ///Code Date [2015/7/10]
    /// </summary>
    public class Sys_Company
    {
        /// <summary>
        /// One company row. Every property is a bare field, so unset strings and int? values read
        /// null and Id reads 0. No setter validates or trims.
        /// </summary>
        private long _id;
        /// <summary>
        /// P_CompanyId and CompanyId are independent strings. Nothing here checks that P_CompanyId
        /// names an existing CompanyId or differs from this row's own CompanyId, so this class
        /// cannot rule out a cycle.
        /// </summary>
        private string _p_companyid;
        private string _companyid;
        /// <summary>
        /// ShortName is stored separately and is not derived from CompanyName.
        /// </summary>
        private string _companyname;
        private string _shortname;
        private string _licencecode;
        private string _orgcode;
        private string _type;
        private string _leader;
        private string _tel;
        private string _address;
        /// <summary>
        /// CompanyLogo is a plain string. This class neither loads nor checks what it refers to.
        /// </summary>
        private string _companylogo;
        /// <summary>
        /// GenInterval and WarningDays carry no unit or range here, and null is distinct from 0.
        /// Reading .Value while null throws InvalidOperationException, so use HasValue, or
        /// GetValueOrDefault(), which yields 0 for null.
        /// </summary>
        private Nullable<int> _genInterval;
        private Nullable<int> _warningDays;
        private string _remark;
        /// <summary>
        /// Status is nullable and no codes are checked here.
        /// </summary>
        private Nullable<int> _status;
        private string _owner;
        private string _createdby;
        /// <summary>
        /// Dates keep DateTime.Kind as assigned. No conversion happens here.
        /// </summary>
        private Nullable<System.DateTime> _createddate;
        private string _updatedby;
        private Nullable<System.DateTime> _updateddate;
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>       
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string P_CompanyId
        {
            get { return _p_companyid; }
            set { _p_companyid = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string CompanyId
        {
            get { return _companyid; }
            set { _companyid = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string CompanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string ShortName
        {
            get { return _shortname; }
            set { _shortname = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string LicenceCode
        {
            get { return _licencecode; }
            set { _licencecode = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string OrgCode
        {
            get { return _orgcode; }
            set { _orgcode = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string CompanyLogo
        {
            get { return _companylogo; }
            set { _companylogo = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> GenInterval
        {
            get { return _genInterval; }
            set { _genInterval = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> WarningDays
        {
            get { return _warningDays; }
            set { _warningDays = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string CreatedBy
        {
            get { return _createdby; }
            set { _createdby = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<System.DateTime> CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string UpdatedBy
        {
            get { return _updatedby; }
            set { _updatedby = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<System.DateTime> UpdatedDate
        {
            get { return _updateddate; }
            set { _updateddate = value; }
        }
        /// <summary>
        /// 公司车辆数, 管理员数 (Roles "10002"), 员工数 (Roles "10003"): not columns of Sys_Company.
        /// AccountManage.getCompanyInfoByCompanyId counts the company's enabled VehicleInfo and
        /// Sys_User rows into them before returning the company; elsewhere they stay null.
        /// </summary>
        private Nullable<int> _companyvehicelcount;
        private Nullable<int> _companymanagercount;
        private Nullable<int> _companyworkercount;
        /// <summary>
        /// Desc:公司车辆数
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> CompanyVehicelCount
        {
            get { return _companyvehicelcount; }
            set { _companyvehicelcount = value; }
        }
        /// <summary>
        /// Desc:公司管理员数
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> CompanyManagerCount
        {
            get { return _companymanagercount; }
            set { _companymanagercount = value; }
        }
        /// <summary>
        /// Desc:公司员工数
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> CompanyWorkerCount
        {
            get { return _companyworkercount; }
            set { _companyworkercount = value; }
        }
    }
}
