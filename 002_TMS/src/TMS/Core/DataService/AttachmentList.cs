namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 附件记录 (table AttachmentList); the columns of Model/AttachmentListModel.cs. AttachmentManage reads it.
    /// </summary>
    public class AttachmentList
    {
        /// <summary>
        /// 自增长主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 车辆进厂Id
        /// </summary>
        public Nullable<long> VehicleInFoID { get; set; }

        /// <summary>
        /// 附件链接
        /// </summary>
        public string AttachmentUrl { get; set; }

        /// <summary>
        /// 附件类型
        /// </summary>
        public Nullable<int> AttachmentType { get; set; }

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
