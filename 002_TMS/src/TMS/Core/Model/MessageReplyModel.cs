/*
 * Pairs a message id and reply id with a receiver, reply content, remark and owner; no logic.
 */
namespace TMS.Core.Model
{
    public class MessageReplyModel
    {
        public long MessageId { get; set; }

        public long ReplyId { get; set; }

        public string Receiver { get; set; }

        public string ReplyContent { get; set; }

        public string Remark { get; set; }

        public string Owner { get; set; }
    }
}
