/*
 * Describes one row of the Sys_Application table for NHibernate. The class attribute names the
 * table, and each virtual property's attribute names its column, so loading and saving go through
 * the properties while the private fields only hold the values. The numeric Id is assigned by the
 * database. ApplicationId and PApplicationId are separate string columns, so a parent is linked by
 * storing a value rather than through a mapped association.
 */
using NHibernate.Mapping.Attributes;
using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// 应用程序实体
    /// </summary>
    [Class(Table = "Sys_Application")]
    public class ApplicationModel : BaseModel
    {
        /// <summary>
        /// Each field is read and written only through its matching property, and the mapping
        /// attributes sit on those properties, not on these fields.
        /// </summary>
        private long _Id;
        private string _ApplicationId;
        private string _PApplicationId;
        private string _Name;
        private string _Action;
        private string _Icon;
        private string _Description;
        private int? _SortOrder;

        /// <summary>
        /// 自增长主键
        /// </summary>
        [Id(0, Name = "Id", Column = "Id"), Generator(1, Class = "identity")]
        public virtual long Id
        {
            // The identity generator has the database assign this value on insert, so a newly
            // built object keeps 0 here until it is saved.
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// 实体Id
        /// </summary>
        [Property(Column = "ApplicationId")]
        public virtual string ApplicationId
        {
            get { return _ApplicationId; }
            set { _ApplicationId = value; }
        }
        /// <summary>
        /// 父实体
        /// </summary>
        [Property(Column = "PApplicationId")]
        public virtual string PApplicationId
        {
            get { return _PApplicationId; }
            set { _PApplicationId = value; }
        }

        /// <summary>
        /// 接口名称
        /// </summary>
        [Property(Column = "Name")]
        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        /// <summary>
        /// 对应方法
        /// </summary>
        [Property(Column = "Action")]
        public virtual string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// 图标
        /// </summary>
        [Property(Column = "Icon")]
        public virtual string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        [Property(Column = "Description")]
        public virtual string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        [Property(Column = "SortOrder")]
        public virtual int? SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

    }
}
