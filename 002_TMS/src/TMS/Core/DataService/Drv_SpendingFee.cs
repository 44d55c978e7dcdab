using System;
using TMS.Core;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Drv_SpendingFee
    /// </summary>
   public class Drv_SpendingFee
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
        /// 车队司机ID
        /// </summary>
        public long? DriverId
        {
            get;
            set;
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string DriverNumber
        {
            get;
            set;
        }
        /// <summary>
        /// 司机姓名
        /// </summary>
        public string DriverOwnerName
        {
            // Driver name, phones and address are held on this record next to DriverId. Nothing
            // here keeps them matching the driver that DriverId points to.
            get;
            set;
        }
        /// <summary>
        /// 联系电话1
        /// </summary>
        public string DriverOwnerMobile1
        {
            get;
            set;
        }
        /// <summary>
        /// 联系电话2
        /// </summary>
        public string DriverOwnerMobile2
        {
            get;
            set;
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string DriverOwnerAddress
        {
            get;
            set;
        }
        /// <summary>
        /// 扣款项编号
        /// </summary>
        public string ItemCode
        {
            get;
            set;
        }
        /// <summary>
        /// 扣款项名称
        /// </summary>
        public string ItemName
        {
            get;
            set;
        }
        /// <summary>
        /// 扣款开始日期
        /// </summary>
        public DateTime? StartDate
        {
            // StartDate and EndDate are both optional. Nothing checks that StartDate is on or
            // before EndDate, or that both are set together.
            get;
            set;
        }
        /// <summary>
        /// 扣款截至日期
        /// </summary>
        public DateTime? EndDate
        {
            get;
            set;
        }
        /// <summary>
        /// 扣款日期
        /// </summary>
        public DateTime? PaymentDate
        {
            get;
            set;
        }
        /// <summary>
        /// 扣款金额
        /// </summary>
        public decimal? SpendingAmounts
        {
            // Null means no amount was entered. With C# lifted operators a null amount makes a sum
            // null (null + 5 gives null), so it is not the same as 0.
            get;
            set;
        }
        /// <summary>
        /// 扣款状态（保存、审批、扣款中、扣款完成）
        /// </summary>
        public string SpendingState
        {
            // SpendingState is free text tracking the deduction's own progress, kept apart from
            // the integer Status. This class does not keep the two in step.
            get;
            set;
        }
        /// <summary>
        /// 录入人
        /// </summary>
        public string BUUser
        {
            get;
            set;
        }
        /// <summary>
        /// 扣款单编号
        /// </summary>
        public string SpendingNumber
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
