/*
 * Maps each row of Sys_OperateLog to an object through NHibernate attributes, holding operation
 * type and action strings, the user, a nullable date, a record id, IP address and city, and a
 * description. Apart from the database-generated Id, every column is a string or a nullable type,
 * so nothing in the class forces any of them to be set before a log object is saved.
 */
using System;
using NHibernate.Mapping.Attributes;
using NHibernate;
using NHibernate.Criterion;

namespace TMS.Core.Model
{
    /// <summary>
    /// 操作日志模型
    /// </summary>
	[Class(Table = "Sys_OperateLog")]
    public class OperateLogModel : BaseModel
    {
        #region Model

        /// <summary>
        /// Id
        /// </summary>
		[Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual long Id
        {
            // Id(0) and Generator(1) order the id and generator elements in the mapping, and the
            // identity generator has the database supply the value on insert.
            set;
            get;
        }

        /// <summary>
        /// OperateType
        /// </summary>
		[Property(Column = "OperateType")]
        public virtual string OperateType
        {
            set;
            get;
        }

        /// <summary>
        /// OperateActive
        /// </summary>
		[Property(Column = "OperateActive")]
        public virtual string OperateActive
        {
            set;
            get;
        }

        /// <summary>
        /// OperateUser
        /// </summary>
		[Property(Column = "OperateUser")]
        public virtual string OperateUser
        {
            set;
            get;
        }

        /// <summary>
        /// OperateDate
        /// </summary>
		[Property(Column = "OperateDate")]
        public virtual DateTime? OperateDate
        {
            // This is nullable, and nothing in this class sets a time, so OperateDate stays null
            // unless the caller assigns it before saving.
            set;
            get;
        }

        /// <summary>
        /// RecordId
        /// </summary>
		[Property(Column = "RecordId")]
        public virtual string RecordId
        {
            // This is mapped as a string, so a long key value must be converted to text to be
            // stored here, and comparisons against it are text comparisons.
            set;
            get;
        }

        /// <summary>
        /// IPAddress
        /// </summary>
		[Property(Column = "IPAddress")]
        public virtual string IPAddress
        {
            set;
            get;
        }

        /// <summary>
        /// IPCity
        /// </summary>
		[Property(Column = "IPCity")]
        public virtual string IPCity
        {
            set;
            get;
        }

        /// <summary>
        /// Description
        /// </summary>
		[Property(Column = "Description")]
        public virtual string Description
        {
            set;
            get;
        }
        #endregion Model
    }
}
