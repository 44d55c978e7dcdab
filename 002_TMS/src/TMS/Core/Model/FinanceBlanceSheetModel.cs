/*
 * Maps rows of the Finance_BlanceSheet table through NHibernate mapping attributes, one column per
 * property. Each row holds one asset line and one liability line side by side. Each line has a
 * label, a line number, an opening amount and a closing amount. The company name, responsible
 * person, accountant and preparer sit on the same row as these figures.
 */
using System;
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    /// <summary>
    /// Id is generated by the database identity column on insert. Amounts are decimal?, so a blank
    /// cell stays null and is distinct from 0, and a total must decide how to treat null. Line
    /// numbers are strings, so ordering by them is lexical: "10" sorts before "2" unless the caller
    /// converts them to numbers first. Properties are virtual for NHibernate proxies.
    /// </summary>
    [Class(Table = "Finance_BlanceSheet")]
    public class FinanceBlanceSheetModel : BaseModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        [Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual Int64 Id { get; set; }

        /// <summary>
        /// 资产
        /// </summary>
        [Property(Column = "Assets")] 
        public virtual string Assets { get; set; }

        /// <summary>
        /// 资产行次
        /// </summary>
        [Property(Column = "AssetsLineNo")] 
        public virtual string AssetsLineNo { get; set; }

        /// <summary>
        /// 资产期初
        /// </summary>
        [Property(Column = "AssetsBeginYear")] 
        public virtual decimal? AssetsBeginYear { get; set; }

        /// <summary>
        /// 资产期末
        /// </summary>
        [Property(Column = "AssetsEndYear")] 
        public virtual decimal? AssetsEndYear { get; set; }

        /// <summary>
        /// 负债
        /// </summary>
        [Property(Column = "Liabilities")] 
        public virtual string Liabilities { get; set; }

        /// <summary>
        /// 负债行次
        /// </summary>
        [Property(Column = "LiabilitiesLineNo")] 
        public virtual string LiabilitiesLineNo { get; set; }

        /// <summary>
        /// 负债期初
        /// </summary>
        [Property(Column = "LiabilitiesBeginYear")] 
        public virtual decimal? LiabilitiesBeginYear { get; set; }

        /// <summary>
        /// 负债期末
        /// </summary>
        [Property(Column = "LiabilitiesEndYear")] 
        public virtual decimal? LiabilitiesEndYear { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        [Property(Column = "Units")] 
        public virtual string Units { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        [Property(Column = "Boss")] 
        public virtual string Boss { get; set; }

        /// <summary>
        /// 会计
        /// </summary>
        [Property(Column = "Accounting")] 
        public virtual string Accounting { get; set; }

        /// <summary>
        /// 制表人
        /// </summary>
        [Property(Column = "Watchmaking")] 
        public virtual string Watchmaking { get; set; }

    }
}
