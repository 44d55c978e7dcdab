/*
 * Maps rows of the Sys_ErrorLog table through NHibernate mapping attributes, one column per
 * property. A row records when and where an entry arose, its type, level, code, message and a
 * free-text description. The class assigns no defaults, so a caller must set Date itself.
 */
using System;
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    /// <summary>
    /// Id comes from the database identity column on insert. Level is int?, so it accepts null and
    /// any integer, and nothing here keeps it within the documented levels. Members are virtual so
    /// NHibernate can proxy them.
    /// </summary>
    [Class(Table = "Sys_ErrorLog")]
    public class ErrorLogModel : BaseModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual Int64 Id { get; set; }

        /// <summary>
        /// 日志时间
        /// </summary>
        [Property(Column = "Date")] 
        public virtual DateTime? Date { get; set; }

        /// <summary>
        /// 日志类型
        /// </summary>
        [Property(Column = "Type")] 
        public virtual string Type { get; set; }

        /// <summary>
        /// 日志级别：1：Info，2：Warn，3：Error，4：Fatal
        /// </summary>
        [Property(Column = "Level")] 
        public virtual int? Level { get; set; }

        /// <summary>
        /// 日志来源
        /// </summary>
        [Property(Column = "Source")] 
        public virtual string Source { get; set; }

        /// <summary>
        /// 日志代码
        /// </summary>
        [Property(Column = "Code")] 
        public virtual string Code { get; set; }

        /// <summary>
        /// 日志信息
        /// </summary>
        [Property(Column = "Message")] 
        public virtual string Message { get; set; }

        /// <summary>
        /// 日志开发人员描述
        /// </summary>
        [Property(Column = "Description")] 
        public virtual string Description { get; set; }

    }
}
