namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 用户消息 (table User_Message): a message posted from the phone app (TMSPhoneService.CreateMessage);
    /// Owner and CreatedBy hold the poster's Sys_User.UserId. UserMessageManage reads and writes it.
    /// </summary>
    public class User_Message
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string MessageContent { get; set; }

        public string Remark { get; set; }

        public Nullable<int> Status { get; set; }

        public string Owner { get; set; }

        public string CreatedBy { get; set; }

        public Nullable<System.DateTime> CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
