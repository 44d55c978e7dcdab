using System;

namespace TMS.Core.DataService
{
    /// <summary>
    ///ASys_AreaCode
    ///Table:Sys_AreaCode
    ///Code Date [2015/7/10]
    /// </summary>
    public class Sys_AreaCode
    {
        /// <summary>
        /// One row of the area code hierarchy. Every member is a bare field behind a property, so a
        /// new instance holds Id 0 and null for everything else, and no setter checks its input.
        /// </summary>
        private long _id;
        /// <summary>
        /// PCode and Code are stored independently. This class never checks that a PCode matches
        /// the Code of another row, or that the two differ on the same row.
        /// </summary>
        private string _pcode;
        private string _code;
        private string _name;
        /// <summary>
        /// FullName is not derived from Name here. Changing Name leaves FullName as it was, so both
        /// have to be assigned together.
        /// </summary>
        private string _fullname;
        /// <summary>
        /// Level accepts any int or null. Nothing here keeps it consistent with the row that PCode
        /// points to.
        /// </summary>
        private Nullable<int> _level;
        private string _remark;
        /// <summary>
        /// A null Status is distinct from 0. Check HasValue before reading .Value, which throws
        /// while the value is null.
        /// </summary>
        private Nullable<int> _status;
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
        public string PCode
        {
            get { return _pcode; }
            set { _pcode = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> Level
        {
            get { return _level; }
            set { _level = value; }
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
    }
}
