namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 营运证 (table Veh_OperatLicense): the columns XCIYGTManage inserts. OnLineDate here is
    /// OnlineDate on Veh_OperationProfessional, and OperatNumber is its OperationNumber.
    /// </summary>
    public class Veh_OperatLicense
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
        /// 营运证编码
        /// </summary>
        public string OperatNumber { get; set; }

        /// <summary>
        /// 车主姓名
        /// </summary>
        public string OwnerName { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string VehicleNumber { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        public string VehicleColor { get; set; }

        /// <summary>
        /// 道路运输证号
        /// </summary>
        public string TransNumber { get; set; }

        /// <summary>
        /// 经营许可证号
        /// </summary>
        public string BusiLicenseNo { get; set; }

        /// <summary>
        /// 经济类型
        /// </summary>
        public string EconomicType { get; set; }

        /// <summary>
        /// 车辆类型（Sys_Dictionary VehicleType 的 ItemCode）
        /// </summary>
        public string VehicleType { get; set; }

        /// <summary>
        /// 吨（座）位
        /// </summary>
        public Nullable<decimal> Tonnage { get; set; }

        /// <summary>
        /// 车长
        /// </summary>
        public Nullable<int> VehicleLong { get; set; }

        /// <summary>
        /// 车宽
        /// </summary>
        public Nullable<int> VehicleWidth { get; set; }

        /// <summary>
        /// 车高
        /// </summary>
        public Nullable<int> VehicleHeight { get; set; }

        /// <summary>
        /// 经营范围
        /// </summary>
        public string BusiScope { get; set; }

        /// <summary>
        /// 核发机构
        /// </summary>
        public string IssueOrg { get; set; }

        /// <summary>
        /// 发证日期
        /// </summary>
        public Nullable<System.DateTime> IssueDate { get; set; }

        /// <summary>
        /// 流程编号
        /// </summary>
        public string ProcessNum { get; set; }

        /// <summary>
        /// 营运证有效开始日期
        /// </summary>
        public Nullable<System.DateTime> VaildDateStart { get; set; }

        /// <summary>
        /// 营运证有效截止日期
        /// </summary>
        public Nullable<System.DateTime> VaildDateEnd { get; set; }

        /// <summary>
        /// 产权证注册日期
        /// </summary>
        public Nullable<System.DateTime> PLRegisterDate { get; set; }

        /// <summary>
        /// 上线日期
        /// </summary>
        public Nullable<System.DateTime> OnLineDate { get; set; }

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
