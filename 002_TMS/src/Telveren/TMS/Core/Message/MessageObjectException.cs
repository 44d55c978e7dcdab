/*
 * Carries parse failures from MessageObject; BackupException holds the error raised while
 * restoring the previous bytes, which makes Parse rethrow instead of returning false.
 */
using System;

namespace Telveren.TMS.Core.Message
{
    public class MessageObjectException : Exception
    {
        public Exception BackupException { get; set; } = null;
        public MessageObjectException() : base()
        {
        }
        public MessageObjectException(string message) : base(message)
        {
        }
        public MessageObjectException(string message, Exception innerException) : base(message, innerException)
        {
        }
        public MessageObjectException(string message, Exception innerException, Exception backupException) : base(message, innerException)
        {
            this.BackupException = backupException;
        }
    }
}
