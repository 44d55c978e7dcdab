using System;

namespace TMS.Core.DataService
{
    #region Sys_Object
    /// <summary>
    /// Sys_Object
    /// </summary>
    public class Sys_Object
    {
        /// <summary>
        /// Id reads 0 until assigned and is separate from ObjectId, which the class never derives
        /// from Id.
        /// </summary>
        private long _id;

        /// <summary>
        /// 对象
        /// </summary>
        private string _objectid;

        /// <summary>
        /// 对象名称
        /// </summary>
        private string _objectname;

        /// <summary>
        /// 对象中文名称
        /// </summary>
        private string _objectcnname;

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
        /// 对象
        /// </summary>
        public string ObjectId
        {
            // ObjectId is not checked for being unique or non-empty, so two records may carry the
            // same value.
            get { return this._objectid; }
            set { this._objectid = value; }
        }

        /// <summary>
        /// 对象名称
        /// </summary>
        public string ObjectName
        {
            // ObjectName and ObjectCNName are stored apart; setting one never fills or changes the
            // other, so both must be set for both to appear.
            get { return this._objectname; }
            set { this._objectname = value; }
        }

        /// <summary>
        /// 对象中文名称
        /// </summary>
        public string ObjectCNName
        {
            get { return this._objectcnname; }
            set { this._objectcnname = value; }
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
            // Status null and Status 0 are different values; nothing here turns one into the
            // other.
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
    #endregion
}
