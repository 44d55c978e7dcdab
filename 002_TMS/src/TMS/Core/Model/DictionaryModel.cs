/*
 * Maps rows of the Sys_Dictionary table through NHibernate mapping attributes, with each property
 * bound to the column of the same name. A single row carries both a dictionary's type, code and
 * name and one item's code and name.
 */
using System;
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    /// <summary>
    /// The identity generator lets the database assign Id on insert, so a new instance holds 0
    /// until it is saved. Properties are virtual so NHibernate can build proxies over the class.
    /// </summary>
    [Class(Table = "Sys_Dictionary")]
    public class DictionaryModel : BaseModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual Int64 Id { get; set; }

        /// <summary>
        /// 字典类型
        /// </summary>
        [Property(Column = "DictType")] 
        public virtual string DictType { get; set; }

        /// <summary>
        /// 词典编码
        /// </summary>
        [Property(Column = "DictCode")] 
        public virtual string DictCode { get; set; }

        /// <summary>
        /// 字典名称
        /// </summary>
        [Property(Column = "DictName")] 
        public virtual string DictName { get; set; }

        /// <summary>
        /// 选项代码
        /// </summary>
        [Property(Column = "ItemCode")] 
        public virtual string ItemCode { get; set; }

        /// <summary>
        /// 选项名称
        /// </summary>
        [Property(Column = "ItemName")] 
        public virtual string ItemName { get; set; }

    }
}
