namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 驾驶员信息 (table Drv_DriverInfo); the columns of Model/DrvDriverInfoModel.cs.
    /// VehicleNumber is what the driver income and arrears records call DriverNumber.
    /// </summary>
    public class Drv_DriverInfo
    {
        /// <summary>
        /// 客户序号
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 被挂靠人姓名
        /// </summary>
        public string CheZhuName { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string VehicleNumber { get; set; }

        /// <summary>
        /// 法人联系方式
        /// </summary>
        public string CheZhuPhone1 { get; set; }

        /// <summary>
        /// 商务联系方式
        /// </summary>
        public string CheZhuPhone2 { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public string VehicleType { get; set; }

        /// <summary>
        /// 底盘号
        /// </summary>
        public string ChassisNo { get; set; }

        /// <summary>
        /// 驾驶证号
        /// </summary>
        public string DriverLicenseNo { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// 驾驶员手机号
        /// </summary>
        public string DriverPhone1 { get; set; }

        /// <summary>
        /// 驾驶员其他联系方式
        /// </summary>
        public string DriverPhone2 { get; set; }

        /// <summary>
        /// 初次领证日期
        /// </summary>
        public Nullable<System.DateTime> FirstLicensingDate { get; set; }

        /// <summary>
        /// 准驾车型
        /// </summary>
        public string PermissionToDrive { get; set; }

        /// <summary>
        /// 驾驶证有效期起始
        /// </summary>
        public Nullable<System.DateTime> DriverLicenseValidDateStart { get; set; }

        /// <summary>
        /// 驾驶证有效期结束
        /// </summary>
        public Nullable<System.DateTime> DriverLicenseValidDateEnd { get; set; }

        /// <summary>
        /// 从业资格证号
        /// </summary>
        public string DocumentNo { get; set; }

        /// <summary>
        /// 上岗证
        /// </summary>
        public string QualificationNo { get; set; }

        /// <summary>
        /// 从业资格证类型
        /// </summary>
        public string QualificationType { get; set; }

        /// <summary>
        /// 从业资格证初次领照日期
        /// </summary>
        public Nullable<System.DateTime> QualificationFirstLicenseDate { get; set; }

        /// <summary>
        /// 从业资格证有效期起始
        /// </summary>
        public Nullable<System.DateTime> QualificationDateStart { get; set; }

        /// <summary>
        /// 从业资格证有效期结束
        /// </summary>
        public Nullable<System.DateTime> QualificationDateEnd { get; set; }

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
