using System;
using System.Diagnostics;

namespace Telveren.TMS.Core.Devices
{
	#region IDevice 

	/// <summary>
	/// Generalized Device Definition
	/// </summary>
	public class Device : IDevice, ISocket
	{
		// Interfaces
		public ISocket Socket { get; set; }
		/// <summary>
		/// Must be set before SendCommand is called; the constructor leaves it unassigned.
		/// </summary>
		public IProtocol Protocol { get; set; }

		// Properties
		public virtual bool IsInRange { get; set; }
		/// <summary>
		/// The lookup key passed to the translator is the German yes/no word.
		/// </summary>
		public virtual string IsInRangeFormatted { get => Config.Translator.Translate((IsInRange ? "Ja" : "Nein")); }
		public virtual DateTime LastMessageTimestamp { get; set; }
		public virtual bool IsConnected { get => Socket.IsConnected; }


		/// <summary>
		/// Creates a device where the passed socket will be used. The protocol on the device will be invoked on the passed socket.
		/// </summary>
		/// <param name="socket">Socket to be used by the device to communicate.</param>
		public Device(ISocket socket)
		{
			Socket = socket;
			// Subscribed once per instance, so Socket must be non-null here and should not be
			// swapped afterwards without moving this handler.
			Socket.OnDisconnect += Socket_OnDisconnect;
		}

		// Low level Send / Receive
		public virtual void Connect() { Socket.Connect(); } // Connect the Socket
		public virtual void Disconnect() { Socket.Disconnect(); }  // Disconnect the Socket
		public virtual void Write(byte[] data) { Socket.Write(data); }

		// Protocol based messages
		public virtual object SendCommand(string cmd, params object[] parameters) { return Protocol.SendCommand(Socket, cmd, parameters); } // Send protocol defined cmd
		/// <summary>
		/// Exceptions from the protocol or from the cast are caught and logged, so callers get
		/// default(T) (null, 0 or false) and cannot tell a failure from a real default result.
		/// </summary>
		public virtual T SendCommand<T>(string cmd, params object[] parameters)
		{
			try
			{
				return (T)Protocol.SendCommand(Socket, cmd, parameters);
			}
			catch (Exception e)
			{
				Trace.TraceInformation($"SendCommand Exception: {e.Message}");
				return default(T);
			}
		}

		// Event Handling
		public event EventHandler<ReceiveEventArgs> OnReceive
		{
			// Handlers attach directly to the current Socket; replacing Socket afterwards leaves
			// them on the old one.
			add { Socket.OnReceive += value; }
			remove { Socket.OnReceive -= value; }
		}
		public event EventHandler<EventArgs> OnDisconnect
		{
			add { Socket.OnDisconnect += value; }
			remove { Socket.OnDisconnect -= value; }
		}

		// Private Event Functions
		public virtual void Socket_OnDisconnect(object sender, EventArgs e)
		{
		}
	}
	#endregion
}
