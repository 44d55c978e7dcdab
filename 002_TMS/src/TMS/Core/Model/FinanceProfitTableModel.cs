/*
 * Maps rows of the Finance_ProfitTable table, where each row is one labelled item with its
 * current-period amount and its cumulative yearly amount. Both amounts are decimal?, so a missing
 * figure reads back as null rather than 0.
 */
using System;
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    /// <summary>
    /// Id is assigned by the database identity column when the row is inserted.
    /// </summary>
    [Class(Table = "Finance_ProfitTable")]
    public class FinanceProfitTableModel : BaseModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual Int64 Id { get; set; }

        /// <summary>
        /// 项目
        /// </summary>
        [Property(Column = "Project")] 
        public virtual string Project { get; set; }

        /// <summary>
        /// 本期数
        /// </summary>
        [Property(Column = "CurrentAmount")] 
        public virtual decimal? CurrentAmount { get; set; }

        /// <summary>
        /// 年累计
        /// </summary>
        [Property(Column = "Cumulativeyear")] 
        public virtual decimal? Cumulativeyear { get; set; }

    }
}
