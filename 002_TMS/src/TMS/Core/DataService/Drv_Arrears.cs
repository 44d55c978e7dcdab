namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 驾驶员积欠 (table Drv_Arrears): Veh_Arrears with the vehicle replaced by a driver. One row per
    /// payment against the arrears of one Drv_IncomeFee row (DriverIncomeId).
    /// </summary>
    public class Drv_Arrears
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 驾驶员收入Id（Drv_IncomeFee.Id）
        /// </summary>
        public Nullable<long> DriverIncomeId { get; set; }

        /// <summary>
        /// 驾驶员Id
        /// </summary>
        public Nullable<long> DriverId { get; set; }

        /// <summary>
        /// 驾驶员车牌号
        /// </summary>
        public string DriverNumber { get; set; }

        /// <summary>
        /// 驾驶员姓名
        /// </summary>
        public string DriverOwnerName { get; set; }

        /// <summary>
        /// 手机1
        /// </summary>
        public string DriverOwnerMobile1 { get; set; }

        /// <summary>
        /// 手机2
        /// </summary>
        public string DriverOwnerMobile2 { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string DriverOwnerAddress { get; set; }

        /// <summary>
        /// 收费项目编码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 收费项目名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public Nullable<System.DateTime> StartDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public Nullable<System.DateTime> EndDate { get; set; }

        /// <summary>
        /// 付款日期
        /// </summary>
        public Nullable<System.DateTime> PaymentDate { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        public Nullable<decimal> ShouldAmounts { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public Nullable<decimal> RealAmounts { get; set; }

        /// <summary>
        /// 积欠金额
        /// </summary>
        public Nullable<decimal> ArrearsAmounts { get; set; }

        /// <summary>
        /// 本次还欠金额
        /// </summary>
        public Nullable<decimal> PaymentArrears { get; set; }

        /// <summary>
        /// 收款方式
        /// </summary>
        public string IncomeState { get; set; }

        /// <summary>
        /// 业务员
        /// </summary>
        public string BUUser { get; set; }

        /// <summary>
        /// 收据编号
        /// </summary>
        public string ReceiptNumber { get; set; }

        /// <summary>
        /// 积欠单号
        /// </summary>
        public string ArrearsNumber { get; set; }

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
