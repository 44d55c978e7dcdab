/*
 * Represents a stored message with its id, status, count, owner and creator names as plain
 * properties.
 */
namespace TMS.Core.Model
{
    public class MessageModel
    {
        public long id { get; set; }

        public string MessageContent { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// Nullable, so an unset status stays null instead of reading as 0.
        /// </summary>
        public int? Status { get; set; }

        public int MessageCount { get; set; }

        public string Owner { get; set; }

        public string OwnerName { get; set; }

        public string CreatedBy { get; set; }

        public string CreatedByName { get; set; }

        public string CreatedDate { get; set; }
    }
}
