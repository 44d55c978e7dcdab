namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 车辆保险 (table Veh_Insurance): the current compulsory insurance (TFI, 交强险), commercial
    /// insurance (BI, 商业险) and vehicle and vessel tax (VST, 车船税) of one vehicle. TFICompany and BICompany
    /// are ItemCode values of the Sys_Dictionary entries with DictCode "InsuranceCompany".
    /// </summary>
    public class Veh_Insurance
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 车辆Id
        /// </summary>
        public Nullable<long> VehicleId { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string VehicleNumber { get; set; }

        /// <summary>
        /// 流程编号
        /// </summary>
        public string ProcessNum { get; set; }

        /// <summary>
        /// 交强险公司
        /// </summary>
        public string TFICompany { get; set; }

        /// <summary>
        /// 交强险保单号
        /// </summary>
        public string TFINumber { get; set; }

        /// <summary>
        /// 交强险付款方式
        /// </summary>
        public string TFIPayMethod { get; set; }

        /// <summary>
        /// 交强险开始日期
        /// </summary>
        public Nullable<System.DateTime> TFIStartDate { get; set; }

        /// <summary>
        /// 交强险截止日期
        /// </summary>
        public Nullable<System.DateTime> TFIEndDate { get; set; }

        /// <summary>
        /// 交强险金额
        /// </summary>
        public Nullable<decimal> TFIPrice { get; set; }

        /// <summary>
        /// 商业险公司
        /// </summary>
        public string BICompany { get; set; }

        /// <summary>
        /// 商业险保单号
        /// </summary>
        public string BINumber { get; set; }

        /// <summary>
        /// 商业险付款方式
        /// </summary>
        public string BIPayMethod { get; set; }

        /// <summary>
        /// 商业险开始日期
        /// </summary>
        public Nullable<System.DateTime> BIStartDate { get; set; }

        /// <summary>
        /// 商业险截止日期
        /// </summary>
        public Nullable<System.DateTime> BIEndDate { get; set; }

        /// <summary>
        /// 商业险金额
        /// </summary>
        public Nullable<decimal> BIPrice { get; set; }

        /// <summary>
        /// 车船税开始日期
        /// </summary>
        public Nullable<System.DateTime> VSTStartDate { get; set; }

        /// <summary>
        /// 车船税截止日期
        /// </summary>
        public Nullable<System.DateTime> VSTEndDate { get; set; }

        /// <summary>
        /// 车船税金额
        /// </summary>
        public Nullable<decimal> VSTaxPrice { get; set; }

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
