namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 营运证办理记录 (table Veh_OperationProfessional): one row per operating licence
    /// transaction, the sibling of Veh_CheckPrefessional.
    /// </summary>
    public class Veh_OperationProfessional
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
        public Nullable<System.DateTime> Veh_OLWorkDate { get; set; }

        /// <summary>
        /// 流程编号
        /// </summary>
        public string ProcessNum { get; set; }

        /// <summary>
        /// 营运证号
        /// </summary>
        public string OperationNumber { get; set; }

        /// <summary>
        /// 经营许可证号
        /// </summary>
        public string BusiLicenseNo { get; set; }

        /// <summary>
        /// 所属运管站
        /// </summary>
        public string IssueOrg { get; set; }

        /// <summary>
        /// 上线日期
        /// </summary>
        public Nullable<System.DateTime> OnlineDate { get; set; }

        /// <summary>
        /// 有效期开始日期
        /// </summary>
        public Nullable<System.DateTime> VaildDateStart { get; set; }

        /// <summary>
        /// 有效期截止日期
        /// </summary>
        public Nullable<System.DateTime> VaildDateEnd { get; set; }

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
