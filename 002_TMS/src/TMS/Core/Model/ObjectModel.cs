/*
 * Maps each row of Sys_Object to an object through NHibernate attributes: a database-generated
 * long Id plus string columns for the application id, ObjectId, ObjectName and ObjectCNName.
 * Properties are virtual so NHibernate can create proxy subclasses.
 */
using System;
using NHibernate.Mapping.Attributes;
using NHibernate;
using NHibernate.Criterion;

namespace TMS.Core.Model
{
    /// <summary>
    /// 功能对象模型
    /// </summary>
	[Class(Table = "Sys_Object")]
    public class ObjectModel : BaseModel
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
        /// ObjectId
        /// </summary>
		[Property(Column = "ObjectId")]
        public virtual string ObjectId
        {
            // This is a string separate from the numeric Id key. Nothing in this mapping ties the
            // two together or requires this value to be unique.
            set;
            get;
        }

        /// <summary>
        /// ObjectName
        /// </summary>
		[Property(Column = "ObjectName")]
        public virtual string ObjectName
        {
            set;
            get;
        }

        /// <summary>
        /// ObjectCNName
        /// </summary>
		[Property(Column = "ObjectCNName")]
        public virtual string ObjectCNName
        {
            set;
            get;
        }
        #endregion Model
    }
}
