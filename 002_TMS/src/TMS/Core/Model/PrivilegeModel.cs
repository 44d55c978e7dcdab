/*
 * Maps each row of Sys_Privilege to an object through NHibernate attributes: a database-generated
 * long Id and string columns for ApplicationId, According, RoleId, UserId, Type, AccessValue and
 * Description. RoleId and UserId are plain strings with no association declared, so any rule about
 * which one a row uses lives outside this class.
 */
using System;
using NHibernate.Mapping.Attributes;
using NHibernate;
using NHibernate.Criterion;

namespace TMS.Core.Model
{
    /// <summary>
    /// 功能权限模型
    /// </summary>
	[Class(Table = "Sys_Privilege")]
    public class PrivilegeModel : BaseModel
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
        /// According
        /// </summary>
		[Property(Column = "According")]
        public virtual string According
        {
            set;
            get;
        }

        /// <summary>
        /// RoleId
        /// </summary>
		[Property(Column = "RoleId")]
        public virtual string RoleId
        {
            // RoleId and UserId are separate strings, and this class neither requires one of them
            // nor prevents both from being set.
            set;
            get;
        }

        /// <summary>
        /// UserId
        /// </summary>
		[Property(Column = "UserId")]
        public virtual string UserId
        {
            set;
            get;
        }

        /// <summary>
        /// Type
        /// </summary>
		[Property(Column = "Type")]
        public virtual string Type
        {
            set;
            get;
        }

        /// <summary>
        /// AccessValue
        /// </summary>
		[Property(Column = "AccessValue")]
        public virtual string AccessValue
        {
            // This is a free-form string, and the class applies no format or allowed set of values
            // to it or to Type.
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
