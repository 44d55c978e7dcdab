/*
 * Drives a battery-monitoring controller over an ISocket using named commands. SendCommand maps
 * each command name to a numeric register and a KeyValueMsg value type, passes the
 * request/response pair to Talk, and converts the raw reply into scaled numbers, TimeSpans,
 * DateTimes, strings or flags. Talk runs one exchange at a time under the Sync lock, writes the
 * request in 20-byte pieces and blocks on the shared MRE until the response object raises
 * OnReceive, retrying on timeout. Bit toggles, the lower cell count and characteristic IDs call
 * SendCommand recursively, so one command can mean several exchanges. Firmware flashing goes
 * FlashBoard, UpdateBootloader, TalkToBootloader, using the private bootloader frames and raising
 * progress events.
 */
#region

using Telveren.TMS.Core.Message;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

#endregion

namespace Telveren.TMS.Core.Batcom
{
    /// <summary>
    /// KnownReceivers, inherited from MessageStack, is where Talk registers the expected response
    /// object for the length of each attempt. The bootloader frames declared below are single
    /// shared instances whose payloads are changed in place for every transfer.
    /// </summary>
    public class BatcomProtocol : MessageStack, IProtocol
    {
        /// <summary>
        /// Epoch for every date register: the device stores whole seconds elapsed since this
        /// instant. It is static and settable, so changing it shifts every date read or written by
        /// all instances.
        /// </summary>
        public static DateTime ReferenceDate { get; set; } = new DateTime(2005, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static DateTime SaleDate { get; set; } = new DateTime(2017, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Captured once, when the type is initialised, from the local zone's offset at that
        /// moment. A later daylight-saving change is not picked up unless a caller assigns a new
        /// value.
        /// </summary>
        public static TimeSpan UtcOffset { get; set; } = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

        /// <summary>
        /// Pure addition of the captured offset, with no time-zone rules applied. With an offset of
        /// +2 h, 10:00 becomes 12:00. The Kind of the input is carried through unchanged.
        /// </summary>
        public static DateTime GetLocalFromUTC(DateTime utc)
        {
            return utc + UtcOffset;
        }

        /// <summary>
        /// Exact inverse of GetLocalFromUTC with the same fixed offset, so a round trip through
        /// both returns the original value.
        /// </summary>
        public static DateTime GetUTCFromLocal(DateTime local)
        {
            return local - UtcOffset;
        }

        /// <summary>
        /// Finds the first zero byte and decodes only the bytes before it, as UTF-8 despite the
        /// method name. For example, {0x41, 0x42, 0x00, 0x43} yields "AB", and the bytes after the
        /// terminator are ignored. A null array throws when the foreach runs.
        /// </summary>
        public static string GetASCIIString(byte[] bytes)
        {
            var nullByteIndex = -1;
            var index = 0;
            foreach (var c in bytes)
            {
                if (c == 0)
                {
                    nullByteIndex = index;
                    break;
                }
                index += 1;
            }
            // With no zero byte, nullByteIndex stays -1 and the whole array is decoded. An empty
            // array gives an empty string.
            return Encoding.UTF8.GetString(bytes, 0, nullByteIndex == -1 ? bytes.Length : nullByteIndex);
        }

        /// <summary>
        /// Encodes as UTF-8, optionally appending a terminator, and pads to fixedLength when one is
        /// given. The length check runs after the terminator is added, so a 17-byte field holds at
        /// most 16 text bytes. For example, "ABC" with fixedLength 5 and addNull gives 41 42 43 00
        /// 00.
        /// </summary>
        public static byte[] GetASCIIBytes(string value, int? fixedLength = null, bool addNull = false)
        {
            var data = Encoding.UTF8.GetBytes(addNull ? value + "\0" : value);
            if (fixedLength != null)
            {
                // Input that does not fit, terminator included, raises a translated error. For
                // example, 17 ASCII characters plus the terminator make 18 bytes against a limit
                // of 17. Non-ASCII characters take more than one UTF-8 byte each, so they use up
                // the limit faster.
                if (fixedLength < data.Length)
                {
                    throw new Exception(Config.Translator.Translate("Input too long"));
                }
                // Array.Resize fills the added tail with zeros, so the device sees the text
                // followed by null padding up to the fixed field size.
                Array.Resize(ref data, fixedLength.Value);
            }
            return data;
        }

        /// <summary>
        /// True only when every bit of the mask is set. For example, 0x06 with mask 0x02 gives
        /// true, but 0x02 with mask 0x03 gives false because bit 0 is clear. A zero mask always
        /// gives true.
        /// </summary>
        public static bool CheckBitfield(byte bitfield, byte mask)
        {
            return (bitfield & mask) == mask;
        }

        /// <summary>
        /// Sets the mask bits when set is true and clears them otherwise, leaving all other bits
        /// alone. For example, 0x0B with mask 0x02 cleared gives 0x09, and 0x09 with mask 0x04 set
        /// gives 0x0D.
        /// </summary>
        public static byte ChangeBitfield(byte bitfield, byte mask, bool set)
        {
            // The cast is needed because C# promotes byte operands of | and ~ to int. The ushort
            // overload below needs the same cast for the same reason.
            return (byte)(set ? bitfield | mask : bitfield & ~mask);
        }

        public static bool CheckBitfield(ushort bitfield, ushort mask)
        {
            return (bitfield & mask) == mask;
        }

        public static ushort ChangeBitfield(ushort bitfield, ushort mask, bool set)
        {
            return (ushort)(set ? bitfield | mask : bitfield & ~mask);
        }

        public static bool CheckBitfield(uint bitfield, uint mask)
        {
            return (bitfield & mask) == mask;
        }

        public static uint ChangeBitfield(uint bitfield, uint mask, bool set)
        {
            // uint and ulong operators keep their own type, so these overloads need no cast.
            return set ? bitfield | mask : bitfield & ~mask;
        }

        public static bool CheckBitfield(ulong bitfield, ulong mask)
        {
            return (bitfield & mask) == mask;
        }

        public static ulong ChangeBitfield(ulong bitfield, ulong mask, bool set)
        {
            return set ? bitfield | mask : bitfield & ~mask;
        }

        /// <summary>
        /// Six codes map to three manufacturer strings, two codes to each. Any other code, zero
        /// included, falls to "Unknown". The chosen string goes through the translator before it is
        /// returned. SendCommand feeds this from register 94.
        /// </summary>
        public static string GetManufacturer(int oemTypImpVers)
        {
            var message = "";
            switch (oemTypImpVers)
            {
                case 0x11:
                    message = "Telveren Elektrotechnik und Elektronik GmbH & Co. KG";
                    break;

                case 0x12:
                    message = "Telveren Elektrotechnik und Elektronik GmbH & Co. KG";
                    break;

                case 0x21:
                    message = "Triathlon Batterien GmbH";
                    break;

                case 0x22:
                    message = "Triathlon Batterien GmbH";
                    break;

                case 0x31:
                    message = "industrie automation Energiesysteme GmbH";
                    break;

                case 0x32:
                    message = "industrie automation Energiesysteme GmbH";
                    break;

                default:
                    message = "Unknown";
                    break;
            }
            return Config.Translator.Translate(message);
        }

        /// <summary>
        /// Each of the same six codes has its own type name; any other value gives "Unknown",
        /// translated like the manufacturer names. GetTypeName and IsCurrentSensorAvailable in
        /// SendCommand read the same register 94 to get the code.
        /// </summary>
        public static string GetTypeName(int oemTypImpVers)
        {
            var message = "";
            switch (oemTypImpVers)
            {
                case 0x11:
                    message = "BATCOM digital +";
                    break;

                case 0x12:
                    message = "BATCOM digital";
                    break;

                case 0x21:
                    message = "icon Battery Guard 4.0 C";
                    break;

                case 0x22:
                    message = "icon Battery Guard 4.0 V";
                    break;

                case 0x31:
                    message = "iLOG digital +";
                    break;

                case 0x32:
                    message = "iLOG digital";
                    break;

                default:
                    message = "Unknown";
                    break;
            }
            return Config.Translator.Translate(message);
        }

        /// <summary>
        /// The Msg attribute flags mark the HELO messages as receive-only or send-only. The
        /// response is receive-only and the request is send-only.
        /// </summary>
        [Msg(AllowSend = false)] public HELO HELO { get; set; }
        [Msg(AllowRecv = false)] public HELORequest HELORequest { get; set; }
        [Msg(AllowSend = false)] public HELOResponse HELOResponse { get; set; }

        /// <summary>
        /// Bootloader frames are private and built once in the constructor. UpdateBootloader
        /// changes their inner data before each write, so they hold the state of the most recent
        /// transfer.
        /// </summary>
        [Msg(AllowRecv = false)] private BatcomBase BootloaderInit { get; set; }
        [Msg(AllowRecv = false)] private BatcomBase BootloaderData { get; set; }
        [Msg(AllowRecv = false)] private BatcomBase BootloaderStart { get; set; }
        [Msg(AllowRecv = false)] private BatcomBase BootloaderStop { get; set; }
        [Msg(AllowRecv = false)] private BatcomBase BootloaderReset { get; set; }
        [Msg(AllowSend = false)] private BatcomBase BootloaderResponse { get; set; }

        /// <summary>
        /// Maps a managed thread id to the log group that thread is working under, so that
        /// concurrent callers log their exchanges separately.
        /// </summary>
        private Dictionary<int, MessageLog> _CurrentGroup { get; set; } = new Dictionary<int, MessageLog>();

        /// <summary>
        /// The constructor builds all message objects once, sets a 5-second per-attempt timeout and
        /// creates a non-signalled event. It also assigns the static Sync that Talk locks on.
        /// </summary>
        public BatcomProtocol()
        {
            // Fill Messageobjects with type prefix
            HELO = new HELO();
            HELORequest = new HELORequest();
            HELOResponse = new HELOResponse();

            // Request frames use type prefix 56 and the single response frame uses 57. This is how
            // outgoing bootloader commands and the device's reply are told apart on the wire.
            BootloaderInit = new BatcomBase(56, new Bootloader.Init());
            BootloaderData = new BatcomBase(56, new Bootloader.Data());
            BootloaderStart = new BatcomBase(56, new Bootloader.Start());
            BootloaderStop = new BatcomBase(56, new Bootloader.Stop());
            BootloaderReset = new BatcomBase(56, new Bootloader.Reset());
            BootloaderResponse = new BatcomBase(57, new Bootloader.Response());

            // Milliseconds Talk waits per attempt. With retries enabled, a call to a device that
            // never answers can block for about 3 × 5000 ms = 15 s, plus the write time, before
            // returning.
            Timeout = 5000;
            MRE = new ManualResetEvent(false);
            Sync = new object();
        }

        public int Timeout { get; set; }
        /// <summary>
        /// One event shared by every Talk call on this instance. Talk resets it at the start of
        /// each exchange, and the response callback sets it.
        /// </summary>
        public ManualResetEvent MRE { get; set; }
        /// <summary>
        /// Lock object that Talk holds for the whole exchange, retries included, so two exchanges
        /// never share MRE or interleave their written chunks.
        /// </summary>
        public static object Sync { get; set; }
        /// <summary>
        /// Counts consecutive Talk calls that ended without any reply. A successful call sets it
        /// back to zero.
        /// </summary>
        private int ResetCounter { get; set; }
        private bool AllowCommunication { get; set; }

        /// <summary>
        /// Returns the group registered for the calling thread, or null when that thread has none
        /// yet.
        /// </summary>
        public MessageLog CurrentGroup
        {
            get
            {
                MessageLog value = null;
                var threadid = Environment.CurrentManagedThreadId;
                if (_CurrentGroup.ContainsKey(threadid)) { value = _CurrentGroup[threadid]; }
                return value;
            }
            // The setter files the group under the group's own ThreadId, not the caller's thread,
            // and silently ignores groups without one. Passing null throws a
            // NullReferenceException.
            set { if (value.ThreadId.HasValue) { _CurrentGroup[value.ThreadId.Value] = value; } }
        }

        /// <summary>
        /// Sends req and waits for resp to be filled by the receive path. It makes up to three
        /// attempts, or one when retry is false, and stops early if the socket drops. resp is
        /// returned in every case, so callers read whatever it holds.
        /// </summary>
        public KeyValueMsg Talk(ISocket socket, KeyValueMsg req, KeyValueMsg resp, bool retry = true)
        {
            lock (Sync)
            {
                // Resetting before the callback is attached means a Set left over from an earlier
                // exchange cannot satisfy this wait.
                MRE.Reset();
                // Captured before any I/O so the callback logs the response under the caller's
                // group, even when OnReceive fires on another thread where CurrentGroup would
                // differ.
                var group = CurrentGroup;

                // Runs when resp raises OnReceive. It logs the incoming frame first and then
                // releases the waiting thread.
                Action<object, EventArgs> callback = (s, e) =>
                {
                    resp.LogIngoing("Response", socket, this, group);
                    MRE.Set();
                };

                var success = false;
                // Number of attempts: 3 with retry, 1 without. Each attempt resends the whole
                // request.
                var counter = retry ? 3 : 1;
                // If the socket is already disconnected, no attempt runs, success stays false, and
                // the call counts as a failure.
                while (counter > 0 && !success && socket.IsConnected)
                {
                    try
                    {
                        // The receiver and handler are attached at the start of each attempt and
                        // removed again in the finally block. They are therefore active only while
                        // an attempt is in progress, even when Write throws.
                        KnownReceivers.Add(resp);
                        resp.OnReceive += callback.Invoke;

                        req.LogOutgoing("Request", this, socket, group);
                        // Writes the byte stream in pieces of up to 20 bytes. For a 45-byte
                        // request, i takes 0, 20 and 40, giving pieces of 20, 20 and 5 bytes. Skip
                        // and Take clip the last piece to what remains.
                        for (var i = 0; i <= req.ByteStream.Length; i += 20)
                        {
                            socket.Write(req.ByteStream.Skip(i).Take(20).ToArray());
                        }
                        // WaitOne returns false when Timeout expires with no response. The attempt
                        // then fails, and the loop sends the request again if attempts remain.
                        if (MRE.WaitOne(Timeout))
                        {
                            success = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from writing or logging are only traced. The attempt counts
                        // as failed and the loop continues instead of propagating the error.
                        Trace.TraceInformation("[*] error talking to batcom: " + ex.Message);
                    }
                    finally
                    {
                        KnownReceivers.Remove(resp);
                        resp.OnReceive -= callback.Invoke;
                    }
                    counter -= 1;
                }
                // A call that ran out of attempts raises the consecutive-failure count.
                if (!success)
                {
                    ResetCounter++;
                    // From the third consecutive failed call on, every further failure asks the
                    // user again, because the counter only drops back to zero after a success.
                    if (ResetCounter >= 3)
                    {
                        // Blocks on the configured question handler. Only an affirmative answer
                        // disconnects the socket; otherwise resp is returned as usual.
                        if (Config.QuestionHandler.Ask(Config.Translator.Translate("Request timed out"), Config.Translator.Translate("Soll die Verbindung getrennt werden?"), Config.Translator.Translate("Ja"), Config.Translator.Translate("Nein")))
                        {
                            socket.Disconnect();
                        }
                    }
                }
                else
                {
                    ResetCounter = 0;
                }
                return resp;
            }
        }

        /// <summary>
        /// Dispatches a command name to one or more Talk exchanges and returns the converted
        /// result, or null for setters and actions. Parameters are unboxed with direct casts such
        /// as (double) or (int), which throw InvalidCastException unless the boxed type matches
        /// exactly. Parameters read through Convert.To* accept any convertible type instead.
        /// Unknown names throw.
        /// </summary>
        public object SendCommand(ISocket socket, string cmd, params object[] parameters)
        {
            // Every call starts a new log group for its own command, nested SendCommand calls
            // included. The inner call therefore replaces the outer group for this thread before
            // the outer command's own request is sent.
            CurrentGroup = MessageLog.CreateGroup(cmd);
            object ret = null;
            switch (cmd)
            {
                case "GetUptime":
                    // The device returns whole seconds as a little-endian uint. For example, raw
                    // 3725 becomes a TimeSpan of 1 h 2 min 5 s.
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(1), KeyValueMsg.ReadResponse(1, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "GetBadElectrolyteLevelCount":
                    // Counter registers are 16-bit little-endian; the value is widened and
                    // returned as an int.
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(2), KeyValueMsg.ReadResponse(2, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetBadElectrolyteLevelCount":
                    Talk(socket, KeyValueMsg.WriteRequest(2, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(parameters[0]))), KeyValueMsg.WriteResponse(2));
                    break;

                case "GetBadElectrolyteLevelTime":
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(3), KeyValueMsg.ReadResponse(3, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetBadElectrolyteLevelTime":
                    // The TimeSpan is sent as whole seconds, and Convert.ToUInt32 rounds to the
                    // nearest integer, so 90.6 s is stored as 91. Negative spans throw
                    // OverflowException. The other time setters below use the same encoding.
                    Talk(socket, KeyValueMsg.WriteRequest(3, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(((TimeSpan)parameters[0]).TotalSeconds))), KeyValueMsg.WriteResponse(3));
                    break;

                case "GetHighTemperatureCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(4), KeyValueMsg.ReadResponse(4, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetHighTemperatureCount":
                    Talk(socket, KeyValueMsg.WriteRequest(4, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(parameters[0]))), KeyValueMsg.WriteResponse(4));
                    break;

                case "GetHighTemperatureTime":
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(5), KeyValueMsg.ReadResponse(5, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetHighTemperatureTime":
                    Talk(socket, KeyValueMsg.WriteRequest(5, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(((TimeSpan)parameters[0]).TotalSeconds))), KeyValueMsg.WriteResponse(5));
                    break;

                case "GetLowTemperatureCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(6), KeyValueMsg.ReadResponse(6, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetLowTemperatureCount":
                    Talk(socket, KeyValueMsg.WriteRequest(6, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(parameters[0]))), KeyValueMsg.WriteResponse(6));
                    break;

                case "GetLowTemperatureTime":
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(7), KeyValueMsg.ReadResponse(7, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetLowTemperatureTime":
                    Talk(socket, KeyValueMsg.WriteRequest(7, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(((TimeSpan)parameters[0]).TotalSeconds))), KeyValueMsg.WriteResponse(7));
                    break;

                case "GetTotalDischargeCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(8), KeyValueMsg.ReadResponse(8, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetTotalDischargeCount":
                    Talk(socket, KeyValueMsg.WriteRequest(8, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(parameters[0]))), KeyValueMsg.WriteResponse(8));
                    break;

                case "GetTotalDischargeTime":
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(9), KeyValueMsg.ReadResponse(9, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetTotalDischargeTime":
                    Talk(socket, KeyValueMsg.WriteRequest(9, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(((TimeSpan)parameters[0]).TotalSeconds))), KeyValueMsg.WriteResponse(9));
                    break;

                case "GetFullChargeCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(10), KeyValueMsg.ReadResponse(10, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetFullChargeCount":
                    Talk(socket, KeyValueMsg.WriteRequest(10, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(parameters[0]))), KeyValueMsg.WriteResponse(10));
                    break;

                case "GetIntermediateChargeCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(11), KeyValueMsg.ReadResponse(11, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetIntermediateChargeCount":
                    Talk(socket, KeyValueMsg.WriteRequest(11, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(parameters[0]))), KeyValueMsg.WriteResponse(11));
                    break;

                case "GetLoadingTime":
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(12), KeyValueMsg.ReadResponse(12, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetLoadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(12, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(((TimeSpan)parameters[0]).TotalSeconds))), KeyValueMsg.WriteResponse(12));
                    break;

                case "GetUnloadingTime":
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(13), KeyValueMsg.ReadResponse(13, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetUnloadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(13, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(((TimeSpan)parameters[0]).TotalSeconds))), KeyValueMsg.WriteResponse(13));
                    break;

                case "GetAddedAmpereHours":
                    // Stored in tenths of an ampere-hour: raw 1234 is returned as 123.4.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(14), KeyValueMsg.ReadResponse(14, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 10.0;
                    break;

                case "SetAddedAmpereHours":
                    // The reverse scaling, ×10 and then rounded: 123.45 becomes 1234.5, which
                    // Convert rounds to 1234 (ties go to even). The parameter must be a boxed
                    // double.
                    Talk(socket, KeyValueMsg.WriteRequest(14, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 10))), KeyValueMsg.WriteResponse(14));
                    break;

                case "GetRemovedAmpereHours":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(15), KeyValueMsg.ReadResponse(15, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 10.0;
                    break;

                case "SetRemovedAmpereHours":
                    Talk(socket, KeyValueMsg.WriteRequest(15, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 10))), KeyValueMsg.WriteResponse(15));
                    break;

                case "GetVoltage":
                    // Voltage arrives in hundredths: raw 2412 is returned as 24.12. The current
                    // and temperature registers below use tenths instead.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(18), KeyValueMsg.ReadResponse(18, new KeyValueMsg.Measurement())).GetValue<KeyValueMsg.Measurement>().Value / 100.0;
                    break;

                case "GetElectricCurrent":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(19), KeyValueMsg.ReadResponse(19, new KeyValueMsg.Measurement())).GetValue<KeyValueMsg.Measurement>().Value / 10.0;
                    break;

                case "GetTemperature":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(20), KeyValueMsg.ReadResponse(20, new KeyValueMsg.Measurement())).GetValue<KeyValueMsg.Measurement>().Value / 10.0;
                    break;

                case "IsElectrolyteLevelGood":
                    // Only a state value of exactly 1 counts as good; any other value gives false.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(21), KeyValueMsg.ReadResponse(21, new KeyValueMsg.State())).GetValue<KeyValueMsg.State>().Value == 1;
                    break;

                case "GetSOC":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(22), KeyValueMsg.ReadResponse(22, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "GetCurrentlyAddedAmpereHours":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(23), KeyValueMsg.ReadResponse(23, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 10.0;
                    break;

                case "GetCurrentlyRemovedAmpereHours":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(24), KeyValueMsg.ReadResponse(24, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 10.0;
                    break;

                case "GetGuaranteedResidualCapacity":
                    // Returned unscaled, only widened to double. The guaranteed-capacity and
                    // rated-current getters follow the same pattern.
                    ret = (double)Talk(socket, KeyValueMsg.ReadRequest(25), KeyValueMsg.ReadResponse(25, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value;
                    break;

                case "GetMiddleVoltage":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(28), KeyValueMsg.ReadResponse(28, new KeyValueMsg.Measurement())).GetValue<KeyValueMsg.Measurement>().Value / 100.0;
                    break;

                case "GetNominalVoltage":
                    ret = (double)Talk(socket, KeyValueMsg.ReadRequest(37), KeyValueMsg.ReadResponse(37, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "EnableNominalVoltageRecognition":
                    // Writing 0 turns automatic nominal voltage recognition on; the disable
                    // command below writes a fixed voltage instead.
                    Talk(socket, KeyValueMsg.WriteRequest(38, new KeyValueMsg.UINT8Value(0)), KeyValueMsg.WriteResponse(38));
                    break;

                case "DisableNominalVoltageRecognition":
                    // The byte conversion runs before the range checks, so values above 255 or
                    // below zero raise OverflowException here before the translated range message
                    // can appear. The parameter must be a boxed double.
                    var voltage = Convert.ToByte((double)parameters[0]);
                    // The value is re-read through int.Parse on its string form. 48.0 prints as
                    // "48" and passes, while 47.5 prints as "47.5" and throws FormatException. The
                    // accepted range is 24 to 80 inclusive.
                    if (int.Parse(parameters[0].ToString()) < 24 || int.Parse(parameters[0].ToString()) > 80)
                        throw new Exception(Config.Translator.Translate("Nennspannung liegt nicht im Bereich zwischen 24 und 80"));
                    // Bit 0 set means odd, so 47 is rejected and 48 passes.
                    if ((int.Parse(parameters[0].ToString()) & 0x1) == 0x1)
                        throw new Exception(Config.Translator.Translate("Nur gerade Werte können als Nennspannung gesetzt werden"));
                    Talk(socket, KeyValueMsg.WriteRequest(38, new KeyValueMsg.UINT8Value(voltage)), KeyValueMsg.WriteResponse(38));
                    break;

                case "IsNominalVoltageRecognitionEnabled":
                    // Values below 2 mean recognition is on, which covers the 0 written by the
                    // enable command. Any fixed voltage written by the disable command is at least
                    // 24 and reads as off.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(38), KeyValueMsg.ReadResponse(38, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value < 0x02;
                    break;

                case "GetCellCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(39), KeyValueMsg.ReadResponse(39, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "GetUpperCellCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(40), KeyValueMsg.ReadResponse(40, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "GetLowerCellCount":
                    // Derived from two separate exchanges rather than read from a register. A
                    // total of 24 cells with 12 upper cells gives 12.
                    ret = (int)SendCommand(socket, "GetCellCount") - (int)SendCommand(socket, "GetUpperCellCount");
                    break;

                case "IsCellRecognitionEnabled":
                    // Zero in register 42 means recognition is on. A non-zero value is the fixed
                    // cell count written by the disable command.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(42), KeyValueMsg.ReadResponse(42, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value == 0;
                    break;

                case "EnableCellRecognition":
                    Talk(socket, KeyValueMsg.WriteRequest(42, new KeyValueMsg.UINT8Value(0)), KeyValueMsg.WriteResponse(42));
                    break;

                case "DisableCellRecognition":
                    var value = Convert.ToByte(parameters[0]);
                    // The && short-circuits, so GetCellCount is only requested when value is 0.
                    // Because a count read from a byte is never negative, a zero value always ends
                    // in this exception.
                    if (value == 0 && value <= (int)SendCommand(socket, "GetCellCount"))
                        throw new Exception(Config.Translator.Translate("Zelle ist gleich null und kleiner als Zellanzahl"));
                    Talk(socket, KeyValueMsg.WriteRequest(42, new KeyValueMsg.UINT8Value(value)), KeyValueMsg.WriteResponse(42));
                    break;

                case "GetNominalCapacity":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(44), KeyValueMsg.ReadResponse(44, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetNominalCapacity":
                    // Must be a boxed int. Accepted range is 0 to 9999 inclusive, which fits the
                    // 16-bit register.
                    var capacity = (int)parameters[0];
                    if (capacity < 0)
                    {
                        throw new Exception(Config.Translator.Translate("Nennkapazität ist kleiner als 0"));
                    }
                    if (capacity > 9999)
                    {
                        throw new Exception(Config.Translator.Translate("Nennkapazität ist größer als 9999"));
                    }
                    Talk(socket, KeyValueMsg.WriteRequest(44, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(capacity))), KeyValueMsg.WriteResponse(44));
                    break;

                case "GetBatteryIdentifier":
                    // The reply fills a 17-byte buffer, and GetASCIIString cuts it at the first
                    // zero byte.
                    ret = GetASCIIString(Talk(socket, KeyValueMsg.ReadRequest(45), KeyValueMsg.ReadResponse(45, new KeyValueMsg.UINT8Array(new byte[17]))).GetValue<KeyValueMsg.UINT8Array>().Bytes);
                    break;

                case "SetBatteryIdentifier":
                    // Written as exactly 17 bytes: at most 16 text bytes, a terminator and zero
                    // padding. Longer strings throw before anything is sent.
                    Talk(socket, KeyValueMsg.WriteRequest(45, new KeyValueMsg.UINT8Array(GetASCIIBytes((string)parameters[0], 17, true))), KeyValueMsg.WriteResponse(45));
                    break;

                case "GetManufacturerIdentifier":
                    // The manufacturer and vehicle identifiers use 13-byte fields, so they hold at
                    // most 12 text bytes plus the terminator.
                    ret = GetASCIIString(Talk(socket, KeyValueMsg.ReadRequest(46), KeyValueMsg.ReadResponse(46, new KeyValueMsg.UINT8Array(new byte[13]))).GetValue<KeyValueMsg.UINT8Array>().Bytes);
                    break;

                case "SetManufacturerIdentifier":
                    Talk(socket, KeyValueMsg.WriteRequest(46, new KeyValueMsg.UINT8Array(GetASCIIBytes((string)parameters[0], 13, true))), KeyValueMsg.WriteResponse(46));
                    break;

                case "GetVehicleIdentifier":
                    ret = GetASCIIString(Talk(socket, KeyValueMsg.ReadRequest(47), KeyValueMsg.ReadResponse(47, new KeyValueMsg.UINT8Array(new byte[13]))).GetValue<KeyValueMsg.UINT8Array>().Bytes);
                    break;

                case "SetVehicleIdentifier":
                    Talk(socket, KeyValueMsg.WriteRequest(47, new KeyValueMsg.UINT8Array(GetASCIIBytes((string)parameters[0], 13, true))), KeyValueMsg.WriteResponse(47));
                    break;

                case "GetManufactureDate":
                    // Seconds since ReferenceDate. Raw 86400 is one day after the epoch. The
                    // result keeps ReferenceDate's UTC kind.
                    ret = ReferenceDate.AddSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(48), KeyValueMsg.ReadResponse(48, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetManufactureDate":
                    // DateTime.Subtract ignores Kind, so a local DateTime is measured against the
                    // epoch as if it were UTC. Dates before the epoch give negative seconds and
                    // are rejected.
                    var manufactureDate = ((DateTime)parameters[0]).Subtract(ReferenceDate);
                    if (manufactureDate.TotalSeconds < 0)
                        throw new Exception(Config.Translator.Translate("Herstellerdatum ist kleiner als 01.01.2005"));
                    // Whole seconds only: Convert.ToUInt32 rounds any sub-second part, and spans
                    // beyond the uint range throw OverflowException.
                    Talk(socket, KeyValueMsg.WriteRequest(48, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(manufactureDate.TotalSeconds))), KeyValueMsg.WriteResponse(48));
                    break;

                case "GetStartupDate":
                    ret = ReferenceDate.AddSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(49), KeyValueMsg.ReadResponse(49, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetStartupDate":
                    var startupDate = ((DateTime)parameters[0]).Subtract(ReferenceDate);
                    if (startupDate.TotalSeconds < 0)
                        throw new Exception(Config.Translator.Translate("Inbetriebnahmedatum ist kleiner als 01.01.2005"));
                    Talk(socket, KeyValueMsg.WriteRequest(49, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(startupDate.TotalSeconds))), KeyValueMsg.WriteResponse(49));
                    break;

                case "GetGuaranteedCapacity":
                    ret = (double)Talk(socket, KeyValueMsg.ReadRequest(50), KeyValueMsg.ReadResponse(50, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value;
                    break;

                case "SetGuaranteedCapacity":
                    // The capacity is rounded to a whole number and sent unscaled; it must be a
                    // boxed double.
                    Talk(socket, KeyValueMsg.WriteRequest(50, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0]))), KeyValueMsg.WriteResponse(50));
                    break;

                case "GetSoftwareVersion":
                    ret = GetASCIIString(Talk(socket, KeyValueMsg.ReadRequest(53), KeyValueMsg.ReadResponse(53, new KeyValueMsg.UINT8Array(new byte[18]))).GetValue<KeyValueMsg.UINT8Array>().Bytes);
                    break;

                case "GetBTAddress":
                    ret = GetASCIIString(Talk(socket, KeyValueMsg.ReadRequest(54), KeyValueMsg.ReadResponse(54, new KeyValueMsg.UINT8Array(new byte[13]))).GetValue<KeyValueMsg.UINT8Array>().Bytes);
                    break;

                case "GetSystemDateTime":
                    // The device clock uses the same seconds-since-epoch encoding as the other
                    // date registers.
                    ret = ReferenceDate.AddSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(55), KeyValueMsg.ReadResponse(55, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetSystemDateTime":
                    var systemDate = ((DateTime)parameters[0]).Subtract(ReferenceDate);
                    if (systemDate.TotalSeconds < 0)
                        throw new Exception(Config.Translator.Translate("Systemdatum ist kleiner als 01.01.2005"));
                    Talk(socket, KeyValueMsg.WriteRequest(55, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(systemDate.TotalSeconds))), KeyValueMsg.WriteResponse(55));
                    break;

                case "GetCellConnectorLoadingCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(56), KeyValueMsg.ReadResponse(56, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetCellConnectorLoadingCount":
                    var count = Convert.ToByte(parameters[0]);
                    // Convert.ToByte already throws for values outside 0..255. These checks then
                    // narrow the range to 1..9 inclusive with translated messages. The unloading
                    // counterpart below repeats the same rule.
                    if (count < 1)
                        throw new Exception(Config.Translator.Translate("Anzahl Zellverbinder im Ladebetrieb ist kleiner 1"));
                    if (count > 9)
                        throw new Exception(Config.Translator.Translate("Anzahl Zellverbinder im Ladebetrieb ist größer 9"));
                    Talk(socket, KeyValueMsg.WriteRequest(56, new KeyValueMsg.UINT8Value(count)), KeyValueMsg.WriteResponse(56));
                    break;

                case "GetCellConnectorUnloadingCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(57), KeyValueMsg.ReadResponse(57, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetCellConnectorUnloadingCount":
                    var count2 = Convert.ToByte(parameters[0]);
                    if (count2 < 1)
                        throw new Exception(Config.Translator.Translate("Anzahl Zellverbinder im Entladebetrieb ist kleiner 1"));
                    if (count2 > 9)
                        throw new Exception(Config.Translator.Translate("Anzahl Zellverbinder im Entladebetrieb ist größer 9"));
                    Talk(socket, KeyValueMsg.WriteRequest(57, new KeyValueMsg.UINT8Value(count2)), KeyValueMsg.WriteResponse(57));
                    break;

                case "GetLoadFactor":
                    // Stored in ten-thousandths: raw 11500 is returned as 1.15.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(58), KeyValueMsg.ReadResponse(58, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value / 10000.0;
                    break;

                case "SetLoadFactor":
                    // Accepted range is 1.0 to 1.3 inclusive, which is raw 10000 to 13000. For
                    // example, 1.15 × 10000 = 11500 after rounding.
                    var loadFactor = (double)parameters[0];
                    if (loadFactor < 1)
                    {
                        throw new Exception(Config.Translator.Translate("Ladefaktor ist kleiner als 1"));
                    }
                    if (loadFactor > 1.3)
                    {
                        throw new Exception(Config.Translator.Translate("Ladefaktor ist größer 1.3"));
                    }
                    Talk(socket, KeyValueMsg.WriteRequest(58, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(loadFactor * 10000))), KeyValueMsg.WriteResponse(58));
                    break;

                case "GetCharger":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(59), KeyValueMsg.ReadResponse(59, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetCharger":
                    // Charger and program values pass through as raw bytes; Convert.ToByte throws
                    // for values outside 0..255.
                    Talk(socket, KeyValueMsg.WriteRequest(59, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(59));
                    break;

                case "GetChargerProgram1":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(60), KeyValueMsg.ReadResponse(60, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetChargerProgram1":
                    Talk(socket, KeyValueMsg.WriteRequest(60, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(60));
                    break;

                case "GetChargerProgram2":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(61), KeyValueMsg.ReadResponse(61, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetChargerProgram2":
                    Talk(socket, KeyValueMsg.WriteRequest(61, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(61));
                    break;

                case "GetBadElectrolyteRecognitionInterval":
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(63), KeyValueMsg.ReadResponse(63, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "DisableBadElectrolyteRecognitionInterval":
                    // Disabling is encoded as one second more than three days: 259200 + 1 = 259201
                    // seconds. The enable range stops just below this value.
                    Talk(socket, KeyValueMsg.WriteRequest(63, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(TimeSpan.FromDays(3).TotalSeconds + 1))), KeyValueMsg.WriteResponse(63));
                    break;

                case "EnableBadElectrolyteRecognitionInterval":
                    var recognitionInterval = (TimeSpan)parameters[0];
                    // Accepted range is 3 s to 259200 s inclusive. The check works on total
                    // seconds, so fractions are allowed and later rounded by Convert.
                    if (recognitionInterval.TotalSeconds < 3 || recognitionInterval.TotalSeconds > TimeSpan.FromDays(3).TotalSeconds)
                        throw new Exception(Config.Translator.Translate("value is not in range"));
                    Talk(socket, KeyValueMsg.WriteRequest(63, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(recognitionInterval.TotalSeconds))), KeyValueMsg.WriteResponse(63));
                    break;

                case "IsBadElectrolyteRecognitionIntervalEnabled":
                    // Enabled means the stored interval is below the disable value of 259201,
                    // which counts any interval up to three days.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(63), KeyValueMsg.ReadResponse(63, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value < TimeSpan.FromDays(3).TotalSeconds + 1;
                    break;

                case "GetOemTypeVers":
                    // A parameter-type request, unlike the register reads: id 10 reads the code
                    // and id 11, used by the setter, writes it with no value expected back.
                    ret = (int)Talk(socket, KeyValueMsg.ParameterRequest(10, null), KeyValueMsg.ParameterResponse(10, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetOemTypeVers":
                    Talk(socket, KeyValueMsg.ParameterRequest(11, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.ParameterResponse(11, null));
                    break;

                case "ResetOemTypeVers":
                    // Sends a fixed null-terminated text as confirmation and reads a 2-byte reply.
                    // A zero first byte is reported as a failed factory reset. DoFactoryReset
                    // sends the identical request.
                    var reset = Talk(socket, KeyValueMsg.ParameterRequest(24, new KeyValueMsg.UINT8Array(GetASCIIBytes("Do_factory_reset!", null, true))), KeyValueMsg.ParameterResponse(24, new KeyValueMsg.UINT8Array(new byte[2]))).GetValue<KeyValueMsg.UINT8Array>().Bytes[0];
                    if (reset == 0)
                        throw new Exception(Config.Translator.Translate("Fehler beim Reset auf Werkseinstellungen"));
                    break;

                case "SetChargeDetectionVoltage":
                    // The value is scaled to hundredths and truncated by the int cast: 2.2 becomes
                    // 220. Only 210 to 230 is accepted, that is 2.10 to 2.30.
                    var chargeDetectionVoltage = (int)((double)parameters[0] * 100);
                    if (chargeDetectionVoltage < 210 || chargeDetectionVoltage > 230)
                        throw new Exception(Config.Translator.Translate("value is not in range"));
                    Talk(socket, KeyValueMsg.WriteRequest(75, new KeyValueMsg.UINT8Value(Convert.ToByte(chargeDetectionVoltage))), KeyValueMsg.WriteResponse(75));
                    break;

                case "GetChargeDetectionVoltage":
                    // Reverses the ×100 scaling: raw 220 is returned as 2.2.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(75), KeyValueMsg.ReadResponse(75, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value / 100.0;
                    break;

                case "GetFullChargeRecognitionInterval":
                    // A 16-bit count of seconds, returned as a TimeSpan.
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(72), KeyValueMsg.ReadResponse(72, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value);
                    break;

                case "SetFullChargeRecognitionInterval":
                    var fullChargeInterval = (TimeSpan)parameters[0];
                    // Accepted range is 5 s to 5 h inclusive, which is up to 18000 s and fits
                    // within the 65535 limit of the 16-bit field.
                    if (fullChargeInterval.TotalSeconds < 5 || fullChargeInterval.TotalSeconds > 5 * 60 * 60)
                        throw new Exception(Config.Translator.Translate("value is not in range"));
                    Talk(socket, KeyValueMsg.WriteRequest(72, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(fullChargeInterval.TotalSeconds))), KeyValueMsg.WriteResponse(72));
                    break;

                case "GetFullChargeRecognitionVoltage":
                    // Raw units are hundredths: raw 230 × 10 / 1000 gives 2.3.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(73), KeyValueMsg.ReadResponse(73, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value * 10.0 / 1000;
                    break;

                case "SetFullChargeRecognitionVoltage":
                    // Scaling is value / 10 × 1000, so 2.3 becomes 230. The byte conversion runs
                    // before the check, so 2.6 (260) raises OverflowException instead of the range
                    // message. Accepted raw values are 220 to 255.
                    var fullChargeVoltage = Convert.ToByte((double)parameters[0] / 10.0 * 1000);
                    if (fullChargeVoltage < 220 || fullChargeVoltage > 255)
                        throw new Exception(Config.Translator.Translate("value is not in range"));
                    Talk(socket, KeyValueMsg.WriteRequest(73, new KeyValueMsg.UINT8Value(fullChargeVoltage)), KeyValueMsg.WriteResponse(73));
                    break;

                case "GetLEDDisplayMode":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(76), KeyValueMsg.ReadResponse(76, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetLEDDisplayMode":
                    Talk(socket, KeyValueMsg.WriteRequest(76, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(76));
                    break;

                case "GetLCDShowBitfield":
                    // The raw uint is returned as it is, boxed. The LCD flag commands below unbox
                    // it with (uint), so the boxed type must stay uint.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(77), KeyValueMsg.ReadResponse(77, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value;
                    break;

                case "SetLCDShowBitfield":
                    Talk(socket, KeyValueMsg.WriteRequest(77, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(parameters[0]))), KeyValueMsg.WriteResponse(77));
                    break;

                case "GetLCDShowSelftest":
                    // Bit 0x01 of the display bitfield; the other LCD flags use 0x02, 0x04, 0x08,
                    // 0x20, 0x40 and 0x100.
                    ret = CheckBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x01);
                    break;

                case "SetLCDShowSelftest":
                    // Read-modify-write over two exchanges: the current field is fetched, one bit
                    // is changed, and the whole field is written back. For example, 0x4B with bit
                    // 0x04 set becomes 0x4F, and every other bit keeps its value as read.
                    SendCommand(socket, "SetLCDShowBitfield", ChangeBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x01, (bool)parameters[0]));
                    break;

                case "GetLCDShowCurrent":
                    ret = CheckBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x02);
                    break;

                case "SetLCDShowCurrent":
                    SendCommand(socket, "SetLCDShowBitfield", ChangeBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x02, (bool)parameters[0]));
                    break;

                case "GetLCDShowCellVolatage":
                    ret = CheckBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x04);
                    break;

                case "SetLCDShowCellVolatage":
                    SendCommand(socket, "SetLCDShowBitfield", ChangeBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x04, (bool)parameters[0]));
                    break;

                case "GetLCDShowVolatage":
                    ret = CheckBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x08);
                    break;

                case "SetLCDShowVolatage":
                    SendCommand(socket, "SetLCDShowBitfield", ChangeBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x08, (bool)parameters[0]));
                    break;

                case "GetLCDShowTemperature":
                    // No command here addresses bits 0x10 or 0x80; the read-modify-write setters
                    // keep them as they were read.
                    ret = CheckBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x00000020);
                    break;

                case "SetLCDShowTemperature":
                    SendCommand(socket, "SetLCDShowBitfield", ChangeBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x00000020, (bool)parameters[0]));
                    break;

                case "GetLCDShowSOC":
                    ret = CheckBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x00000040);
                    break;

                case "SetLCDShowSOC":
                    SendCommand(socket, "SetLCDShowBitfield", ChangeBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x00000040, (bool)parameters[0]));
                    break;

                case "GetLCDShowTimeSinceLastCharge":
                    ret = CheckBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x00000100);
                    break;

                case "SetLCDShowTimeSinceLastCharge":
                    SendCommand(socket, "SetLCDShowBitfield", ChangeBitfield((uint)SendCommand(socket, "GetLCDShowBitfield"), 0x00000100, (bool)parameters[0]));
                    break;

                case "GetSensorsBitfield":
                    // The raw byte is returned boxed, and the sensor commands below unbox it with
                    // (byte). In this field a set bit means the measurement is off.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(78), KeyValueMsg.ReadResponse(78, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetSensorsBitfield":
                    Talk(socket, KeyValueMsg.WriteRequest(78, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(78));
                    break;

                case "GetSensorsCurrentMeasure":
                    // Inverted flag: a set bit means disabled. For example, 0x05 gives false for
                    // current (bit 0x01) and true for temperature (bit 0x02).
                    ret = !CheckBitfield((byte)SendCommand(socket, "GetSensorsBitfield"), 0x01);
                    break;

                case "SetSensorsCurrentMeasure":
                    // The requested state is negated before the bit is changed, so enabling clears
                    // the bit and disabling sets it.
                    SendCommand(socket, "SetSensorsBitfield", ChangeBitfield((byte)SendCommand(socket, "GetSensorsBitfield"), 0x01, !(bool)parameters[0]));
                    break;

                case "GetSensorsTemperatureMeasure":
                    ret = !CheckBitfield((byte)SendCommand(socket, "GetSensorsBitfield"), 0x02);
                    break;

                case "SetSensorsTemperatureMeasure":
                    SendCommand(socket, "SetSensorsBitfield", ChangeBitfield((byte)SendCommand(socket, "GetSensorsBitfield"), 0x02, !(bool)parameters[0]));
                    break;

                case "GetSensorsElectrolyteMeasure":
                    ret = !CheckBitfield((byte)SendCommand(socket, "GetSensorsBitfield"), 0x04);
                    break;

                case "SetSensorsElectrolyteMeasure":
                    SendCommand(socket, "SetSensorsBitfield", ChangeBitfield((byte)SendCommand(socket, "GetSensorsBitfield"), 0x04, !(bool)parameters[0]));
                    break;

                case "GetSensorsMiddleVoltageMeasure":
                    ret = !CheckBitfield((byte)SendCommand(socket, "GetSensorsBitfield"), 0x08);
                    break;

                case "SetSensorsMiddleVoltageMeasure":
                    SendCommand(socket, "SetSensorsBitfield", ChangeBitfield((byte)SendCommand(socket, "GetSensorsBitfield"), 0x08, !(bool)parameters[0]));
                    break;

                case "GetEventStorageSize":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(79), KeyValueMsg.ReadResponse(79, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetEventStorageSize":
                    Talk(socket, KeyValueMsg.WriteRequest(79, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(79));
                    break;

                case "GetLogBitfield":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(80), KeyValueMsg.ReadResponse(80, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetLogBitfield":
                    Talk(socket, KeyValueMsg.WriteRequest(80, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(80));
                    break;

                case "GetLogEvents":
                    // Unlike the sensor field, the log field is not inverted: a set bit means
                    // logging of that kind is on.
                    ret = CheckBitfield((byte)SendCommand(socket, "GetLogBitfield"), 0x01);
                    break;

                case "SetLogEvents":
                    SendCommand(socket, "SetLogBitfield", ChangeBitfield((byte)SendCommand(socket, "GetLogBitfield"), 0x01, (bool)parameters[0]));
                    break;

                case "GetLogData":
                    ret = CheckBitfield((byte)SendCommand(socket, "GetLogBitfield"), 0x02);
                    break;

                case "SetLogData":
                    SendCommand(socket, "SetLogBitfield", ChangeBitfield((byte)SendCommand(socket, "GetLogBitfield"), 0x02, (bool)parameters[0]));
                    break;

                case "GetIsEventLogContainingChargerIdentifier":
                    // Only a stored value of exactly 1 gives true.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(81), KeyValueMsg.ReadResponse(81, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value == 1;
                    break;

                case "SetIsEventLogContainingChargerIdentifier":
                    // Writes 1 for true and 0 for false; the parameter must be a boxed bool.
                    Talk(socket, KeyValueMsg.WriteRequest(81, new KeyValueMsg.UINT8Value(Convert.ToByte((bool)parameters[0] ? 1 : 0))), KeyValueMsg.WriteResponse(81));
                    break;

                case "GetDatalogInterval":
                    // A single byte of seconds, so the interval is at most 255 s.
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(82), KeyValueMsg.ReadResponse(82, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value);
                    break;

                case "SetDatalogInterval":
                    var interval = (TimeSpan)parameters[0];
                    // Rejects intervals above 255 s and exactly zero. Other values are rounded to
                    // whole seconds by Convert.ToByte.
                    if (interval.TotalSeconds > byte.MaxValue)
                    {
                        throw new Exception(Config.Translator.Translate("Aufzeichnungsinterval ist größer als 255"));
                    }
                    if (interval.TotalSeconds == 0)
                    {
                        throw new Exception(Config.Translator.Translate("Aufzeichnungsinterval ist gleich 0"));
                    }
                    Talk(socket, KeyValueMsg.WriteRequest(82, new KeyValueMsg.UINT8Value(Convert.ToByte(interval.TotalSeconds))), KeyValueMsg.WriteResponse(82));
                    break;

                case "GetDatalogStartDate":
                    // Uses the same seconds-since-epoch encoding as the other date registers.
                    ret = ReferenceDate.AddSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(83), KeyValueMsg.ReadResponse(83, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetDatalogStartDate":
                    var startDate = ((DateTime)parameters[0]).Subtract(ReferenceDate);
                    if (startDate.TotalSeconds < 0)
                        throw new Exception(Config.Translator.Translate("Aufzeichnungsstart ist zu niedrig"));
                    Talk(socket, KeyValueMsg.WriteRequest(83, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(startDate.TotalSeconds))), KeyValueMsg.WriteResponse(83));
                    break;

                case "GetDatalogStopDate":
                    // This register is read as a plain number of seconds and returned as a
                    // TimeSpan, not offset from ReferenceDate.
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(84), KeyValueMsg.ReadResponse(84, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetDatalogStopDate":
                    var stopDate = (TimeSpan)parameters[0];
                    // Negative spans are rejected; the rest is sent as rounded whole seconds.
                    if (stopDate.TotalSeconds < 0)
                        throw new Exception(Config.Translator.Translate("Aufzeichnungsdauer ist zu niedrig"));
                    Talk(socket, KeyValueMsg.WriteRequest(84, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(stopDate.TotalSeconds))), KeyValueMsg.WriteResponse(84));
                    break;

                case "GetDatalogStorageMode":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(85), KeyValueMsg.ReadResponse(85, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetDatalogStorageMode":
                    Talk(socket, KeyValueMsg.WriteRequest(85, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(85));
                    break;

                case "GetLCDTemperatureMode":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(86), KeyValueMsg.ReadResponse(86, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetLCDTemperatureMode":
                    Talk(socket, KeyValueMsg.WriteRequest(86, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(86));
                    break;

                case "GetManufacturer":
                    // Reads the code from register 94 and maps it through GetManufacturer.
                    // GetTypeName below reads the same register again in a separate exchange.
                    ret = GetManufacturer(Talk(socket, KeyValueMsg.ReadRequest(94), KeyValueMsg.ReadResponse(94, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value);
                    break;

                case "GetTypeName":
                    ret = GetTypeName(Talk(socket, KeyValueMsg.ReadRequest(94), KeyValueMsg.ReadResponse(94, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value);
                    break;

                case "IsCurrentSensorAvailable":
                    // Bit 0 of the same code: for example, 0x11 gives true and 0x12 gives false.
                    ret = (Talk(socket, KeyValueMsg.ReadRequest(94), KeyValueMsg.ReadResponse(94, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value & 0x01) == 0x01;
                    break;

                case "ResetStatisticsCounters":
                    // Registers 95 and 97 take a fixed null-terminated confirmation text as their
                    // value, so the reset is a write of that text.
                    Talk(socket, KeyValueMsg.WriteRequest(95, new KeyValueMsg.UINT8Array(GetASCIIBytes("Do_reset_now!", null, true))), KeyValueMsg.WriteResponse(95));
                    break;

                case "ResetGuaranteedCapacity":
                    Talk(socket, KeyValueMsg.WriteRequest(97, new KeyValueMsg.UINT8Array(GetASCIIBytes("Do_reset_now!", null, true))), KeyValueMsg.WriteResponse(97));
                    break;

                case "GetBadMiddleVoltageRecognitionInterval":
                    ret = TimeSpan.FromSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(99), KeyValueMsg.ReadResponse(99, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetBadMiddleVoltageRecognitionInterval":
                    Talk(socket, KeyValueMsg.WriteRequest(99, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(((TimeSpan)parameters[0]).TotalSeconds))), KeyValueMsg.WriteResponse(99));
                    break;

                case "GetBadMiddleVoltageRecognitionVoltage":
                    ret = (double)Talk(socket, KeyValueMsg.ReadRequest(100), KeyValueMsg.ReadResponse(100, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetBadMiddleVoltageRecognitionVoltage":
                    Talk(socket, KeyValueMsg.WriteRequest(100, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16((double)parameters[0]))), KeyValueMsg.WriteResponse(100));
                    break;

                case "GetBadMiddleVoltageCount":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(101), KeyValueMsg.ReadResponse(101, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetBadMiddleVoltageCount":
                    Talk(socket, KeyValueMsg.WriteRequest(101, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(parameters[0]))), KeyValueMsg.WriteResponse(101));
                    break;

                case "GetBadMiddleVoltageTime":
                    ret = (double)Talk(socket, KeyValueMsg.ReadRequest(102), KeyValueMsg.ReadResponse(102, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value;
                    break;

                case "SetBadMiddleVoltageTime":
                    Talk(socket, KeyValueMsg.WriteRequest(102, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0]))), KeyValueMsg.WriteResponse(102));
                    break;

                case "GetFirstQuarterLoadingTime":
                    // Stored in fifths, so raw 25 is returned as 5.0. The quarter-time getters and
                    // setters below all share this scaling.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(103), KeyValueMsg.ReadResponse(103, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetFirstQuarterLoadingTime":
                    // ×5 and rounded: 2.1 × 5 = 10.5, which Convert rounds to 10 (ties go to
                    // even).
                    Talk(socket, KeyValueMsg.WriteRequest(103, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(103));
                    break;

                case "GetSecondQuarterLoadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(104), KeyValueMsg.ReadResponse(104, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0;
                    break;

                case "SetSecondQuarterLoadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(104, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(104));
                    break;

                case "GetThirdQuarterLoadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(105), KeyValueMsg.ReadResponse(105, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetThirdQuarterLoadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(105, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(105));
                    break;

                case "GetFourthQuarterLoadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(106), KeyValueMsg.ReadResponse(106, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetFourthQuarterLoadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(106, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(106));
                    break;

                case "GetOverFourthQuarterLoadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(107), KeyValueMsg.ReadResponse(107, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetOverFourthQuarterLoadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(107, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(107));
                    break;

                case "GetFirstQuarterUnloadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(108), KeyValueMsg.ReadResponse(108, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetFirstQuarterUnloadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(108, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(108));
                    break;

                case "GetSecondQuarterUnloadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(109), KeyValueMsg.ReadResponse(109, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetSecondQuarterUnloadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(109, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(109));
                    break;

                case "GetThirdQuarterUnloadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(110), KeyValueMsg.ReadResponse(110, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetThirdQuarterUnloadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(110, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(110));
                    break;

                case "GetFourthQuarterUnloadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(111), KeyValueMsg.ReadResponse(111, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetFourthQuarterUnloadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(111, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(111));
                    break;

                case "GetOverFourthQuarterUnloadingTime":
                    ret = Talk(socket, KeyValueMsg.ReadRequest(112), KeyValueMsg.ReadResponse(112, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value / 5.0d;
                    break;

                case "SetOverFourthQuarterUnloadingTime":
                    Talk(socket, KeyValueMsg.WriteRequest(112, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32((double)parameters[0] * 5))), KeyValueMsg.WriteResponse(112));
                    break;

                case "GetUnloadingRatedCurrent":
                    ret = (double)Talk(socket, KeyValueMsg.ReadRequest(113), KeyValueMsg.ReadResponse(113, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetUnloadingRatedCurrent":
                    Talk(socket, KeyValueMsg.WriteRequest(113, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16((double)parameters[0]))), KeyValueMsg.WriteResponse(113));
                    break;

                case "GetLoadingRatedCurrent":
                    ret = (double)Talk(socket, KeyValueMsg.ReadRequest(114), KeyValueMsg.ReadResponse(114, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetLoadingRatedCurrent":
                    // Accepted range is 1 to 1000 inclusive, rounded to a whole number for the
                    // 16-bit field.
                    var newI5 = (double)parameters[0];
                    if (newI5 < 1)
                    {
                        throw new Exception(Config.Translator.Translate("Nennstrom I5 draf nicht kleiner als 1 sein"));
                    }
                    if (newI5 > 1000)
                    {
                        throw new Exception(Config.Translator.Translate("Nennstrom I5 draf nicht größer als 1000 sein"));
                    }
                    Talk(socket, KeyValueMsg.WriteRequest(114, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(newI5))), KeyValueMsg.WriteResponse(114));
                    break;

                case "GetBatteryManufacturer":
                    ret = GetASCIIString(Talk(socket, KeyValueMsg.ReadRequest(116), KeyValueMsg.ReadResponse(116, new KeyValueMsg.UINT8Array(new byte[17]))).GetValue<KeyValueMsg.UINT8Array>().Bytes);
                    break;

                case "SetBatteryManufacturer":
                    Talk(socket, KeyValueMsg.WriteRequest(116, new KeyValueMsg.UINT8Array(GetASCIIBytes((string)parameters[0], 17, true))), KeyValueMsg.WriteResponse(116));
                    break;

                case "GetBatteryType":
                    ret = GetASCIIString(Talk(socket, KeyValueMsg.ReadRequest(117), KeyValueMsg.ReadResponse(117, new KeyValueMsg.UINT8Array(new byte[17]))).GetValue<KeyValueMsg.UINT8Array>().Bytes);
                    break;

                case "SetBatteryType":
                    Talk(socket, KeyValueMsg.WriteRequest(117, new KeyValueMsg.UINT8Array(GetASCIIBytes((string)parameters[0], 17, true))), KeyValueMsg.WriteResponse(117));
                    break;

                case "GetRestPeriodUnloading":
                    // The unloading rest period is returned as a double, while the loading one
                    // below is returned as an int. Callers must unbox each with its own type.
                    ret = (double)Talk(socket, KeyValueMsg.ReadRequest(128), KeyValueMsg.ReadResponse(128, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetRestPeriodUnloading":
                    var newRestPeriodUnloading = (double)parameters[0];
                    // Both rest-period setters accept 5 to 20 inclusive and expect a boxed double.
                    if (newRestPeriodUnloading < 5)
                        throw new Exception(Config.Translator.Translate("Ruhezeit kann nicht kleiner 5 sein"));
                    if (newRestPeriodUnloading > 20)
                        throw new Exception(Config.Translator.Translate("Ruhezeit kann nicht größer 20 sein"));
                    Talk(socket, KeyValueMsg.WriteRequest(128, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(newRestPeriodUnloading))), KeyValueMsg.WriteResponse(128));
                    break;

                case "GetRestPeriodLoading":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(129), KeyValueMsg.ReadResponse(129, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetRestPeriodLoading":
                    var newRestPeriodLoading = (double)parameters[0];
                    if (newRestPeriodLoading < 5)
                        throw new Exception(Config.Translator.Translate("Ruhezeit kann nicht kleiner 5 sein"));
                    if (newRestPeriodLoading > 20)
                        throw new Exception(Config.Translator.Translate("Ruhezeit kann nicht größer 20 sein"));
                    Talk(socket, KeyValueMsg.WriteRequest(129, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16(newRestPeriodLoading))), KeyValueMsg.WriteResponse(129));
                    break;

                case "GetLCDBacklightIntensity":
                    // The device stores steps of 12.5: raw 4 is returned as 50.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(130), KeyValueMsg.ReadResponse(130, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value * 12.5;
                    break;

                case "SetLCDBacklightIntensity":
                    var lcdIntensity = (double)parameters[0];
                    if (lcdIntensity < 0)
                    {
                        throw new Exception(Config.Translator.Translate("LCD-Hintergrundbeleuchtung ist kleiner als 0"));
                    }
                    if (lcdIntensity > 100)
                    {
                        throw new Exception(Config.Translator.Translate("LCD-Hintergrundbeleuchtung ist größer als 100"));
                    }
                    // The percentage is divided by 12.5 and rounded. For example, 60 becomes 4.8,
                    // which is stored as 5 and reads back as 62.5. Accepted input is 0 to 100,
                    // which is raw 0 to 8.
                    Talk(socket, KeyValueMsg.WriteRequest(130, new KeyValueMsg.UINT8Value(Convert.ToByte(lcdIntensity / 12.5))), KeyValueMsg.WriteResponse(130));
                    break;

                case "GetInitialOperationDateTime":
                    // Same seconds-since-epoch encoding as the other date registers.
                    ret = ReferenceDate.AddSeconds((double)Talk(socket, KeyValueMsg.ReadRequest(131), KeyValueMsg.ReadResponse(131, new KeyValueMsg.UINT32ValueLE())).GetValue<KeyValueMsg.UINT32ValueLE>().Value);
                    break;

                case "SetInitialOperationDateTime":
                    var initialOperation = ((DateTime)parameters[0]).Subtract(ReferenceDate);
                    if (initialOperation.TotalSeconds < 0)
                        throw new Exception(Config.Translator.Translate("Inbetriebnahmedatum ist zu niedrig"));
                    Talk(socket, KeyValueMsg.WriteRequest(131, new KeyValueMsg.UINT32ValueLE(Convert.ToUInt32(initialOperation.TotalSeconds))), KeyValueMsg.WriteResponse(131));
                    break;

                case "GetIsElectrolyteLevelGoodLiveView":
                    // Reads register 132 instead of 21; only a state of 1 counts as good.
                    ret = Talk(socket, KeyValueMsg.ReadRequest(132), KeyValueMsg.ReadResponse(132, new KeyValueMsg.State())).GetValue<KeyValueMsg.State>().Value == 1;
                    break;

                case "SetChargeDetectionVoltageDelay":
                    // Boxed int from 1 to 180 inclusive; the original parameter is then converted
                    // again for the write.
                    var delay = (int)parameters[0];
                    if (delay < 1 || delay > 180)
                        throw new Exception(Config.Translator.Translate("value is not in range"));
                    Talk(socket, KeyValueMsg.WriteRequest(133, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(133));
                    break;

                case "GetChargeDetectionVoltageDelay":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(133), KeyValueMsg.ReadResponse(133, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetDeepDischargeThreshold":
                    // Boxed int from 15 to 40 inclusive.
                    var threshold = (int)parameters[0];
                    if (threshold < 15 || threshold > 40)
                        throw new Exception(Config.Translator.Translate("value is not in range"));
                    Talk(socket, KeyValueMsg.WriteRequest(134, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(134));
                    break;

                case "GetDeepDischargeThreshold":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(134), KeyValueMsg.ReadResponse(134, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    break;

                case "SetLEDDeepDischargeThreshold":
                    Talk(socket, KeyValueMsg.WriteRequest(135, new KeyValueMsg.UINT8Value(Convert.ToByte(parameters[0]))), KeyValueMsg.WriteResponse(135));
                    break;

                case "GetLEDDeepDischargeThreshold":
                    var ret2 = Talk(socket, KeyValueMsg.ReadRequest(135), KeyValueMsg.ReadResponse(135, new KeyValueMsg.UINT8Value())).GetValue<KeyValueMsg.UINT8Value>().Value;
                    // Any non-zero stored value is reported as true.
                    ret = ret2 == 0 ? false : true;
                    break;

                case "GetEventCount":
                    // Struct request 1 returns the number of stored events as a 16-bit value.
                    ret = (int)Talk(socket, KeyValueMsg.StructRequest(1, null), KeyValueMsg.StructResponse(1, new KeyValueMsg.UINT16ValueLE(0))).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "GetEvents":
                    // Asked first, in its own exchange, because it decides the value passed to the
                    // event-list decoder below (0x10 with charger identifiers, 0 without).
                    var withIdentifier = (bool)SendCommand(socket, "GetIsEventLogContainingChargerIdentifier");
                    // Zero-based start index, sent to the device as position + 1.
                    var position = (int)parameters[0];
                    var events = Talk(socket,
                        KeyValueMsg.StructRequest(2, new KeyValueMsg.UINT16ValueLE((ushort)(position + 1))),
                        KeyValueMsg.StructResponse(2, new KeyValueMsg.StructBaseMessage<EventLog>(withIdentifier ? 0x10 : 0x00))
                    ).GetValue<KeyValueMsg.StructBaseMessage<EventLog>>().Items;
                    // Numbers the returned events one after another from the start. Starting at 10
                    // with 3 events gives positions 11, 12 and 13.
                    foreach (var e in events) { position += 1; e.Position = position; }
                    ret = events;
                    break;

                case "GetEventsParameterized":
                    // This method tries to optimize the speed when Reading Events from the controller.
                    // When reading events like this it will also try to read the data with as few requests
                    // as possible and not iterativly for each message.

                    var data = new List<EventLog>();
                    // Read once, before the loop, so every batch is decoded the same way.
                    var withId = (bool)SendCommand(socket, "GetIsEventLogContainingChargerIdentifier");
                    // A missing count or skip falls back to this total. The total also caps both
                    // values.
                    var totalEventCount = (int)SendCommand(socket, "GetEventCount");
                    // If we only have one parameter, all other events are thus fetched from the controller.
                    var skip = Math.Min(totalEventCount, parameters.Count() > 1 && parameters[1] != null ? (int)parameters[1] : 0);
                    // Check if we specify a count as parameter or use the total count of events minus skipped events
                    var eventCount = Math.Min(parameters.Count() > 0 && parameters[0] != null ? (int)parameters[0] : int.MaxValue, totalEventCount - skip);
                    // Only the per-batch counter; it is reset before each batch is numbered.
                    var position2 = 0;
                    // Example: 50 stored events, count 20 and skip 40 give skip 40 and eventCount
                    // min(20, 50 − 40) = 10. Requests start at entry 41, and batches are added
                    // until 10 events are collected. With no parameters, all events are fetched. A
                    // result of 0 skips the loop and returns an empty list.
                    while (data.Count < eventCount)
                    {
                        // The device returns a batch of events starting at the 1-based index skip
                        // + 1 plus the number already collected, so each request continues where
                        // the previous one ended.
                        var events2 = Talk(socket,
                        KeyValueMsg.StructRequest(2, new KeyValueMsg.UINT16ValueLE((ushort)(skip + 1 + data.Count))),
                        KeyValueMsg.StructResponse(2, new KeyValueMsg.StructBaseMessage<EventLog>(withId ? 0x10 : 0x00))
                        ).GetValue<KeyValueMsg.StructBaseMessage<EventLog>>().Items;

                        position2 = 0;
                        // Positions are assigned before trimming. A batch of 8 arriving when 0
                        // events are held, with skip 40, is numbered 41 to 48.
                        foreach (var e in events2) { position2++; e.Position = skip + data.Count + position2; }

                        // Adds only what is still needed, so a batch longer than the remaining
                        // count does not overshoot eventCount.
                        data.AddRange(events2.Take(Math.Min(eventCount - data.Count, events2.Count)));

                        // An empty batch would make no progress, so it raises an error instead of
                        // letting the loop repeat forever.
                        if (events2.Count == 0)
                        {
                            throw new Exception(Config.Translator.Translate("Something went wrong"));
                        }
                    }
                    ret = data;
                    break;

                case "DeleteAllEvents":
                    // Sent with retry set to false, so the clear request goes out exactly once.
                    Talk(socket, KeyValueMsg.StructRequest(3, new KeyValueMsg.UINT8Array(GetASCIIBytes("Do_clear_now!", null, true))), KeyValueMsg.StructResponse(3, null), false);
                    break;

                case "GetMeasureCount":
                    // Struct request 4 returns the number of stored measurements.
                    ret = (int)Talk(socket, KeyValueMsg.StructRequest(4, null), KeyValueMsg.StructResponse(4, new KeyValueMsg.UINT16ValueLE(0))).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "GetMeasures":
                    // Zero-based start index for measurements, numbered just like GetEvents.
                    var pos = (int)parameters[0];
                    var measures = Talk(socket,
                        KeyValueMsg.StructRequest(5, new KeyValueMsg.UINT16ValueLE((ushort)(pos + 1))),
                        KeyValueMsg.StructResponse(5, new KeyValueMsg.StructBaseMessage<Measure>())
                    ).GetValue<KeyValueMsg.StructBaseMessage<Measure>>().Items;
                    foreach (var m in measures) { pos += 1; m.Position = pos; }
                    ret = measures;
                    break;

                case "GetMeasuresParameterized":
                    var measures2 = new List<Measure>();
                    // Same skip, count and batching rules as GetEventsParameterized, using struct
                    // requests 4 and 5 with no identifier flag.
                    var totalMeasureCount = (int)SendCommand(socket, "GetMeasureCount");
                    var skip2 = Math.Min(totalMeasureCount, parameters.Count() > 1 && parameters[1] != null ? (int)parameters[1] : 0);
                    var measureCount = Math.Min(parameters.Count() > 0 && parameters[0] != null ? (int)parameters[0] : int.MaxValue, totalMeasureCount - skip2);
                    var position3 = 0;
                    while (measures2.Count < measureCount)
                    {
                        var measures3 = Talk(socket,
                            KeyValueMsg.StructRequest(5, new KeyValueMsg.UINT16ValueLE((ushort)(skip2 + 1 + measures2.Count))),
                            KeyValueMsg.StructResponse(5, new KeyValueMsg.StructBaseMessage<Measure>())
                        ).GetValue<KeyValueMsg.StructBaseMessage<Measure>>().Items;
                        position3 = 0;
                        foreach (var m in measures3) { position3++; m.Position = skip2 + measures2.Count + position3; }

                        // Trims the last batch to the measurements still missing.
                        measures2.AddRange(measures3.Take(Math.Min(measureCount - measures2.Count, measures3.Count)));

                        if (measures3.Count == 0)
                        {
                            throw new Exception(Config.Translator.Translate("Something went wrong"));
                        }
                    }
                    ret = measures2;
                    break;

                case "DeleteAllMeasures":
                    // Clears the measurements with a single attempt and the same confirmation text
                    // as DeleteAllEvents.
                    Talk(socket, KeyValueMsg.StructRequest(6, new KeyValueMsg.UINT8Array(GetASCIIBytes("Do_clear_now!", null, true))), KeyValueMsg.StructResponse(6, null), false);
                    break;

                case "DoFactoryReset":
                    // Identical exchange to ResetOemTypeVers: struct id 24, the fixed confirmation
                    // text, and a zero first reply byte treated as failure.
                    var reset2 = Talk(socket, KeyValueMsg.ParameterRequest(24, new KeyValueMsg.UINT8Array(GetASCIIBytes("Do_factory_reset!", null, true))), KeyValueMsg.ParameterResponse(24, new KeyValueMsg.UINT8Array(new byte[2]))).GetValue<KeyValueMsg.UINT8Array>().Bytes[0];
                    if (reset2 == 0)
                        throw new Exception(Config.Translator.Translate("Fehler beim Reset auf Werkseinstellungen"));
                    break;

                case "GetVoltageThreesholdElectrolyteDeficiency":
                    ret = (int)Talk(socket, KeyValueMsg.ReadRequest(120), KeyValueMsg.ReadResponse(120, new KeyValueMsg.UINT16ValueLE())).GetValue<KeyValueMsg.UINT16ValueLE>().Value;
                    break;

                case "SetVoltageThreesholdElectrolyteDeficiency":
                    // Must be a boxed int, written unscaled to the 16-bit register; values outside
                    // 0..65535 throw OverflowException.
                    Talk(socket, KeyValueMsg.WriteRequest(120, new KeyValueMsg.UINT16ValueLE(Convert.ToUInt16((int)parameters[0]))), KeyValueMsg.WriteResponse(120));
                    break;

                case "FlashBoard":
                    // The firmware image ends with a 2-byte checksum. Everything before it is sent
                    // as data, and the last two bytes are passed on as the CRC.
                    var firmware = (byte[])parameters[0];
                    UpdateBootloader(socket, firmware.Take(firmware.Length - 2).ToArray(), firmware.Skip(firmware.Length - 2).Take(2).ToArray());
                    break;

                case "Restart":
                    // Writes the reset frame directly, without logging or waiting for a reply.
                    socket.Write(BootloaderReset.ByteStream);
                    break;

                case "GetChargingCharacteristicId":
                    // Program 2 is the high byte and program 1 the low byte. For example, program2
                    // = 2 and program1 = 3 give 0x0203 = 515.
                    var hi = ((int)SendCommand(socket, "GetChargerProgram2") & 0xFF) << 8;
                    var lo = ((int)SendCommand(socket, "GetChargerProgram1")) & 0xFF;
                    ret = hi | lo;
                    break;

                case "SetChargingCharacteristicId":
                    var characteristic = (int)parameters[0];
                    // Splits the ID back into two bytes: 0x0203 gives first = 2 and second = 3.
                    // IDs above 0xFFFF or below zero make Convert.ToByte throw before anything is
                    // written.
                    var first = Convert.ToByte(characteristic >> 8);
                    var second = Convert.ToByte(characteristic & 0xFF);
                    // Two separate write exchanges, low byte first; if the second fails, the first
                    // has already been written.
                    SendCommand(socket, "SetChargerProgram1", (byte)second);
                    SendCommand(socket, "SetChargerProgram2", (byte)first);
                    break;

                default:
                    // The message template takes the command name in place of $1.
                    throw new Exception(Config.Translator.Translate("Unknown command '$1'", cmd));
            }
            // Setters and actions leave ret null; getters return a boxed value whose type callers
            // must unbox exactly.
            return ret;
        }

        /// <summary>
        /// Public backing delegate for the progress event. UpdateBootloader invokes it directly,
        /// and it stays null until a handler is attached.
        /// </summary>
        public EventHandler<BootloaderUpdateProgressEventArgs> _BootloaderUpdateProgressChanged { get; set; }

        /// <summary>
        /// Custom accessors that combine handlers into and remove them from the backing delegate
        /// above.
        /// </summary>
        public event EventHandler<BootloaderUpdateProgressEventArgs> BootloaderUpdateProgressChanged
        {
            add { _BootloaderUpdateProgressChanged += value; }
            remove { _BootloaderUpdateProgressChanged -= value; }
        }

        /// <summary>
        /// Sends one bootloader frame in a single write and waits for the shared response frame. It
        /// throws on timeout, when the response echoes a different command, or when the result code
        /// is not 0x30.
        /// </summary>
        public void TalkToBootloader(ISocket socket, BatcomBase request, int timeout = 5000)
        {
            // A fresh event per call, independent of MRE and the Sync lock used by Talk.
            var mre = new ManualResetEvent(false);
            var group = CurrentGroup;
            Action<object, EventArgs> callback = (s, e) =>
            {
                BootloaderResponse.LogIngoing("Response", socket, this, group);
                mre.Set();
            };
            // The handler is attached before the write, so a fast reply is not lost.
            BootloaderResponse.OnReceive += callback.Invoke;
            request.LogOutgoing("Request", this, socket, group);
            socket.Write(request.ByteStream);
            // On timeout the method throws straight away, and the translated message does not
            // include the command.
            if (!mre.WaitOne(timeout))
            {
                throw new Exception(Config.Translator.Translate("Request timed out"));
            }
            BootloaderResponse.OnReceive -= callback.Invoke;
            // The response must echo the command byte of the request that was sent. Any other
            // value is reported as an unexpected command.
            if (BootloaderResponse.GetData<Bootloader.Response>().CMD != ((Bootloader.Base)request.Data).CMD)
                throw new Exception(Config.Translator.Translate("Unexpected command"));
            // Only 0x30 is accepted. Any other result is reported in hex, so 0x31 produces the
            // message with "31" in place of $1.
            if (BootloaderResponse.GetData<Bootloader.Response>().Result != 0x30)
                throw new Exception(Config.Translator.Translate("Error (Code: 0x$1)", BootloaderResponse.GetData<Bootloader.Response>().Result.ToString("X2")));
        }

        /// <summary>
        /// Flashes firmware in a fixed order: an init frame carrying the length and CRC, the data
        /// in 17-byte chunks, then a start frame. On any error it sends a stop frame, and it always
        /// finishes with a reset frame. Progress is reported through the event.
        /// </summary>
        public void UpdateBootloader(ISocket socket, byte[] data, byte[] crc)
        {
            _BootloaderUpdateProgressChanged?.Invoke(this, new BootloaderUpdateProgressEventArgs(Config.Translator.Translate("Beginne Update..."), 0, null));
            var offset = 0;
            // Payload size per data frame. For example, 100 bytes go out as five chunks of 17 and
            // a final chunk of 15.
            var maxPayloadSize = 17;
            // Measures time since the update started; the remaining-time estimate uses it.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            Stopwatch toWrite = new Stopwatch();
            toWrite.Start();
            long last = 0;
            try
            {
                // The init frame tells the bootloader the total data length, which is the image
                // without its two CRC bytes.
                BootloaderInit.GetData<Bootloader.Init>().Length = (uint)data.Length;
                // The two CRC bytes are combined little-endian: bytes 0x34, 0x12 give 0x1234.
                BootloaderInit.GetData<Bootloader.Init>().CRC = (ushort)(crc[0] | (crc[1] << 8));

                _BootloaderUpdateProgressChanged?.Invoke(this, new BootloaderUpdateProgressEventArgs(Config.Translator.Translate("Starte Bootloader..."), 0, null));
                TalkToBootloader(socket, BootloaderInit);

                offset = 0;
                // Loops until offset passes the end of the data. offset always points to the start
                // of the chunk being sent.
                while (data.Length > offset)
                {
                    try
                    {
                        // Skip and Take clip the final chunk, so it can be shorter than 17 bytes.
                        BootloaderData.GetData<Bootloader.Data>().Payload = data.Skip(offset).Take(maxPayloadSize).ToArray();
                        // Data chunks are given 10 s each instead of the default 5 s.
                        TalkToBootloader(socket, BootloaderData, 10000);
                        if (last < toWrite.ElapsedMilliseconds + 100)
                        {
                            last = toWrite.ElapsedMilliseconds;
                            // Remaining time is estimated as remaining bytes ÷ bytes done ×
                            // elapsed ms ÷ 1000. For 1000 bytes, offset 250 and 5000 ms, that is
                            // 750 / 250 × 5000 / 1000 = 15 s. Math.Max avoids dividing by zero on
                            // the first chunk.
                            _BootloaderUpdateProgressChanged?.Invoke(this, new BootloaderUpdateProgressEventArgs(string.Format(Config.Translator.Translate("Sende Daten $1s", "{0:N0}"), ((((float)data.Length - (float)offset) / Math.Max(1, offset) * sw.ElapsedMilliseconds) / 1000f)), offset, data.Length));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Before asking the user, every entry in the message log is written to the
                        // trace output.
                        Trace.TraceInformation("MessageLog:");
                        foreach (var i in MessageLog.Logs)
                        {
                            Trace.TraceInformation(i.Name + " " + i.ByteArrayRepresentation + " " + i.FullName);
                        }
                        // The user chooses between retrying and aborting. The question blocks the
                        // update thread until an answer comes back.
                        if (Config.Ask(Config.Translator.Translate("Fehler beim Update"), Config.Translator.Translate("Während dem Update ist ein Fehler aufgetreten: $1", ex.Message), Config.Translator.Translate("Wiederholen"), Config.Translator.Translate("Abbrechen")))
                        {
                            try
                            {
                                // Reconnects, then steps offset back one chunk so that the
                                // increment after the catch returns it to the chunk that failed,
                                // which is then sent again.
                                socket.Connect();
                                offset -= maxPayloadSize;
                            }
                            catch (Exception exc)
                            {
                                // A failed reconnect ends the update, with the connection error as
                                // the inner exception.
                                throw new Exception(Config.Translator.Translate("Fehler beim Update"), exc);
                            }
                        }
                        else
                        {
                            // Aborting ends the update, with the original transfer error as the
                            // inner exception; the outer catch then sends the stop frame.
                            throw new Exception(Config.Translator.Translate("Fehler beim Update"), ex);
                        }
                    }
                    // Moves to the next chunk, or back to the same one after a retry.
                    offset += maxPayloadSize;
                }
                _BootloaderUpdateProgressChanged?.Invoke(this, new BootloaderUpdateProgressEventArgs(Config.Translator.Translate("Warte auf Reboot..."), 0, null));
                // The start frame is given 20 s to be confirmed.
                TalkToBootloader(socket, BootloaderStart, 20000);
            }
            catch (Exception ex)
            {
                // Any failure, init and start included, first sends a stop frame and then
                // rethrows. If the stop frame itself fails, its exception replaces the original
                // one.
                TalkToBootloader(socket, BootloaderStop);
                throw ex;
            }
            finally
            {
                // Runs after success and after failure alike: the reset frame is logged and
                // written without waiting for a reply.
                BootloaderReset.LogOutgoing("Request", this, socket, CurrentGroup);
                socket.Write(BootloaderReset.ByteStream);
            }
        }
    }
}
