namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 消息回复 (table User_MessageReply): a reply to a User_Message (ReplyType 1) or to a user
    /// under it (ReplyType 2, Receiver is that user's UserId, ReplyId the reply answered).
    /// Owner and CreatedBy hold the replier's Sys_User.UserId.
    /// </summary>
    public class User_MessageReply
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 所回复的消息
        /// </summary>
        public Nullable<long> MessageId { get; set; }

        /// <summary>
        /// 所回复的回复
        /// </summary>
        public Nullable<long> ReplyId { get; set; }

        /// <summary>
        /// 接收人(用户编号)
        /// </summary>
        public string Receiver { get; set; }

        /// <summary>
        /// 回复类型: 1 回复消息, 2 回复用户
        /// </summary>
        public Nullable<int> ReplyType { get; set; }

        /// <summary>
        /// 回复内容
        /// </summary>
        public string ReplyContent { get; set; }

        public string Remark { get; set; }

        public Nullable<int> Status { get; set; }

        public string Owner { get; set; }

        public string CreatedBy { get; set; }

        public Nullable<System.DateTime> CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
