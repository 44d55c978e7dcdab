/*
 * Carries a received byte array to event handlers, with Data holding the array passed in.
 */
using System;

namespace Telveren.TMS.Core
{
    public class ReceiveEventArgs : EventArgs
    {
        public byte[] Data { get; set; }
        public ReceiveEventArgs(byte[] data)
        {
            Data = data;
        }
    }
}
