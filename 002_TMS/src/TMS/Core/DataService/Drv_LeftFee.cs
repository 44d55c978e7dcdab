using System;
using TMS.Core;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Drv_LeftFee
    /// </summary>
   public class Drv_LeftFee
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
        /// 司机应走账ID
        /// </summary>
        public long? DriverIncomeId
        {
            // Nullable, so a record can exist without a linked income entry.
            get;
            set;
        }
        /// <summary>
        /// 车队司机ID
        /// </summary>
        public long? DriverId
        {
            get;
            set;
        }
        /// <summary>
        /// 预留金额
        /// </summary>
        public decimal? PreStoreAmounts
        {
            get;
            set;
        }
        /// <summary>
        /// 实际结款金额
        /// </summary>
        public decimal? RealAmounts
        {
            get;
            set;
        }
        /// <summary>
        /// 尾款金额
        /// </summary>
        public decimal? LeftAmounts
        {
            // All three amounts are nullable and set independently. Nothing here derives
            // LeftAmounts from PreStoreAmounts and RealAmounts, so null means not recorded rather
            // than zero.
            get;
            set;
        }
        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime PaymentDate
        {
            // Unlike the other dates, PaymentDate is not nullable. An unset value reads as
            // DateTime.MinValue rather than null, so test for that instead of HasValue.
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
        /// 修改日期
        /// </summary>
        public DateTime? UpdatedDate
        {
            get;
            set;
        }
    }
}
