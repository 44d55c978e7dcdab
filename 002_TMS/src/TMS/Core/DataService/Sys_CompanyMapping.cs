/*
 * Holds one row of the Sys_CompanyMapping table as a plain data object. It pairs a company's id,
 * name and short name with a second set of the same three values under the TP prefix. Every
 * property reads and writes its own private field directly, with no checks, conversions or links
 * between fields. Any consistency between the two sets is therefore up to the code that fills the
 * object.
 */
using System;

namespace TMS.Core.DataService
{
    /// <summary>
    ///ACompanys
    ///Table:Sys_CompanyMapping
    ///Code Date [2017/09/26]
    /// </summary>
    public class Sys_CompanyMapping
    {
        /// <summary>
        /// Id is a non-nullable long, so an object that has not been filled reports 0 rather than
        /// null.
        /// </summary>
        private long _id;
        private string _companyid;
        private string _companyname;
        private string _shortname;
        /// <summary>
        /// The three TP fields mirror the three company fields above; setting one side never
        /// changes the other.
        /// </summary>
        private string _tpcompanyid;
        private string _tpcompanyname;
        private string _tpshortname;
        /// <summary>
        /// Type is kept as free text, and nothing in this class limits which values it may take.
        /// </summary>
        private string _type;
        private string _remark;
        /// <summary>
        /// Status is nullable, so a missing status (null) stays distinct from a status of 0.
        /// </summary>
        private Nullable<int> _status;
        /// <summary>
        /// Owner and the four audit fields are stored exactly as given; no timestamp or user name
        /// is filled in automatically.
        /// </summary>
        private string _owner;
        private string _createdby;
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
        public string TPCompanyId
        {
            // Reading TPCompanyId returns null until a value is assigned, even when CompanyId is
            // already set.
            get { return _tpcompanyid; }
            set { _tpcompanyid = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string TPCompanyName
        {
            get { return _tpcompanyname; }
            set { _tpcompanyname = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string TPShortName
        {
            get { return _tpshortname; }
            set { _tpshortname = value; }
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
            // Callers comparing Status must handle null, since HasValue stays false until a value
            // is set.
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
            // Both dates are Nullable<DateTime>, so an unset date reads as null rather than
            // DateTime.MinValue.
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
    }
}
