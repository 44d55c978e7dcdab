using System;
using TMS.Core;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Finance_BlanceSheet
    /// </summary>
   public class Finance_BlanceSheet
    {
        
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get;
            set;
        }
        /// <summary>
        /// 资产栏目
        /// </summary>
        public string Assets
        {
            // One row carries an asset line and a liability line side by side. Either side's text
            // and amounts may be empty independently of the other.
            get;
            set;
        }
        /// <summary>
        /// 资产编号
        /// </summary>
        public string AssetsLineNo
        {
            // Line numbers are strings, so ordering by them is ordinal and "10" sorts before "2".
            // Parse them as numbers before sorting rows.
            get;
            set;
        }
        /// <summary>
        /// 期初数
        /// </summary>
        public decimal? AssetsBeginYear
        {
            // Opening and closing figures are nullable and not totalled here. Subtracting a null
            // opening from a closing of 500 gives null, not 500.
            get;
            set;
        }
        /// <summary>
        /// 期末数
        /// </summary>
        public decimal? AssetsEndYear
        {
            get;
            set;
        }
        /// <summary>
        /// 负债和所有者权益
        /// </summary>
        public string Liabilities
        {
            get;
            set;
        }
        /// <summary>
        /// 负债编号
        /// </summary>
        public string LiabilitiesLineNo
        {
            get;
            set;
        }
        /// <summary>
        /// 期初数
        /// </summary>
        public decimal? LiabilitiesBeginYear
        {
            get;
            set;
        }
        /// <summary>
        /// 期末数
        /// </summary>
        public decimal? LiabilitiesEndYear
        {
            get;
            set;
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Units
        {
            // Units and the three signature names sit on every row rather than on a separate
            // header record.
            get;
            set;
        }
        /// <summary>
        /// 负责人:
        /// </summary>
        public string Boss
        {
            get;
            set;
        }
        /// <summary>
        /// 会计:
        /// </summary>
        public string Accounting
        {
            get;
            set;
        }
        /// <summary>
        /// 制表:
        /// </summary>
        public string Watchmaking
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get;
            set;
        }
        /// <summary>
        /// 状态（1保存、2提交、3审批、4作废、5完结）
        /// </summary>
        public int? Status
        {
            get;
            set;
        }
        /// <summary>
        /// 所有者
        /// </summary>
        public string Owner
        {
            get;
            set;
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreatedBy
        {
            get;
            set;
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime? CreatedDate
        {
            get;
            set;
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string UpdatedBy
        {
            get;
            set;
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? UpdatedDate
        {
            get;
            set;
        }
    }
}
