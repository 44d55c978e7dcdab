using System;
using TMS.Core;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Finance_FixedaAssets
    /// </summary>
   public class Finance_FixedaAssets
    {
        
        /// <summary>
        /// id
        /// </summary>
        public long id
        {
            // Property names here mix lower case (id, name, price) with Pascal case. Reflection or
            // case-sensitive column mapping must use them exactly as written.
            get;
            set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string name
        {
            get;
            set;
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public string brand
        {
            get;
            set;
        }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string SpecificationsModel
        {
            get;
            set;
        }
        /// <summary>
        /// 存放地点
        /// </summary>
        public string cunfangdidian
        {
            get;
            set;
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit
        {
            get;
            set;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? Count
        {
            // Count is decimal, so fractional quantities are accepted.
            get;
            set;
        }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal? price
        {
            get;
            set;
        }
        /// <summary>
        /// 总价
        /// </summary>
        public decimal? Total
        {
            // Total is stored, not computed, so changing Count or price leaves it as it was. For
            // Count 3 and price 1200.50, a consistent Total is 3601.50.
            get;
            set;
        }
        /// <summary>
        /// 购买日期
        /// </summary>
        public DateTime? PayDate
        {
            get;
            set;
        }
        /// <summary>
        /// 使用人
        /// </summary>
        public string shiyongren
        {
            get;
            set;
        }
        /// <summary>
        /// 经办人
        /// </summary>
        public string opName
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
        /// 状态
        /// </summary>
        public int? Status
        {
            // Status has no code list on this class, unlike the records that list 1 to 5. The same
            // numbers are not shown to apply here.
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
        /// 修改日期
        /// </summary>
        public DateTime? UpdatedDate
        {
            get;
            set;
        }
    }
}
