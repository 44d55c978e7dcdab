/*
 * Supplies the audit and ownership fields that the mapped entities here inherit: remark, status,
 * owner, and who created or last changed a record and when. Unlike the derived classes, none of
 * these properties carry NHibernate mapping attributes here.
 */
using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// 带基础字段的公共基类
    /// </summary>
    public class BaseModel
    {
        private string _remark;
        private int? _status;
        private string _owner;
        private string _CreatedBy;
        private DateTime? _CreatedDate;
        private string _UpdatedBy;
        private DateTime? _UpdatedDate;


        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual int? Status
        {
            // Nullable, so an unset status is null rather than 0, and callers comparing it to a
            // number should handle null first.
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 数据所有者
        /// </summary>
        public virtual string Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// 创建人员
        /// </summary>
        public virtual string CreatedBy
        {
            get { return _CreatedBy; }
            set { _CreatedBy = value; }
        }
        /// <summary>
        /// 创建日期：格式 2015-10-30 12:23:52
        /// </summary>
        public virtual DateTime? CreatedDate
        {
            // A DateTime? holds no text format, so the format in the summary applies only where
            // the value is turned into a string. Null means no date was set.
            get { return _CreatedDate; }
            set { _CreatedDate = value; }
        }

        /// <summary>
        /// 修改人员
        /// </summary>
        public virtual string UpdatedBy
        {
            get { return _UpdatedBy; }
            set { _UpdatedBy = value; }
        }
        /// <summary>
        /// 修改日期：格式 2015-10-30 12:23:52
        /// </summary>
        public virtual DateTime? UpdatedDate
        {
            get { return _UpdatedDate; }
            set { _UpdatedDate = value; }
        }

    }

}
