using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Sys_Notice
    /// </summary>
    public class Sys_Notice
    {
        /// <summary>
        /// Id is a non-nullable long that reads 0 until assigned; every other field may be null.
        /// </summary>
        private long _id;

        /// <summary>
        /// 应用
        /// </summary>
        private string _applicationid;

        /// <summary>
        /// 标题
        /// </summary>
        private string _title;

        /// <summary>
        /// 内容
        /// </summary>
        private string _content;

        /// <summary>
        /// 来源
        /// </summary>
        private string _source;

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
        /// 应用
        /// </summary>
        public string ApplicationId
        {
            // ApplicationId is free text, and the default string comparison in C# is
            // case-sensitive, so "App" and "app" count as different applications.
            get { return this._applicationid; }
            set { this._applicationid = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            // This class sets no length limit on Title or Content, and either may be null or
            // empty.
            get { return this._content; }
            set { this._content = value; }
        }

        /// <summary>
        /// 来源
        /// </summary>
        public string Source
        {
            get { return this._source; }
            set { this._source = value; }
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
            // Status is a nullable int with no meaning given in this class; null and 0 are
            // distinct values.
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
