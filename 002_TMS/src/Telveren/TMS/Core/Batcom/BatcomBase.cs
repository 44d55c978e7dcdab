/*
 * Wraps one command frame: a command byte, a length byte and a nested payload message, with
 * serialization and parsing handled by the MessageObject base through the MsgPart-marked
 * properties. Before serialization, CalcSize fills Length from the message size. Parse accepts
 * input only when it matches this instance's CMD, so CMD must be set through a constructor first.
 */
using Telveren.TMS.Core.Message;

namespace Telveren.TMS.Core.Batcom
{
    public class BatcomBase : MessageObject
    {
        [MsgPart]
        public byte CMD { get; set; }

        [MsgPart(BeforeSerialzeFunc = "CalcSize")]
        public byte Length { get; set; }

        [MsgPart]
        public MessageObject Data { get; set; }

        public void CalcSize()
        {
            // The cast keeps only the low 8 bits in the default unchecked context, so a size of
            // 300 becomes 44.
            Length = (byte)Size;
        }

        public T GetData<T>()
        {
            // Going through object lets any T be requested; a Data of another type throws
            // InvalidCastException.
            return (T)(object)Data;
        }

        public BatcomBase()
        {
            CMD = 0;
            Data = null;
        }

        public BatcomBase(byte cmd)
        {
            CMD = cmd;
            Data = null;
        }

        public BatcomBase(byte cmd, MessageObject data)
        {
            CMD = cmd;
            Data = data;
        }

        public override bool Parse(byte[] array)
        {
            bool successful = false;

            // Checks byte 0 against CMD and byte 1 as the declared length; a null array throws
            // here.
            if (array.Length >= 2 && CMD == array[0])
            {
                // Example: with CMD 5, {5, 4, a, b} passes (4 ≥ 4) and reaches base parsing, while
                // {5, 6, a, b} returns false.
                if (array.Length >= array[1])
                {
                    successful = base.Parse(array);
                }
            }

            return successful;
        }

        public override string ToString()
        {
            return GetType().Name + $"(CMD: {CMD} - Lenght: {Length} - Data: {(Data == null ? "#NULL#" : Data.ToString())})";
        }
    }
}
