/*
 * Maps one row of Sys_Notice to an object through NHibernate attributes: a database-generated long
 * Id plus four string columns for the application id, title, content and source. Every property is
 * virtual so NHibernate can proxy the class.
 */
using System;
using NHibernate.Mapping.Attributes;
using NHibernate;
using NHibernate.Criterion;

namespace TMS.Core.Model
{
    /// <summary>
    /// 通知模型
    /// </summary>
	[Class(Table = "Sys_Notice")]
    public class NoticeModel : BaseModel
    {
        #region Model

        /// <summary>
        /// Id
        /// </summary>
		[Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual long Id
        {
            set;
            get;
        }

        /// <summary>
        /// ApplicationId
        /// </summary>
		[Property(Column = "ApplicationId")]
        public virtual string ApplicationId
        {
            set;
            get;
        }

        /// <summary>
        /// Title
        /// </summary>
		[Property(Column = "Title")]
        public virtual string Title
        {
            set;
            get;
        }

        /// <summary>
        /// Content
        /// </summary>
		[Property(Column = "Content")]
        public virtual string Content
        {
            // The attribute gives no length, so the Sys_Notice column, not this class, limits how
            // long a notice's text may be.
            set;
            get;
        }

        /// <summary>
        /// Source
        /// </summary>
		[Property(Column = "Source")]
        public virtual string Source
        {
            set;
            get;
        }
        #endregion Model
    }
}
