/*
 * Maps one row of Sys_Button, a button tied to an application and a menu by the string columns
 * ApplicationId and MenuId. Each row carries its own ButtonId, class, code, display name, action
 * text, icon, description and sort position. As in the other entities, NHibernate reads the
 * mapping from attributes on the virtual properties, and the database fills Id on insert. The
 * links to application and menu are stored values rather than mapped associations, so finding a
 * menu's buttons means querying by MenuId.
 */
using NHibernate.Mapping.Attributes;
using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// 按钮
    /// </summary>
    [Class(Table = "Sys_Button")]
    public class ButtonModel : BaseModel
    {
        private long _Id;
        private string _ApplicationId;
        private string _MenuId;
        private string _ButtonId;
        private string _Class;
        private string _Code;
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
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// 子系统
        /// </summary>
        [Property(Column = "ApplicationId")]
        public virtual string ApplicationId
        {
            get { return _ApplicationId; }
            set { _ApplicationId = value; }
        }

        /// <summary>
        /// 菜单
        /// </summary>
        [Property(Column = "MenuId")]
        public virtual string MenuId
        {
            get { return _MenuId; }
            set { _MenuId = value; }
        }

        /// <summary>
        /// ButtonId is a string key separate from the numeric Id, and nothing in this class stops
        /// two rows from carrying the same ButtonId.
        /// </summary>
        [Property(Column = "ButtonId")]
        public virtual string ButtonId
        {
            get { return _ButtonId; }
            set { _ButtonId = value; }
        }


        /// <summary>
        /// 按钮分类
        /// </summary>
        [Property(Column = "Class")]
        public virtual string Class
        {
            // C# allows a property named Class, and the attribute maps it to a column of the same
            // name.
            get { return _Class; }
            set { _Class = value; }
        }


        /// <summary>
        /// 编码
        /// </summary>
        [Property(Column = "Code")]
        public virtual string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }


        /// <summary>
        /// 名称
        /// </summary>
        [Property(Column = "Name")]
        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 触发事件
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
            // Nullable, so a button saved without an order keeps null, and any sort on this value
            // must decide where nulls fall.
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

    }
}
