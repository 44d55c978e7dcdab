/*
 * Holds one reply with its own id, reply type, content and owner, as plain properties.
 */
namespace TMS.Core.Model
{
    public class MessageReplyDTO
    {
        public long id { get; set; }

        /// <summary>
        /// Nullable, so a reply can exist without a message id.
        /// </summary>
        public long? MessageId { get; set; }

        public string ReplyName { get; set; }   

        public int ReplayType{ get; set; }

        public string ReplyContent { get; set; }

        public string Remark { get; set; }

        public string Owner { get; set; }

        public string OwnerName { get; set; }

        public string CreatedDate { get; set; }
    }
}
