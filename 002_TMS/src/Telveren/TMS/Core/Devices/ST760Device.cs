/*
 * Switches an ST760 device between remote and local mode through the assigned protocol instead of
 * opening or closing the socket. A flag set by Connect and Disconnect replaces the socket state,
 * so IsConnected reflects the last mode command. Protocol must be assigned before either call.
 */
using System;

namespace Telveren.TMS.Core.Devices
{
    public class ST760Device : Device
    {
        public bool _IsConnected { get; set; }

        #region Public Constructors

        public ST760Device(ISocket socket) : base(socket)
        {
            // The fixed seed yields the same sequence each time, so every instance gets the same
            // identifier: three numbers from 00 to 98 joined by hyphens.
            var r = new Random(4711);
            Identifier = r.Next(99).ToString("00") + "-" + r.Next(99).ToString("00") + "-" + r.Next(99).ToString("00");

        }

        #endregion Public Constructors

        #region Public Properties
        public string Identifier { get; set; }
        #endregion Public Properties

        #region Public Methods

        public override void Connect()
        {
            try
            {
                Protocol.SendCommand(Socket, "Remote");
                _IsConnected = true;
            }
            catch (Exception e)
            {
                _IsConnected = false;
                throw e;
            }
        }

        public override void Disconnect()
        {
            try
            {
                Protocol.SendCommand(Socket, "Local");
                _IsConnected = false;
            }
            catch (Exception e)
            {
                // The flag is cleared even when the Local command throws, so a failed disconnect
                // still reports not connected.
                _IsConnected = false;
                throw e;
            }
        }

        #endregion Public Methods

        public override bool IsConnected => _IsConnected;
    }
}
