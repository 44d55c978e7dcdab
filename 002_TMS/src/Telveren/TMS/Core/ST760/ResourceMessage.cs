/*
 * Resource command whose payload is a single Base64Message named "Data"; Bytes reads and writes
 * that message's own Data directly.
 */
using Telveren.TMS.Core.Message;

namespace Telveren.TMS.Core.ST760
{
    public class ResourceMessage : RemoteBase
    {
        public ResourceMessage(string name) :
            base(name, new ResourceMessagePayload()) { }

        /// <summary>
        /// Casts Data to ResourceMessagePayload, so it relies on the constructor's payload still
        /// being in place.
        /// </summary>
        public byte[] Bytes
        {
            get
            {
                return ((ResourceMessagePayload)Data).Data.Data;
            }
            set
            {
                ((ResourceMessagePayload)Data).Data.Data = value;
            }
        }


        public class ResourceMessagePayload : MessageObject
        {

            [MsgPart]
            public Base64Message Data { get; set; }


            public ResourceMessagePayload()
            {
                Data = new Base64Message("Data");

            }

        }
    }
}
