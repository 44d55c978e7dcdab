namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 保险办理记录 (table Veh_IPrefessional): one row per insurance/tax transaction, the sibling of
    /// Veh_CheckPrefessional. Note the tax amount is VSTTaxPrice here but VSTaxPrice on Veh_Insurance.
    /// </summary>
    public class Veh_IPrefessional
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 车辆收入Id（Veh_IncomeFee.Id）
        /// </summary>
        public Nullable<long> IncomeId { get; set; }

        /// <summary>
        /// 车辆Id
        /// </summary>
        public Nullable<long> VehicleId { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string Veh_VehicleNumber { get; set; }

        /// <summary>
        /// 办理日期
        /// </summary>
        public Nullable<System.DateTime> Veh_IWorkDate { get; set; }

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
        public Nullable<decimal> VSTTaxPrice { get; set; }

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
