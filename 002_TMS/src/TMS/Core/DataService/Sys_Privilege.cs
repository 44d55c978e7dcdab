namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 功能权限 (table Sys_Privilege); the columns of Model/PrivilegeModel.cs. According "1" grants
    /// AccessValue to RoleId, "2" to UserId; AccessValue holds Sys_Menu.MenuId values joined with '|'.
    /// </summary>
    public class Sys_Privilege
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 应用Id
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// 授权依据（1 按角色、2 按用户）
        /// </summary>
        public string According { get; set; }

        /// <summary>
        /// 角色编号
        /// </summary>
        public string RoleId { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 可访问的菜单编号，多个用 | 分隔
        /// </summary>
        public string AccessValue { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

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
