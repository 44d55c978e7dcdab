using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Sys_OperateLog
    /// </summary>
    public class Sys_OperateLog
    {
        /// <summary>
        /// Id reads 0 until assigned and is not RecordId, which is a separate string.
        /// </summary>
        private long _id;

        /// <summary>
        /// 操作模块
        /// </summary>
        private string _operatetype;

        /// <summary>
        /// 操作行为
        /// </summary>
        private string _operateactive;

        /// <summary>
        /// 操作人员
        /// </summary>
        private string _operateuser;

        /// <summary>
        /// 操作时间
        /// </summary>
        private Nullable<DateTime> _operatedate;

        /// <summary>
        /// 记录编号
        /// </summary>
        private string _recordid;

        /// <summary>
        /// IP地址
        /// </summary>
        private string _ipaddress;

        /// <summary>
        /// IP地址城市
        /// </summary>
        private string _ipcity;

        /// <summary>
        /// 操作描述
        /// </summary>
        private string _description;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 状态
        /// </summary>
        private Nullable<int> _status;

        /// <summary>
        /// 所有者
        /// </summary>
        private string _owner;

        /// <summary>
        /// 创建人
        /// </summary>
        private string _createdby;

        /// <summary>
        /// 创建时间
        /// </summary>
        private Nullable<DateTime> _createddate;

        /// <summary>
        /// 更新人
        /// </summary>
        private string _updatedby;

        /// <summary>
        /// 更新时间
        /// </summary>
        private Nullable<DateTime> _updateddate;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 操作模块
        /// </summary>
        public string OperateType
        {
            get { return this._operatetype; }
            set { this._operatetype = value; }
        }

        /// <summary>
        /// 操作行为
        /// </summary>
        public string OperateActive
        {
            get { return this._operateactive; }
            set { this._operateactive = value; }
        }

        /// <summary>
        /// 操作人员
        /// </summary>
        public string OperateUser
        {
            // OperateUser and CreatedBy are separate fields; setting one does not set the other.
            get { return this._operateuser; }
            set { this._operateuser = value; }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public Nullable<DateTime> OperateDate
        {
            // OperateDate is kept apart from CreatedDate; nothing copies one into the other, so
            // they can differ or either can be null.
            get { return this._operatedate; }
            set { this._operatedate = value; }
        }

        /// <summary>
        /// 记录编号
        /// </summary>
        public string RecordId
        {
            // RecordId is text, so a numeric key must be converted first, e.g. 42 becomes "42";
            // nothing here ties it to any record type.
            get { return this._recordid; }
            set { this._recordid = value; }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IPAddress
        {
            // IPAddress has no format check, so IPv4, IPv6 or an empty string are all accepted
            // alike.
            get { return this._ipaddress; }
            set { this._ipaddress = value; }
        }

        /// <summary>
        /// IP地址城市
        /// </summary>
        public string IPCity
        {
            // IPCity is never derived from IPAddress; changing the address leaves the city as it
            // was.
            get { return this._ipcity; }
            set { this._ipcity = value; }
        }

        /// <summary>
        /// 操作描述
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public Nullable<int> Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// 所有者
        /// </summary>
        public string Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreatedBy
        {
            get { return this._createdby; }
            set { this._createdby = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public Nullable<DateTime> CreatedDate
        {
            get { return this._createddate; }
            set { this._createddate = value; }
        }

        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdatedBy
        {
            get { return this._updatedby; }
            set { this._updatedby = value; }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public Nullable<DateTime> UpdatedDate
        {
            get { return this._updateddate; }
            set { this._updateddate = value; }
        }
    }
}
