namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 系统用户 (table Sys_User). Password is stored and compared as plain text; UserController
    /// strips it from the JSON it returns. Roles holds role ids joined with '|' (e.g. "10002|10003").
    /// </summary>
    public class Sys_User
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 登录名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 密码（明文）
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 手机号（也可用来登录）
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 角色编号，多个用 | 分隔
        /// </summary>
        public string Roles { get; set; }

        /// <summary>
        /// 上次登录时间
        /// </summary>
        public Nullable<System.DateTime> LastLoginDate { get; set; }

        /// <summary>
        /// 上次登录IP
        /// </summary>
        public string LastLoginIP { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 状态（1 可用、0 禁用）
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
