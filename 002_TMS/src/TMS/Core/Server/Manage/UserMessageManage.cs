/*
 * Serves mobile-side user messages and their replies. It lists valid messages with their reply
 * counts and lists the valid replies of one message. It also posts new messages, and posts replies
 * either to a message or to a user under a message. Reads resolve every user id they show to a
 * user name in one batch through GetUserNames and GetName, and turn dates into text for the result
 * models. Writes first check the input and the target message or user, returning a message string
 * when a check fails. Both reply paths save through AddReply on the instance's shared data
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMS.Core.DataService;
using TMS.Core.Model;

namespace TMS.Core.Server.Manage
{
    /// <summary>
    /// 手机端用户消息和回复. 消息和回复的 Owner 为发布人的用户编号(Sys_User.UserId)
    /// </summary>
    public class UserMessageManage
    {
        private Entities db = new Entities();

        /// <summary>回复类型: 回复消息</summary>
        public const int ReplyToMessage = 1;
        /// <summary>回复类型: 回复用户</summary>
        public const int ReplyToUser = 2;

        #region 查询
        /// <summary>
        /// 获取有效的消息列表, 带回复数
        /// </summary>
        /// <returns></returns>
        public IList<MessageModel> GetUserMessageList()
        {
            try
            {
                // The nested count takes only valid replies of each message, so replies that are
                // no longer valid do not add to MessageCount.
                var list = (from m in db.User_Message
                            where m.Status == (int)StatusEnum.IsValid
                            select new
                            {
                                Message = m,
                                Count = db.User_MessageReply.Count(r => r.MessageId == m.Id && r.Status == (int)StatusEnum.IsValid)
                            }).ToList();
                // The owner and creator ids of every message are resolved in one lookup.
                // CreateMessage sets both to the publisher, so duplicates are expected and
                // GetUserNames drops them.
                Dictionary<string, string> names = GetUserNames(list.Select(m => m.Message.Owner).Concat(list.Select(m => m.Message.CreatedBy)));
                // Unknown or null user ids give an empty name, and a null creation date gives an
                // empty date string.
                return list.Select(m => new MessageModel
                {
                    id = m.Message.Id,
                    MessageContent = m.Message.MessageContent,
                    Remark = m.Message.Remark,
                    Status = m.Message.Status,
                    MessageCount = m.Count,
                    Owner = m.Message.Owner,
                    OwnerName = GetName(names, m.Message.Owner),
                    CreatedBy = m.Message.CreatedBy,
                    CreatedByName = GetName(names, m.Message.CreatedBy),
                    CreatedDate = FormatDate(m.Message.CreatedDate)
                }).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据消息ID获取它的有效回复
        /// </summary>
        /// <param name="id">消息ID</param>
        /// <returns></returns>
        public IList<MessageReplyDTO> GetMessageReplyListByID(long id)
        {
            try
            {
                // Only valid replies are returned, and an unknown message id gives an empty list.
                List<User_MessageReply> list = db.User_MessageReply.Where(m => m.MessageId == id && m.Status == (int)StatusEnum.IsValid).ToList();
                // Both repliers and receivers are resolved, because ReplyName shows the receiver
                // and OwnerName the replier.
                Dictionary<string, string> names = GetUserNames(list.Select(m => m.Owner).Concat(list.Select(m => m.Receiver)));
                // A reply with no stored type is reported as ReplyToMessage.
                return list.Select(m => new MessageReplyDTO
                {
                    id = m.Id,
                    MessageId = m.MessageId,
                    ReplyName = GetName(names, m.Receiver),
                    ReplayType = m.ReplyType ?? ReplyToMessage,
                    ReplyContent = m.ReplyContent,
                    Remark = m.Remark,
                    Owner = m.Owner,
                    OwnerName = GetName(names, m.Owner),
                    CreatedDate = FormatDate(m.CreatedDate)
                }).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 发布
        /// <summary>
        /// 创建消息
        /// </summary>
        /// <param name="msg">MessageContent, Remark, Owner(发布人用户编号)</param>
        /// <returns>结果文字</returns>
        public string CreateMessage(MessageDTO msg)
        {
            try
            {
                // Content is checked first, so a null msg returns here and never reaches the user
                // query.
                if (msg == null || string.IsNullOrEmpty(msg.MessageContent))
                {
                    return "消息内容不能为空！";
                }
                // The publisher must be an existing user with valid status. The same id then
                // becomes both Owner and CreatedBy of the message.
                if (!db.Sys_User.Any(u => u.UserId == msg.Owner && u.Status == (int)StatusEnum.IsValid))
                {
                    return "用户不存在！";
                }
                User_Message message = new User_Message();
                message.MessageContent = msg.MessageContent;
                message.Remark = msg.Remark;
                message.Status = (int)StatusEnum.IsValid;
                message.Owner = msg.Owner;
                message.CreatedBy = msg.Owner;
                message.CreatedDate = DateTime.Now;
                db.User_Message.Add(message);
                db.SaveChanges();
                return "消息发布成功！";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据消息ID回复消息, 接收人为消息的发布人
        /// </summary>
        /// <param name="msg">MessageId, ReplyContent, Remark, Owner(回复人用户编号)</param>
        /// <returns>结果文字</returns>
        public string CreateMessageReplyByMsgID(MessageReplyModel msg)
        {
            try
            {
                if (msg == null || string.IsNullOrEmpty(msg.ReplyContent))
                {
                    return "回复内容不能为空！";
                }
                // Only a valid message can receive a reply. SingleOrDefault throws if more than
                // one row has this id.
                User_Message message = db.User_Message.SingleOrDefault(m => m.Id == msg.MessageId && m.Status == (int)StatusEnum.IsValid);
                if (message == null)
                {
                    return "消息不存在！";
                }
                // The receiver is the message's publisher, and no parent reply is linked.
                AddReply(msg, ReplyToMessage, message.Owner, null);
                return "回复成功！";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 在消息下回复用户
        /// </summary>
        /// <param name="msg">MessageId, ReplyId(所回复的回复), Receiver(接收人用户编号), ReplyContent, Remark, Owner(回复人用户编号)</param>
        /// <returns>结果文字</returns>
        public string CreateMessageReplyByUserID(MessageReplyModel msg)
        {
            try
            {
                if (msg == null || string.IsNullOrEmpty(msg.ReplyContent))
                {
                    return "回复内容不能为空！";
                }
                // Here the receiver comes from the caller and must not be empty. It is not checked
                // against the user table.
                if (string.IsNullOrEmpty(msg.Receiver))
                {
                    return "回复对象不能为空！";
                }
                // The message must still be valid, but the parent ReplyId is not checked against
                // stored replies.
                if (!db.User_Message.Any(m => m.Id == msg.MessageId && m.Status == (int)StatusEnum.IsValid))
                {
                    return "消息不存在！";
                }
                // A ReplyId of 0 or less is stored as null, so no parent reply is linked.
                AddReply(msg, ReplyToUser, msg.Receiver, msg.ReplyId > 0 ? (long?)msg.ReplyId : null);
                return "回复成功！";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds and saves one valid reply row. Callers choose its type, receiver and optional
        /// parent reply, and the replier becomes both Owner and CreatedBy. Content and the
        /// message's validity must already be checked by the caller.
        /// </summary>
        private void AddReply(MessageReplyModel msg, int replyType, string receiver, long? replyId)
        {
            User_MessageReply reply = new User_MessageReply();
            reply.MessageId = msg.MessageId;
            reply.ReplyId = replyId;
            reply.Receiver = receiver;
            reply.ReplyType = replyType;
            reply.ReplyContent = msg.ReplyContent;
            reply.Remark = msg.Remark;
            reply.Status = (int)StatusEnum.IsValid;
            reply.Owner = msg.Owner;
            reply.CreatedBy = msg.Owner;
            reply.CreatedDate = DateTime.Now;
            db.User_MessageReply.Add(reply);
            db.SaveChanges();
        }
        #endregion

        /// <summary>
        /// 用户编号 -> 用户名
        /// </summary>
        private Dictionary<string, string> GetUserNames(IEnumerable<string> userIds)
        {
            // Null, empty and duplicate ids are dropped before the query, which filters users by
            // this id list.
            List<string> ids = userIds.Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (Sys_User user in db.Sys_User.Where(u => ids.Contains(u.UserId)).ToList())
            {
                // The indexer overwrites, so a user id that appears twice keeps the last name read
                // instead of throwing as Add would.
                names[user.UserId] = user.UserName;
            }
            return names;
        }

        private static string GetName(Dictionary<string, string> names, string userId)
        {
            string name;
            // TryGetValue throws on a null key, so null is checked first. Ids missing from the map
            // give an empty string.
            return userId != null && names.TryGetValue(userId, out name) ? name : "";
        }

        private static string FormatDate(DateTime? date)
        {
            // Uses 24-hour time, so 9:05 pm becomes 21:05:00 in the time part. No value gives an
            // empty string.
            return date.HasValue ? date.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
        }
    }
}
