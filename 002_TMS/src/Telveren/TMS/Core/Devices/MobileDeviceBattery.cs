/*
 * Battery device whose Connect only calls the base when the base reports no connection, and whose
 * text form is its socket's.
 */
namespace Telveren.TMS.Core.Devices
{
    public class MobileDeviceBattery : BatcomDevice
	{
		public string RssiInfo { get { return this.MacAddress + " - RSSI: " + this.RSSI.ToString(); } }

		public override void Connect()
		{
			if (!base.IsConnected)
				base.Connect();
		}
		public MobileDeviceBattery(ISocket socket) : base(socket) { }
		public override string ToString()
		{
			return base.Socket.ToString();
		}
	}
}
