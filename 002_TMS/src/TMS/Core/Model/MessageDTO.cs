/*
 * Carries a message's content, remark and owner as three plain settable strings.
 */
namespace TMS.Core.Model
{
    public class MessageDTO
    {
        public string MessageContent { get; set; }

        public string Remark { get; set; }

        public string Owner { get; set; }
    }
}
