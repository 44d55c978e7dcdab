namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 车辆预存款 (table Veh_LeftFee): Drv_LeftFee for a vehicle. Nothing here derives LeftAmounts
    /// from the other two amounts.
    /// </summary>
    public class Veh_LeftFee
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 车辆收入Id（Veh_IncomeFee.Id）
        /// </summary>
        public Nullable<long> VehicleIncomeId { get; set; }

        /// <summary>
        /// 车辆Id
        /// </summary>
        public Nullable<long> VehicleId { get; set; }

        /// <summary>
        /// 预留金额
        /// </summary>
        public Nullable<decimal> PreStoreAmounts { get; set; }

        /// <summary>
        /// 实际结款金额
        /// </summary>
        public Nullable<decimal> RealAmounts { get; set; }

        /// <summary>
        /// 尾款金额
        /// </summary>
        public Nullable<decimal> LeftAmounts { get; set; }

        /// <summary>
        /// 付款时间
        /// </summary>
        public Nullable<System.DateTime> PaymentDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Nullable<int> Status { get; set; }

        /// <summary>
        /// 所有者（公司Id）
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public Nullable<System.DateTime> CreatedDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string UpdatedBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
