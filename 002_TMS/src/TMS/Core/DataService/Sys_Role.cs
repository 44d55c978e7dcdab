namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 角色 (table Sys_Role). RoleId is the code that Sys_User.Roles and Sys_Privilege.RoleId refer to;
    /// the WinForms client treats RoleId 10000/10001/10002 with Owner 10000 as administrators.
    /// </summary>
    public class Sys_Role
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 角色编号
        /// </summary>
        public string RoleId { get; set; }

        /// <summary>
        /// 角色名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 状态（1 可用）
        /// </summary>
        public Nullable<int> Status { get; set; }

        /// <summary>
        /// 所属公司Id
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
