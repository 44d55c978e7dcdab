/*
 * Frames a command message as the command text bytes, then the Data message, then space, CR and
 * LF. The two fixed parts check incoming bytes in their setters instead of storing them.
 */
using Telveren.TMS.Core.Message;
using System;

namespace Telveren.TMS.Core.ST760
{
    public class RemoteBase : MessageObject
    {
        public static Byte[] ToBytes(string data)
        {
            return System.Text.Encoding.UTF8.GetBytes(data);

        }

        public static string ToString(Byte[] data)
        {
            return System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
        }


        Byte[] _CMD { get; set; }

        [MsgPart]
        public Byte[] CMD
        {
            get
            {
                return _CMD;
            }
            set
            {
                // Stores nothing; the assigned bytes must start with the current command, else
                // parsing fails.
                if (MessageObject.SearchBytes(value, CMD) != 0)
                    throw new Exception(Config.Translator.Translate("CMD not equal"));
            }
        }

        [MsgPart]
        public MessageObject Data { get; set; }

        [MsgPart]
        public Byte[] SpaceCRLF
        {

            get
            {
                // Builds a new three-byte array on each read, so callers cannot change the
                // terminator.
                return new Byte[] { (byte)' ', (byte)'\r', (byte)'\n' };
            }
            set
            {
                if (MessageObject.SearchBytes(value, SpaceCRLF) != 0)
                    throw new Exception(Config.Translator.Translate("End not equal"));
            }
        }

        public override string ToString()
        {
            return ToString(CMD);
        }

        public RemoteBase(string cmd, MessageObject data = null)
        {
            _CMD = ToBytes(cmd);
            Data = data;
        }

        public override bool Parse(byte[] array)
        {
            bool retVal = false;
            // Pre-check before the full parse: the bytes must start with the command and contain
            // the terminator after the first byte; otherwise false is returned and the state is
            // untouched.
            if (MessageObject.SearchBytes(array, CMD) == 0)
            {
                if (MessageObject.SearchBytes(array, SpaceCRLF) > 0)
                {

                    retVal = base.Parse(array);
                }
            }
            return retVal;
        }

    }
}
