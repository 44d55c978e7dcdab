using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// 授权管理
    ///Table:Sys_Auth
    ///Code Date [2013/9/16]
    /// </summary>
    public class Sys_Auth
    {
        /// <summary>
        /// Licence record. Code, Key and Token are documented Nullable:False, but as plain string
        /// properties they accept and return null, and nothing in this class rejects it.
        /// </summary>
        private long _id;
        private string _code;
        private string _key;
        /// <summary>
        /// Token holds whatever string is assigned. This class neither produces it nor checks it
        /// against Code or Key.
        /// </summary>
        private string _token;
        private string _descriptiom;
        private string _remark;
        /// <summary>
        /// Status is nullable and no range is checked. Reading .Value while it is null throws
        /// InvalidOperationException.
        /// </summary>
        private Nullable<int> _status;
        private string _owner;
        private string _createdby;
        /// <summary>
        /// CreatedDate and UpdatedDate are stored as assigned, DateTime.Kind included. No time zone
        /// conversion happens here.
        /// </summary>
        private Nullable<System.DateTime> _createddate;
        private string _updatedby;
        private Nullable<System.DateTime> _updateddate;
        /// <summary>
        /// Desc:自动递增ID
        /// Default:
        /// Nullable:False
        /// </summary>       
        public long Id
        {
            // Id is a long, not long?, so it reads 0 until it is assigned, even though it is
            // described as the auto-increment key.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Desc:授权码
        /// Default:
        /// Nullable:False
        /// </summary>       
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// Desc:授权串码
        /// Default:
        /// Nullable:False
        /// </summary>       
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// Desc:生成的序列号
        /// Default:
        /// Nullable:False
        /// </summary>       
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// Desc:描述
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Descriptiom
        {
            get { return _descriptiom; }
            set { _descriptiom = value; }
        }
        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// Desc:状态
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Desc:所属机构
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        /// <summary>
        /// Desc:创建人
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string CreatedBy
        {
            get { return _createdby; }
            set { _createdby = value; }
        }
        /// <summary>
        /// Desc:创建时间
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<System.DateTime> CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        /// <summary>
        /// Desc:修改人
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string UpdatedBy
        {
            get { return _updatedby; }
            set { _updatedby = value; }
        }
        /// <summary>
        /// Desc:修改时间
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
