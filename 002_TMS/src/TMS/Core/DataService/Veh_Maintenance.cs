namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 车辆维护信息 (table Veh_Maintenance), posted whole to VehMaintenanceController. Like Veh_Service
    /// it names the vehicle by VehicleNumber and its owner by CheZhuName, the two columns
    /// VehMaintenanceManage filters on; the maintenance columns are assumed.
    /// </summary>
    public class Veh_Maintenance
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string VehicleNumber { get; set; }

        /// <summary>
        /// 车主姓名
        /// </summary>
        public string CheZhuName { get; set; }

        /// <summary>
        /// 维护日期
        /// </summary>
        public Nullable<System.DateTime> MaintenanceDate { get; set; }

        /// <summary>
        /// 维护内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 维护费用
        /// </summary>
        public Nullable<decimal> Fee { get; set; }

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
