/*
 * Maps each row of the Sys_Menu table to one object through NHibernate mapping attributes: a
 * database-generated long key, string columns for ids, code, name, action, icon and description,
 * and two nullable int columns. Every property is virtual so NHibernate can build proxy
 * subclasses. No associations are declared, so callers must build any menu tree by comparing the
 * string id columns themselves.
 */
using System;
using NHibernate.Mapping.Attributes;
using NHibernate;
using NHibernate.Criterion;

namespace TMS.Core.Model
{
    /// <summary>
    /// 菜单模型
    /// </summary>
	[Class(Table = "Sys_Menu")]
    public class MenuModel : BaseModel
    {
        #region Model

        /// <summary>
        /// Id
        /// </summary>
		[Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual long Id
        {
            // Id(0) and Generator(1) set the element order in the produced mapping. With the
            // identity generator the database assigns this value on insert, so a new object holds
            // 0, the default of long, until it is saved.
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
        /// MenuId
        /// </summary>
		[Property(Column = "MenuId")]
        public virtual string MenuId
        {
            set;
            get;
        }

        /// <summary>
        /// PMenuId
        /// </summary>
		[Property(Column = "PMenuId")]
        public virtual string PMenuId
        {
            // This is a plain string with no mapped association, so nothing in this mapping checks
            // that the value matches another row's MenuId.
            set;
            get;
        }

        /// <summary>
        /// MenuLevel
        /// </summary>
		[Property(Column = "MenuLevel")]
        public virtual int? MenuLevel
        {
            set;
            get;
        }

        /// <summary>
        /// Code
        /// </summary>
		[Property(Column = "Code")]
        public virtual string Code
        {
            set;
            get;
        }

        /// <summary>
        /// Name
        /// </summary>
		[Property(Column = "Name")]
        public virtual string Name
        {
            set;
            get;
        }

        /// <summary>
        /// Action
        /// </summary>
		[Property(Column = "Action")]
        public virtual string Action
        {
            set;
            get;
        }

        /// <summary>
        /// Icon
        /// </summary>
		[Property(Column = "Icon")]
        public virtual string Icon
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

        /// <summary>
        /// SortOrder
        /// </summary>
		[Property(Column = "SortOrder")]
        public virtual int? SortOrder
        {
            // Like MenuLevel, this is nullable, so a NULL column reads back as null rather than 0.
            // Any sort on it must decide where such rows go.
            set;
            get;
        }
        #endregion Model
    }
}
