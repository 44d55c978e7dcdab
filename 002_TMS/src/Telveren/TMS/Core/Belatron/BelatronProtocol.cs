/*
 * Adapts a Belatron charger device to the IProtocol interface by turning string commands into
 * device calls. A caller passes a command name and boxed arguments to SendCommand. Its switch
 * reads or writes personality elements, charger characteristics, the clock, fan and calibration
 * values, or starts data updates and file uploads, and returns any answer as an object. Slow data
 * reads come in pairs: an Update... command resets a shared ManualResetEvent and starts the
 * transfer, and the matching Get... command blocks on that event until a device state change other
 * than a running firmware upload signals it. A fatal device state sends any command to an error
 * path that raises ProtocolError and marks the protocol disconnected.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Telveren.TMS.Core.Belatron
{
    /// <summary>
    /// Holds one Belatron device object and routes all IProtocol traffic to it; the properties
    /// further down are the typed views that SendCommand's cases delegate to.
    /// </summary>
    public class BelatronProtocol : Telveren.TMS.Core.Message.MessageStack, IProtocol
    {
        /// <summary>
        /// Device object every command talks to. Reinit replaces it with a new instance on the same
        /// port, so read this property each time rather than keeping a reference.
        /// </summary>
        public Telveren.Belatron Belatron { get; set; }
        /// <summary>
        /// Last list returned by the device for LatestMeasuredValues.
        /// </summary>
        private List<MeasuredValue> _latestMeasuredValues;
        /// <summary>
        /// Starts non-signaled and is shared by all SendCommand calls. Any command whose name
        /// starts with "Update" resets it, and the per-call state-change handler sets it. Once set
        /// it stays set, so repeated Get...Entries calls after one update return without waiting.
        /// If nothing has set it, those calls wait the full Timeout and then throw.
        /// </summary>
        private ManualResetEvent mre = new ManualResetEvent(false);
        /// <summary>
        /// Cache for StaticValues; null means not loaded yet, and the next read of StaticValues
        /// fetches it from the device.
        /// </summary>
        private List<MeasuredValue> _staticValues = null;

        /// <summary>
        /// Passed to ManualResetEvent.WaitOne by the Get...Entries and GetChargingCharacteristics
        /// commands, so it is read as milliseconds.
        /// </summary>
        public int Timeout { get; set; } = 46080;
        /// <summary>
        /// Calibration channel used by the offset and gain commands and by the Offset and GainValue
        /// properties; SetChannel changes it for all later calls.
        /// </summary>
        public ushort Channel { get; set; } = 0;
        /// <summary>
        /// Starts at DateTime.MinValue so that the first read of LatestMeasuredValues counts as at
        /// least 500 ms after the last refresh.
        /// </summary>
        private DateTime TimeStampLastMeasuredValues { get; set; } = DateTime.MinValue;

        #region IProtocol Members

        /// <summary>
        /// Raised with null event arguments by the ForceHardwareReset and ERROR cases. The
        /// constructor subscribes its own handler first, so that handler runs before any handler
        /// added through AddProtocolErrorEvent.
        /// </summary>
        public event EventHandler ProtocolError;

        /// <summary>
        /// Set to true by the constructor and by StartBelatron, and set to false only by the
        /// internal ProtocolError handler.
        /// </summary>
        public bool IsConnected { get; set; }

        /// <summary>
        /// Does not call Start on the device; the StartBelatron and Reinit commands do. IsConnected
        /// is true before any device communication has happened.
        /// </summary>
        public BelatronProtocol(Telveren.Belatron belatron)
        {
            Belatron = belatron;

            IsConnected = true;
            ProtocolError += new EventHandler(BelatronProtocol_ProtocolError);
        }

        /// <summary>
        /// Runs on every ProtocolError raise, including the one from ForceHardwareReset.
        /// </summary>
        void BelatronProtocol_ProtocolError(object sender, EventArgs e)
        {
            IsConnected = false;
        }

        /// <summary>
        /// Runs one command synchronously and returns its answer boxed, or null for commands that
        /// only write. Most cases read parameters[0] directly, so an empty argument list throws
        /// IndexOutOfRangeException. The state-change handler is attached before the switch and
        /// detached after it, so state changes are only seen while a call is running.
        /// </summary>
        public object SendCommand(ISocket socket, string cmd, params object[] parameters)
        {
            string debugInformation = "";

            // set mre to default value when a new update starts
            if (cmd?.StartsWith("Update") == true) mre.Reset();

            // setup event handler for belatron
            var action = new Action<object, Telveren.Belatron.DeviceStateChangedArgs>(
                (o, e) => { if (e.state != Telveren.Belatron.DeviceStates.STATE_UPFW_RUNNING) { mre.Set(); } });
            // This lambda signals mre on any device state change other than STATE_UPFW_RUNNING. A
            // Get...Entries call blocked in WaitOne is therefore woken by a state change during
            // its own wait. The removal after the switch wraps the same action in a new delegate,
            // which compares equal to this one and so detaches it.
            Belatron.DeviceStateChanged += new Telveren.Belatron.DeviceStateChangedEventHandler(action);


            // after exception, set debugInformation value to last called command and enforce execution of Board communicating error
            if (Belatron.DeviceState == Telveren.Belatron.DeviceStates.STATE_FATAL_ERROR) { debugInformation = cmd; cmd = "ERROR"; }

            // Only the first argument is traced, or [NULL] when there is none.
            string debugActionParameter = parameters == null || parameters.Length == 0 ? "[NULL]" : parameters[0].ToString();
            Trace.TraceInformation("trying to exectute " + cmd + " params " + debugActionParameter);

            object result = null;
            // Cases unbox their arguments with direct casts, so the boxed type must match exactly.
            // A ushort case given a boxed int, or a float case given a double, throws
            // InvalidCastException. Cases that set nothing leave result null.
            switch (cmd)
            {
                // Returns Belatron.DeviceState, the same state checked for STATE_FATAL_ERROR
                // above.
                case "GetDeviceConnectionState": result = Belatron.DeviceState; break;
                // Only clears the cache. The device is read again on the next StaticValues access,
                // for example by the version or serial number commands.
                case "RefreshStaticValues": _staticValues = null; break;


                #region charging parameter filter methods

                case "GetChargingParameterFilter":
                    uint val;
                    // The filter value comes back through the out parameter and is returned boxed
                    // as uint.
                    Belatron.GetChargingParameterFilter(out val);
                    result = val;
                    break;
                case "SetChargingParameterFilter":
                    Belatron.SetChargingParameterFilter((uint)parameters[0]);
                    // Writing and then calling GetCommandResult is the pattern for device commands
                    // here. The returned flag is discarded, so a rejected write is not reported to
                    // the caller.
                    Belatron.GetCommandResult();
                    break;
                #endregion

                #region system current

                // Goes through the SystemCurrent property, whose setter also rewrites nominal
                // voltage and current.
                case "GetSystemCurrent": result = SystemCurrent; break;
                case "SetSystemCurrent":
                    SystemCurrent = (ushort)parameters[0];
                    break;
                #endregion

                // Accepted and does nothing; result stays null.
                case "FetchData": break;

                #region events
                // parameters[0] must be a boxed EventHandler; any other delegate type throws
                // InvalidCastException.
                case "AddProtocolErrorEvent": ProtocolError += (EventHandler)parameters[0]; break;
                case "RemoveProtocolErrorEvent": break;
                #endregion

                #region own address
                // Own address is read from and written to the personality element at index
                // DeviceType. The other personality cases follow the same pairing of a typed
                // getter with SetPersonalityWrapper, each with its own index.
                case "GetOwnAddress": result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.DeviceType); break;
                case "SetOwnAddress":
                    // SetPersonalityWrapper only traces a failed write, so this trace line runs
                    // whether or not the device accepted the value.
                    SetPersonalityWrapper((int)PersonalityIndex.DeviceType, (ushort)parameters[0]);
                    Trace.TraceInformation("> Master set to " + ((ushort)parameters[0]).ToString());
                    break;
                #endregion

                case "GetPasswordDisplaySettings": result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.PasswordMask); break;
                case "SetPasswordDisplaySettings": SetPersonalityWrapper((int)PersonalityIndex.PasswordMask, (ushort)parameters[0]); break;
                case "GetOEMType": result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.OemType); break;
                case "SetOEMType":
                    SetPersonalityWrapper((int)PersonalityIndex.OemType, (ushort)parameters[0]);
                    break;

                // Time zone data has its own typed getter rather than an integer element.
                case "GetTimeZoneInfo":
                    result = Belatron.GetPersonalityElementTimeZoneInfo((int)PersonalityIndex.TimeZoneInfo);
                    break;
                case "SetTimeZoneInfo":
                    // Done without SetPersonalityWrapper but with the same steps: look up the
                    // PersonalityValue for its name, write the element with a typed TimeZoneInfo
                    // argument, then check the result and trace on failure.
                    PersonalityValue pVal = Personality.GetPersonalityValueByIndex((int)PersonalityIndex.TimeZoneInfo);
                    Belatron.SetPersonalityElement((int)PersonalityIndex.TimeZoneInfo, (TimeZoneInfo)parameters[0]);
                    if (!Belatron.PersonalityElementSetResult(pVal))
                        Trace.TraceInformation("Personality: " + pVal.Name + " NOT set!");
                    break;

                // Signed 16-bit element, so the setter needs a boxed short.
                case "GetRefTempNoTempSensor": result = Belatron.GetPersonalityElementInt16((int)PersonalityIndex.RefTempNoTempSensor); break;
                case "SetRefTempNoTempSensor": SetPersonalityWrapper((int)PersonalityIndex.RefTempNoTempSensor, (short)parameters[0]); break;

                case "GetUserDefinedMemory": result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.UserDefinedMemory); break;
                case "SetUserDefinedMemory": SetPersonalityWrapper((int)PersonalityIndex.UserDefinedMemory, (ushort)parameters[0]); break;

                // After the reset the command raises ProtocolError directly, which sets
                // IsConnected to false; only StartBelatron sets it back to true.
                case "ForceHardwareReset":
                    Belatron.ForceHardwareReset();
                    Belatron.GetCommandResult();
                    ProtocolError(this, null);
                    break;
                case "ForceFactorySettings":
                    Belatron.ForceFactorySettings();
                    // Like the other device commands, the result flag is read but not returned.
                    Belatron.GetCommandResult();
                    break;

                case "GetIPConfig":
                    // Query and read are separate calls: QueryIPConfiguration is issued first, and
                    // then GetIPConfiguration fills the out value. The offset, gain, RTC, fan
                    // speed and charger characteristics reads use the same order.
                    Belatron.QueryIPConfiguration();
                    IPConfiguration temp;
                    Belatron.GetIPConfiguration(out temp);
                    result = temp;
                    break;
                case "SetIPConfig":
                    Belatron.SetIPConfiguration((IPConfiguration)parameters[0]);
                    Belatron.GetCommandResult();
                    break;


                #region Device State
                // Unlike GetDeviceConnectionState, this calls the device method GetDeviceState.
                case "GetDeviceState":
                    result = this.Belatron.GetDeviceState();
                    break;
                // GetUpTime returns null. The count getters below return a boxed int 0 and the
                // ampere-hour getters a boxed double 0.0, and the matching setters do nothing.
                // None of these cases touches the device.
                case "GetUpTime":
                    break;
                case "GetFullChargeCount":
                    result = 0;
                    break;
                case "SetFullChargeCount":
                    break;
                case "GetIntermediateChargeCount":
                    result = 0;
                    break;
                case "SetIntermediateChargeCount":
                    break;
                case "GetAddedAmpereHours":
                    result = 0.0;
                    break;
                case "SetAddedAmpereHours":
                    break;
                case "GetRemovedAmpereHours":
                    result = 0.0;
                    break;
                case "SetRemovedAmpereHours":
                    break;
                // Reading goes to Belatron.NominalVoltage. Writing goes through the property,
                // which sends all three charger characteristics at once.
                case "GetNominalVoltage":
                    result = NominalVoltage;
                    break;
                case "SetNominalVoltage":
                    NominalVoltage = (ushort)parameters[0];
                    break;
                case "GetNominalCurrent":
                    result = NominalCurrent;
                    break;
                case "SetNominalCurrent":
                    NominalCurrent = (ushort)parameters[0];
                    break;
                case "GetNominalCapacity":
                    // Capacity is taken from the default charging session, which is read fresh
                    // from the device on each call.
                    result = ChargingSessionDefault.Capacity;
                    break;
                // Any exception while reading the name is swallowed, and an empty string is
                // returned.
                case "GetDeviceName":
                    try
                    {
                        result = DeviceName;
                    }
                    catch (Exception)
                    {
                        result = "";
                    }
                    break;
                case "SetDeviceName":
                    DeviceName = (string)parameters[0];
                    break;
                case "GetOffsetValue":
                    // Reads the offset of the channel chosen by SetChannel and returns it boxed as
                    // short.
                    this.Belatron.QueryOffsetValue(Channel);
                    short offsetVal;
                    this.Belatron.GetOffsetValue(out offsetVal);
                    result = offsetVal;
                    break;
                case "SetOffsetValue":

                    // Writes for the current Channel. The command result is read into a local and
                    // not returned, so the caller gets null either way.
                    this.Belatron.SetOffsetValue(Channel, (short)parameters[0]);
                    bool okOffsetVal = this.Belatron.GetCommandResult();
                    break;
                case "GetGainValue":
                    // Reads the gain of the current Channel with the same query-then-read order as
                    // the offset.
                    this.Belatron.QueryGainValue(Channel);
                    short gainVal;
                    this.Belatron.GetGainValue(out gainVal);
                    result = gainVal;
                    break;
                case "SetGainValue":
                    this.Belatron.SetGainValue(Channel, (short)parameters[0]);
                    bool okGainVal = this.Belatron.GetCommandResult();
                    break;

                #endregion





                #region System Mangement

                // Goes through DeviceTime, which turns the device's RTC seconds into a UTC
                // DateTime.
                case "GetDeviceTime":
                    result = DeviceTime;
                    break;

                case "SetDeviceTime":
                    // parameters[0] must be a boxed DateTime; the DeviceTime setter converts it to
                    // epoch seconds.
                    DeviceTime = (DateTime)parameters[0];
                    break;

                case "GetStaticValues":
                    // Goes straight to the device and neither uses nor updates the _staticValues
                    // cache.
                    result = Belatron.getStaticValues();
                    break;
                case "GetLatestMeasuredValues":
                    result = LatestMeasuredValues;
                    break;
                case "GetInternalMeasuredValues":
                    result = Belatron.getInternalMeasuredValues();
                    break;
                // Calls GetSetSerialNumberResult, the same call SetSerialNumber uses to check its
                // write.
                case "GetSerialNumberResult":
                    result = Belatron.GetSetSerialNumberResult();
                    break;
                case "GetChannel":
                    result = Channel;
                    break;
                case "SetChannel":
                    // Changes the channel for all later offset and gain commands on this instance.
                    Channel = (ushort)parameters[0];
                    break;
                case "GetAquamaticState":
                    result = AquamaticState;
                    break;
                case "SetAquamaticState":
                    AquamaticState = (bool)parameters[0];
                    break;
                case "GetEUWState":
                    result = EUWState;
                    break;
                case "SetEUWState":
                    EUWState = (bool)parameters[0];
                    break;
                case "GetFanSpeedLlcRpm":
                    result = FanSpeedLlcRpm;
                    break;
                case "SetFanSpeedLlcRpm":
                    // Each single-fan setter first reads the current speeds from the device so
                    // that the other fan keeps its value.
                    FanSpeedLlcRpm = (ushort)parameters[0];
                    break;
                case "GetFanSpeedPfcRpm":
                    result = FanSpeedPfcRpm;
                    break;
                case "SetFanSpeedPfcRpm":
                    FanSpeedPfcRpm = (ushort)parameters[0];
                    break;

                case "GetFanSpeed":
                    result = FanSpeed;
                    break;
                case "SetFanSpeed":
                    // Item1 is the PFC value and Item2 the LLC value, the same order the FanSpeed
                    // getter returns.
                    FanSpeed = (Tuple<ushort, ushort>)parameters[0];
                    break;
                case "GetLightState":
                    // Always null; lights can be set here but not read back.
                    result = null;
                    break;
                case "SetLightState":
                    Belatron.SetLights((Telveren.Belatron.LightsState)parameters[0]);
                    Belatron.GetCommandResult();
                    break;
                case "GetPilotContact":
                    result = PilotContact;
                    break;
                case "GetBelakomPrecense":
                    // Same device call as GetComCtrlPresenceState below, so both names return the
                    // same value.
                    result = Belatron.GetComCtrlPresenceState();
                    break;
                #endregion

                #region Uploader
                case "UpdateFirmware":
                    // parameters[0] must be the file content as byte[]. The name starts with
                    // "Update", so mre was reset at the top of this call.
                    Belatron.StartFileUpload(Telveren.Belatron.FileType.TELVEREN_FILETYPE_SW, (byte[])parameters[0], true);
                    break;
                #endregion

                #region Charging Characteristics
                case "UploadChargingCharacteristics":
                    // The name does not start with "Update", so unlike UpdateFirmware this leaves
                    // mre as it is.
                    Belatron.StartFileUpload(Telveren.Belatron.FileType.TELVEREN_FILETYPE_CHARACTERISTIC, (byte[])parameters[0]);
                    break;
                #endregion

                #region serial number
                case "GetSoftwareVersionPrimFW":
                    // Looks the entry up by exact name in the cached static values, and falls back
                    // to "--" when no such entry exists or its value is null.
                    result = StaticValues.Where(v => v.Name == "Primary(FW)").FirstOrDefault()?.Value ?? "--";
                    break;
                case "GetSoftwareVersionSecondaryFW":
                    result = StaticValues.Where(v => v.Name == "Secondary(FW)").FirstOrDefault()?.Value ?? "--";
                    break;
                case "GetSerialNumber":
                    // cache can't be used
                    _staticValues = null;
                    // Clearing the cache forces a fresh device read, so the result reflects a
                    // serial number set earlier in this session.
                    result = StaticValues.Where(
                        v => v.Name == "Serial Number").FirstOrDefault().Value.ToString();
                    break;
                case "SetSerialNumber":
                    // The set result flag is read but not returned; GetSerialNumber reads the
                    // stored value back.
                    Belatron.SetSerialNumber((string)parameters[0]);
                    Belatron.GetSetSerialNumberResult();
                    break;

                case "GetHardwareNumber":
                    result = StaticValues.Where(
                        v => v.Name == "Hardware Number").FirstOrDefault().Value.ToString();
                    // The returned value is the PartNumber from GetHardwareConfiguration, which
                    // replaces the static-value lookup on the line above; that lookup still loads
                    // the StaticValues cache when it is empty.
                    result = Belatron.GetHardwareConfiguration().PartNumber;
                    break;
                #endregion

                #region display settings

                case "GetDisplayBrightness":
                    result = Belatron.GetPersonalityElementInt16((int)PersonalityIndex.DisplayBrightness);
                    break;
                case "SetDisplayBrightness":
                    SetPersonalityWrapper((int)PersonalityIndex.DisplayBrightness, (short)parameters[0]);
                    break;

                case "GetDisplaySleepmode":
                    result = Belatron.GetPersonalityElementInt16((int)PersonalityIndex.DisplaySleepmode);
                    break;
                case "SetDisplaySleepmode":
                    SetPersonalityWrapper((int)PersonalityIndex.DisplaySleepmode, (short)parameters[0]);
                    break;

                case "GetDisplayTemperatureUnit":
                    // Falls back to a boxed int 0 on any exception from the read.
                    try
                    {
                        result = Belatron.GetPersonalityElementInt16((int)PersonalityIndex.DisplayTemperatureUnit);
                    }
                    catch
                    {
                        result = 0;
                    }
                    break;
                case "SetDisplayTemperatureUnit":
                    SetPersonalityWrapper((int)PersonalityIndex.DisplayTemperatureUnit, (short)parameters[0]);
                    break;



                case "GetDisplayLanguage":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.DisplayLanguage);
                    break;
                case "SetDisplayLanguage":
                    SetPersonalityWrapper((int)PersonalityIndex.DisplayLanguage, (ushort)parameters[0]);
                    break;
                case "GetDisplayLanguages":
                    // Returns the device's language list at once, without waiting on mre as
                    // GetLanguageEntries does.
                    result = Belatron.GetAvailableLanguages();
                    break;
                #endregion

                #region charge start characteristics

                case "GetChargingStartDelay":
                    result = Belatron.GetPersonalityElementInt16((int)PersonalityIndex.ChargingStartDelay);
                    break;
                case "SetChargingStartDelay":
                    SetPersonalityWrapper((int)PersonalityIndex.ChargingStartDelay, (short)parameters[0]);

                    break;

                case "GetChargingStartOnOpenPilotContact":
                    // Stored as 0 or 1: any nonzero value reads as true, and the setter writes 1
                    // for true and 0 for false.
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.ChargingStartOnOpenPilotContact) == 0 ? false : true;
                    break;
                case "SetChargingStartOnOpenPilotContact":
                    SetPersonalityWrapper((int)PersonalityIndex.ChargingStartOnOpenPilotContact, (ushort)((bool)parameters[0] ? 1 : 0));
                    break;


                case "GetBatteryTemperatureMonitoring":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.BatteryTemperatureMonitoring) == 0 ? false : true;
                    break;
                case "SetBatteryTemperatureMonitoring":
                    SetPersonalityWrapper((int)PersonalityIndex.BatteryTemperatureMonitoring, (ushort)((bool)parameters[0] ? 1 : 0));
                    break;

                case "GetBatteryCutInTemperature":
                    // Stored as hundredths in a signed 16-bit element: a stored 2550 reads as
                    // 25.5f.
                    result = (float)Belatron.GetPersonalityElementInt16((int)PersonalityIndex.BatteryCutInTemperature) / 100;
                    break;
                case "SetBatteryCutInTemperature":
                    // Scales by 100 and truncates toward zero, so -12.345f is written as -1234.
                    // The argument must be a boxed float.
                    SetPersonalityWrapper((int)PersonalityIndex.BatteryCutInTemperature, (short)((float)parameters[0] * 100));
                    break;

                case "GetBatteryCutOutTemperature":
                    result = (float)Belatron.GetPersonalityElementInt16((int)PersonalityIndex.BatteryCutOutTemperature) / 100;
                    break;
                case "SetBatteryCutOutTemperature":
                    SetPersonalityWrapper((int)PersonalityIndex.BatteryCutOutTemperature, (short)((float)parameters[0] * 100));
                    break;
                case "GetFullDetectionThreshold":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.FullDetectionThreshold);
                    break;
                case "SetFullDetectionThreshold":
                    SetPersonalityWrapper((int)PersonalityIndex.FullDetectionThreshold, (ushort)parameters[0]);
                    break;
                case "GetFullDetectionOnChargingStart":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.FullDetectionOnChargingStart);
                    break;
                case "SetFullDetectionOnChargingStart":
                    SetPersonalityWrapper((int)PersonalityIndex.FullDetectionOnChargingStart, (ushort)parameters[0]);
                    break;
                case "GetLadestartTiefentladungSchwellwert":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.LadestartTiefentladungSchwellwert);
                    break;
                case "SetLadestartTiefentladungSchwellwert":
                    SetPersonalityWrapper((int)PersonalityIndex.LadestartTiefentladungSchwellwert, (ushort)parameters[0]);
                    break;
                case "GetChargingSessionDefault":
                    // The charging session cases go through the ChargingSession properties, each
                    // reading or writing its own personality index.
                    result = ChargingSessionDefault;
                    break;
                case "SetChargingSessionDefault":
                    ChargingSessionDefault = (ChargingSession)parameters[0];
                    break;
                case "GetChargingSessionHWCoded1":
                    result = ChargingSessionHWCoded1;
                    break;
                case "SetChargingSessionHWCoded1":
                    ChargingSessionHWCoded1 = (ChargingSession)parameters[0];
                    break;
                case "GetChargingSessionHWCoded2":
                    result = ChargingSessionHWCoded2;
                    break;
                case "SetChargingSessionHWCoded2":
                    ChargingSessionHWCoded2 = (ChargingSession)parameters[0];
                    break;
                case "GetChargingSessionHWCoded3":
                    result = ChargingSessionHWCoded3;
                    break;
                case "SetChargingSessionHWCoded3":
                    ChargingSessionHWCoded3 = (ChargingSession)parameters[0];
                    break;
                #endregion

                #region new


                case "GetBatteryI50CutinTemperature":
                    // Same hundredths scaling as the battery cut-in temperature.
                    result = (float)Belatron.GetPersonalityElementInt16((int)PersonalityIndex.BatteryI50CutinTemperature) / 100;
                    break;
                case "SetGetBatteryI50CutinTemperature":
                    // Writes the element that GetBatteryI50CutinTemperature reads, scaled by 100.
                    SetPersonalityWrapper((int)PersonalityIndex.BatteryI50CutinTemperature, (short)((float)parameters[0] * 100));
                    break;
                case "GetBatteryI50CutoutTemperature":
                    result = (float)Belatron.GetPersonalityElementInt16((int)PersonalityIndex.BatteryI50CutoutTemperature) / 100;
                    break;
                case "SetBatteryI50CutoutTemperature":
                    SetPersonalityWrapper((int)PersonalityIndex.BatteryI50CutoutTemperature, (short)((float)parameters[0] * 100));
                    break;
                case "GetDisplayViewSuppressMask":
                    // Mask read as an unsigned 16-bit value; the setter needs a boxed ushort.
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.DisplayViewSuppressMask);
                    break;
                case "SetDisplayViewSuppressMask":
                    SetPersonalityWrapper((int)PersonalityIndex.DisplayViewSuppressMask, (ushort)parameters[0]);
                    break;

                case "GetRelais1Mode":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.Relais1Mode);
                    break;
                case "SetRelais1Mode":
                    SetPersonalityWrapper((int)PersonalityIndex.Relais1Mode, (ushort)parameters[0]);
                    break;
                case "GetRelais1Delay":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.Relais1Delay);
                    break;
                case "SetRelais1Delay":
                    SetPersonalityWrapper((int)PersonalityIndex.Relais1Delay, (ushort)parameters[0]);
                    break;
                case "GetRelais2Mode":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.Relais2Mode);
                    break;
                case "SetRelais2Mode":
                    SetPersonalityWrapper((int)PersonalityIndex.Relais2Mode, (ushort)parameters[0]);
                    break;
                case "GetRemoteChargingStartMode":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.RemoteChargingStartMode);
                    break;
                case "SetRemoteChargingStartMode":
                    SetPersonalityWrapper((int)PersonalityIndex.RemoteChargingStartMode, (ushort)parameters[0]);
                    break;
                case "GetRelais2Delay":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.Relais2Delay);
                    break;
                case "SetRelais2Delay":
                    SetPersonalityWrapper((int)PersonalityIndex.Relais2Delay, (ushort)parameters[0]);
                    break;
                case "GetOutputVoltageMode":
                    // OutputVoltageMode is a signed element, so the setter needs a boxed short.
                    result = Belatron.GetPersonalityElementInt16((int)PersonalityIndex.OutputVoltageMode);
                    break;
                case "SetOutputVoltageMode":
                    SetPersonalityWrapper((int)PersonalityIndex.OutputVoltageMode, (short)parameters[0]);
                    break;

                case "GetDisplayConnected":
                    // Starts as false and keeps that value if IsDisplayConnected throws.
                    result = false;
                    try
                    {
                        result = Belatron.IsDisplayConnected();
                    }
                    catch (Exception)
                    {
                        //kein Display vorhanden/freigeschaltet
                    }
                    break;
                case "GetPressureSwitchState":
                    result = Belatron.GetPressureSwitchState();
                    break;
                case "GetButtonState":
                    result = Belatron.GetButtonState();
                    break;
                case "GetRTCPresenceState":
                    result = Belatron.GetRTCPresenceState();
                    break;
                case "GetComCtrlPresenceState":
                    result = Belatron.GetComCtrlPresenceState();
                    break;

                case "GetCableCrossSection":
                    // Both cable values go through the CableCrossSection and CableLenght
                    // properties, each a single unsigned personality element.
                    result = CableCrossSection;
                    break;
                case "SetCableCrossSection":
                    CableCrossSection = (ushort)parameters[0];
                    break;

                case "GetCableLenght":
                    result = CableLenght;
                    break;
                case "SetCableLenght":
                    CableLenght = (ushort)parameters[0];
                    break;

                case "GetIsMasterAdjusted":
                    // Fixed answer of false; the setter does nothing.
                    result = false;
                    break;
                case "SetIsMasterAdjusted":
                    break;

                case "SaveCalibrationValues":
                    // Sends SaveCalibrationData without reading a command result.
                    Belatron.SaveCalibrationData();
                    break;
                #endregion
                case "GetLightActiveAfterDisconnect":
                    // Stored as a signed element: nonzero reads as true, and the setter writes a
                    // short 1 or 0.
                    result = Belatron.GetPersonalityElementInt16((int)PersonalityIndex.LightActiveAfterDisconnect) != 0;
                    break;
                case "SetLightActiveAfterDisconnect":
                    SetPersonalityWrapper((int)PersonalityIndex.LightActiveAfterDisconnect, (bool)parameters[0] ? (short)1 : (short)0);
                    break;
                case "GetButtonModeStartStop":
                    // ButtonMode holds one flag seen two ways: StartStop is true when the element
                    // is nonzero, and OnlyStop is true when it is zero. Setting StartStop true
                    // writes 1. Setting OnlyStop true writes 0, which makes StartStop read false.
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.ButtonMode) != 0;
                    break;
                case "SetButtonModeStartStop":
                    SetPersonalityWrapper((int)PersonalityIndex.ButtonMode, (bool)parameters[0] ? (ushort)1 : (ushort)0);
                    break;
                case "GetButtonModeOnlyStop":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.ButtonMode) == 0;
                    break;
                case "SetButtonModeOnlyStop":
                    SetPersonalityWrapper((int)PersonalityIndex.ButtonMode, (bool)parameters[0] ? (ushort)0 : (ushort)1);
                    break;
                case "GetLanguageEntries":
                    // Waits for mre, which is normally set after UpdateLanguageEntries was sent.
                    // On timeout it throws a plain Exception asking the user to restart the
                    // device.
                    if (!mre.WaitOne(Timeout))
                    {
                        throw new Exception("Bei der Kommunikation ist ein Problem aufgetreten, bitte starten Sie den Belatron neu");
                    }

                    result = Belatron.GetAvailableLanguages();
                    break;
                case "GetCalibrationChannels":
                    // Materialises the channel enumeration so the caller gets a List.
                    result = CalibrationChannels.GetCalibrationChannels().ToList();
                    break;

                case "UpdateLanguageEntries":
                    // The name begins with "Update", so mre was reset at the top of this call, and
                    // a following GetLanguageEntries waits for the next qualifying state change.
                    Belatron.StartUpdataDataEntries(Telveren.Belatron.DataType.TYPE_LANGUAGE);
                    break;

                case "GetChargingCharacteristics":
                    // Meant to follow UpdateDataEntriesChargingCharacteristics, whose call reset
                    // mre and attached the progress handler.
                    if (!mre.WaitOne(Timeout))
                    {
                        throw new Exception("Bei der Kommunikation ist ein Problem aufgetreten, bitte starten Sie den Belatron neu");
                    }
                    // Checked again because the device can reach STATE_FATAL_ERROR during the
                    // wait. In that case result stays null and the progress handler stays
                    // attached.
                    if (Belatron.DeviceState != Telveren.Belatron.DeviceStates.STATE_FATAL_ERROR)
                    {
                        // A new delegate for the same method and target compares equal to the one
                        // added by the Update command, so one earlier subscription is removed.
                        Belatron.FileUploadProgress -= new Telveren.Belatron.FileUploadProgressEventHandler(Belatron_FileUploadProgress);
                        result = Belatron.GetChargingCharacteristics();
                    }
                    break;

                case "UpdateDataEntriesChargingCharacteristics":
                    // Each call adds one more subscription of Belatron_FileUploadProgress and each
                    // matching Get call removes one, so Update and Get calls should come in pairs.
                    Belatron.FileUploadProgress += new Telveren.Belatron.FileUploadProgressEventHandler(Belatron_FileUploadProgress);
                    Belatron.StartUpdataDataEntries(Telveren.Belatron.DataType.TYPE_CHARCURVE);
                    break;
                case "UpdateDataEntriesEndOfCharge":
                    // Same pairing as the charging characteristics; GetEndOfChargeEntries removes
                    // the handler.
                    Belatron.FileUploadProgress += new Telveren.Belatron.FileUploadProgressEventHandler(Belatron_FileUploadProgress);
                    Belatron.StartUpdataDataEntries(Telveren.Belatron.DataType.TYPE_ENDOFLOAD);
                    break;

                case "GetEndOfChargeEntries":
                    // Waits like the other entry reads but, unlike GetChargingCharacteristics,
                    // does not check for a fatal state before reading.
                    if (!mre.WaitOne(Timeout))
                    {
                        throw new Exception("Bei der Kommunikation ist ein Problem aufgetreten, bitte starten Sie den Belatron neu");
                    }

                    Belatron.FileUploadProgress -= new Telveren.Belatron.FileUploadProgressEventHandler(Belatron_FileUploadProgress);
                    result = Belatron.GetEndOfChargeEntries();
                    break;

                case "UpdateDataEntriesEvents":
                    // The event log transfer adds no progress handler, so GetEventsEntries only
                    // waits and reads.
                    Belatron.StartUpdataDataEntries(Telveren.Belatron.DataType.TYPE_EVENTLOG);
                    break;
                case "GetEventsEntries":
                    if (!mre.WaitOne(Timeout))
                    {
                        throw new Exception("Bei der Kommunikation ist ein Problem aufgetreten, bitte starten Sie den Belatron neu");
                    }

                    result = Belatron.GetEventLogEntries();
                    break;

                case "UpdateStatisticValues":
                    // The name starts with "Update", so this also resets mre even though
                    // GetStatisticValues does not wait. A later Get...Entries call then waits for
                    // a new state change.
                    Belatron.UpdateStatisticValues();
                    break;
                case "GetStatisticValues":
                    result = Belatron.GetStatisticValues(-1);
                    break;

                case "SavePersonalities":
                    Belatron.SavePersonalityData();
                    // Returns the GetCommandResult flag, so the caller learns whether the save
                    // succeeded.
                    result = (bool)Belatron.GetCommandResult();
                    break;

                #region Debug-Tests

                case "RunStressTestSerialNumber":
                    // Debug commands whose run counts are fixed here at 10, 10 and 1.
                    StressTestSerialNumber(10);
                    break;

                case "RunStressTestComTask":
                    StressTestComTask(10);
                    break;
                case "RunStressTestEOC":
                    StressTestEOC(1);
                    break;
                #endregion

               

                 case "DeleteDataEntries" :

                    // parameters[0] must be a boxed Belatron.DataType; the command result flag is
                    // returned.
                    Belatron.DeleteDataEntries((Telveren.Belatron.DataType)parameters[0]);
                    result = Belatron.GetCommandResult();
                    break;

                case "StartBelatron":
                    // Starting the device also sets IsConnected back to true, which is how the
                    // flag recovers after a ProtocolError.
                    Belatron.Start();
                    IsConnected = true;
                    break;

                case "StopBelatron":
                    // Stop leaves IsConnected unchanged.
                    Belatron.Stop();
                    break;
                case "GetPersonalityValueByName":
                    // Personality lookups go through the Personality property, which reads
                    // Belatron.Personality on each access.
                    result = Personality.GetPersonalityValueByName((string)parameters[0]);
                    break;
                case "GetPersonalityValueByIndex":
                    result = Personality.GetPersonalityValueByIndex((int)parameters[0]);
                    break;
                case "GetPersonalityValueInformations":
                    result = Personality.GetPersonalityValueList();
                    break;
                case "AddUploadEventHandler":
                    // parameters[0] must be a FileUploadProgressEventHandler; it is attached to
                    // the current device object.
                    Belatron.FileUploadProgress += (Telveren.Belatron.FileUploadProgressEventHandler)parameters[0];
                    break;
                case "RemoveUploadEventHandler":
                    Belatron.FileUploadProgress -= (Telveren.Belatron.FileUploadProgressEventHandler)parameters[0];
                    break;
                case "Reinit":
                    // Keeps the port name, stops the old device object, and starts a new one on
                    // that port. Handlers added to the old object, such as upload handlers, are
                    // not moved to the new one, and IsConnected is not changed.
                    string port = this.Belatron.PortName;
                    this.Belatron.Stop();
                    this.Belatron = new Telveren.Belatron(port);
                    this.Belatron.Start();
                    break;

                #region CEC

                case "GetCECModeActive":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.CECMode);
                    break;
                case "SetCECModeActive":
                    // These cases pass parameters[0] uncast. SetPersonalityWrapper picks the
                    // device overload from its runtime type, so the caller decides the stored
                    // type, for example a boxed ushort.
                    SetPersonalityWrapper((int)PersonalityIndex.CECMode, (parameters[0]));
                    break;

                case "GetNumberOfModules":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.NumberOfModules);
                    break;
                case "SetNumberOfModules":
                    SetPersonalityWrapper((int)PersonalityIndex.NumberOfModules, (parameters[0]));
                    break;
                #endregion

                #region NBS

                case "GetNbsModeActive":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.NBSMode);
                    break;
                case "SetNbsModeActive":
                    SetPersonalityWrapper((int)PersonalityIndex.NBSMode, (parameters[0]));
                    break;
                case "GetNbsHornMode":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.NBSHornMode);
                    break;
                case "SetNbsHornMode":
                    SetPersonalityWrapper((int)PersonalityIndex.NBSHornMode, (parameters[0]));
                    break;
                case "GetNbsHornSoundDuration":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.NBSHornSoundDuration);
                    break;
                case "SetNbsHornSoundDuration":
                    SetPersonalityWrapper((int)PersonalityIndex.NBSHornSoundDuration, (parameters[0]));
                    break;
                case "GetNbsNotReadySignaling":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.NBSNotReadySignaling);
                    break;
                case "SetNbsNotReadySignaling":
                    SetPersonalityWrapper((int)PersonalityIndex.NBSNotReadySignaling, (parameters[0]));
                    break;
                case "GetNbsGroupId":
                    // Group ids are read as an array through the array getter.
                    result = Belatron.GetPersonalityElementUInt16A((int)PersonalityIndex.NBSGroupId);
                    break;
                case "SetNbsGroupId":
                    // Written directly with a ushort[] argument, using the same lookup, write and
                    // result check as SetPersonalityWrapper. An argument that is not a ushort[]
                    // becomes null through the as cast.
                    PersonalityValue groupIdVal = Personality.GetPersonalityValueByIndex((int)PersonalityIndex.NBSGroupId);
                    Belatron.SetPersonalityElement((int)PersonalityIndex.NBSGroupId, parameters[0] as ushort[]);
                    if (!Belatron.PersonalityElementSetResult(groupIdVal))
                        Trace.TraceInformation("Personality: " + groupIdVal.Name + " NOT set!");
                    break;
                #endregion

                #region CAN N/W
                case "GetCanNwCommunicationActive":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.CanNwCommunicationActive);
                    break;
                case "SetCanNwCommunicationActive":
                    SetPersonalityWrapper((int)PersonalityIndex.CanNwCommunicationActive, (parameters[0]));
                    break;
                case "GetCanNwCommBaudrate":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.CanNwCommBaudrate);
                    break;
                case "SetCanNwCommBaudrate":
                    SetPersonalityWrapper((int)PersonalityIndex.CanNwCommBaudrate, (parameters[0]));
                    break;
                #endregion
                case "GetSKLIsAvailable":
                    result = Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.SKLIsAvailable);
                    break;
                case "SetSKLIsAvailable":
                    SetPersonalityWrapper((int)PersonalityIndex.SKLIsAvailable, (parameters[0]));
                    break;
                case "StartNBSReadySignalModeTest":
                    // Both NBS test commands write directly without reading a command result.
                    Belatron.SetNBSReadySignalMode((ushort)parameters[0]);
                    break;
                case "StartNBSErrorHornsModeTest":
                    Belatron.SetNBSErrorHornsMode((ushort)parameters[0]);
                    break;
                case "SaveChargerCharacteristics":
                    // Returns the upload result flag from writing the current charger
                    // characteristics back.
                    result = SaveChargerCharacteristics();
                    break;
                case "GetHardwareConfig":
                    result = Belatron.GetHardwareConfiguration();
                    break;

                case "ERROR":
                    // Reached when the device was in STATE_FATAL_ERROR at the start of the call,
                    // or when a caller sends "ERROR" itself. It traces the state with the original
                    // command name and raises ProtocolError, which marks the protocol
                    // disconnected.
                    Trace.TraceInformation("Belatron Status: " + this.Belatron.DeviceState + " Error bei: " + debugInformation);
                    this.ProtocolError.Invoke(this, null);
                    break;
                default:
                    // Unknown names are only traced. result stays null, so a caller cannot tell
                    // them apart from write commands.
                    Trace.TraceInformation("Belatron Debug: Command " + cmd + " not found");
                    break;
            }

            // Every command's result is traced here, null included.
            Trace.TraceInformation("[*] result " + result);
            // delete the event handler 
            Belatron.DeviceStateChanged -= new Telveren.Belatron.DeviceStateChangedEventHandler(action);
            return result;
        }


        /// <summary>
        /// Seven fixed hex strings that StressTestEOC converts to bytes and parses as end-of-charge
        /// entries.
        /// </summary>
        private static string[] EOCEDTestData =
        {
                "0101072bc10a6902b612d900a7cb875c616d00000b39885c2000000000000000130000006400ffffffffffffffffffffffffffffffffffffffffffffffffffff",
                "01011b2286080a030a00de00b6c9875c36000000eec9875c0400000000000000130000005800ffffffffffffffffffffffffffffffffffffffffffffffffffff",
                "01011c2287080a033600dd001dc6875c0201000022c7875c0200000000000000130000006300ffffffffffffffffffffffffffffffffffffffffffffffffffff",
                "0101092282080c036201de0065bb875c60060000c9c1875c4000000000000000130000003b00ffffffffffffffffffffffffffffffffffffffffffffffffffff",
                "0101481fd20700000000f800ec2a815c10000000fe2a815c1000000000000000130000001900ffffffffffffffffffffffffffffffffffffffffffffffffffff",
                "0101042d410b4e0255003d014d676e5ca4030000f56a6e5c2000008000000000130000006400ffffffffffffffffffffffffffffffffffffffffffffffffffff",
                "0101e126b80985010300060102656e5cca000000d6656e5c0400008000000000130000005f00ffffffffffffffffffffffffffffffffffffffffffffffffffff"

            };
        public List<MeasuredValue> LatestMeasuredValues
        {
            get
            {
                // The timestamp moves forward only when at least 500 ms have passed since the last
                // refresh; the list itself is fetched from the device on every read.
                if ((DateTime.Now - TimeStampLastMeasuredValues).TotalMilliseconds >= 500)
                {
                    _latestMeasuredValues = Belatron.getLatestMeasuredValues();
                    TimeStampLastMeasuredValues = DateTime.Now;
                }
                _latestMeasuredValues = Belatron.getLatestMeasuredValues();

                return _latestMeasuredValues;
            }
        }

        /// <summary>
        /// Each access reads or writes the device element. Nothing is cached, so two reads can
        /// return different sessions.
        /// </summary>
        public virtual ChargingSession ChargingSessionDefault
        {
            get { return Belatron.GetPersonalityElementChargingSeession((int)PersonalityIndex.ChargingSessionDefault); }

            set
            {
                SetPersonalityWrapper((int)PersonalityIndex.ChargingSessionDefault, value);
            }
        }

        /// <summary>
        /// The three hardware-coded sessions work like the default session, each with its own
        /// index.
        /// </summary>
        public virtual ChargingSession ChargingSessionHWCoded1
        {
            get { return Belatron.GetPersonalityElementChargingSeession((int)PersonalityIndex.ChargingSessionHWCoded1); }

            set { SetPersonalityWrapper((int)PersonalityIndex.ChargingSessionHWCoded1, value); }
        }
        public virtual ChargingSession ChargingSessionHWCoded2
        {
            get { return Belatron.GetPersonalityElementChargingSeession((int)PersonalityIndex.ChargingSessionHWCoded2); }

            set { SetPersonalityWrapper((int)PersonalityIndex.ChargingSessionHWCoded2, value); }
        }
        public virtual ChargingSession ChargingSessionHWCoded3
        {
            get { return Belatron.GetPersonalityElementChargingSeession((int)PersonalityIndex.ChargingSessionHWCoded3); }

            set { SetPersonalityWrapper((int)PersonalityIndex.ChargingSessionHWCoded3, value); }
        }










        /// <summary>
        /// Same logic as the lambda built in SendCommand: any state other than a running firmware
        /// upload signals mre.
        /// </summary>
        private void Belatron_DeviceStateChanged(object o, Telveren.Belatron.DeviceStateChangedArgs e)
        {
            if (e.state != Telveren.Belatron.DeviceStates.STATE_UPFW_RUNNING)
            {
                mre.Set();
            }
        }

        /// <summary>
        /// SetChargerCharacteristics always takes all three charger values. Each setter reads the
        /// other two from the device and sends all three together, and the upload result is read
        /// and ignored.
        /// </summary>
        public ushort NominalVoltage
        {
            get => Belatron.NominalVoltage;
            set
            {
                // Setting NominalVoltage to 48 while the device reports current 30 and system
                // current 100 sends (48, 30, 100).
                this.Belatron.SetChargerCharacteristics(value, this.NominalCurrent, this.SystemCurrent);
                if (!this.Belatron.GetUploadResult())
                {
                }
            }
        }
        public ushort NominalCurrent
        {
            get => Belatron.NominalCurrent;

            set
            {
                // Sends the current voltage, the new current, and the current system current.
                this.Belatron.SetChargerCharacteristics(this.NominalVoltage, value, this.SystemCurrent);
                if (!this.Belatron.GetUploadResult())
                {
                }
            }
        }

        public ushort SystemCurrent
        {
            get => Belatron.SystemCurrent;

            set
            {
                // Sends the current voltage and current with the new system current.
                this.Belatron.SetChargerCharacteristics(this.NominalVoltage, this.NominalCurrent, value);
                if (!this.Belatron.GetUploadResult())
                {

                }
            }
        }

        /// <summary>
        /// Caches for the *Safe properties; null means not read yet.
        /// </summary>
        ushort? _NominalVoltage = null;
        ushort? _NominalCurrent = null;
        ushort? _SystemCurrent = null;

        /// <summary>
        /// Reads the device only on the first get, and later gets return the cached value. The
        /// setter only updates the cache and never writes to the device, and
        /// SaveChargerCharacteristics does not use these values.
        /// </summary>
        public ushort NominalVoltageSafe
        {
            get
            {
                if (!_NominalVoltage.HasValue)
                {
                    _NominalVoltage = Belatron.NominalVoltage;
                }
                return _NominalVoltage.Value;
            }
            set { _NominalVoltage = value; }
        }
        public ushort NominalCurrentSafe
        {
            get
            {
                if (!_NominalCurrent.HasValue)
                {
                    _NominalCurrent = Belatron.NominalCurrent;
                }
                return _NominalCurrent.Value;
            }
            set { _NominalCurrent = value; }
        }

        public ushort SystemCurrentSafe
        {
            get
            {
                if (!_SystemCurrent.HasValue)
                {
                    _SystemCurrent = Belatron.SystemCurrent;
                }
                return _SystemCurrent.Value;
            }
            set { _SystemCurrent = value; }
        }

        /// <summary>
        /// Writes the values currently reported by NominalVoltage, NominalCurrent and SystemCurrent
        /// back to the device and returns the upload result; values set through the *Safe
        /// properties play no part.
        /// </summary>
        public bool SaveChargerCharacteristics()
        {
            this.Belatron.SetChargerCharacteristics(this.NominalVoltage, this.NominalCurrent, this.SystemCurrent);
            return this.Belatron.GetUploadResult();
        }


        /// <summary>
        /// Every get reads the device and every set goes through SetPersonalityWrapper.
        /// </summary>
        public ushort CableLenght
        {
            get => Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.CableLength);
            set => SetPersonalityWrapper((int)PersonalityIndex.CableLength, value);
        }

        public ushort CableCrossSection
        {
            get => Belatron.GetPersonalityElementUInt16((int)PersonalityIndex.CableCrossSection);
            set => SetPersonalityWrapper((int)PersonalityIndex.CableCrossSection, value);
        }

        /// <summary>
        /// These properties read and write hardware state directly, and the setters read no command
        /// result.
        /// </summary>
        public bool AquamaticState { get => this.Belatron.GetAquamaticState(); set => this.Belatron.SetAquamaticState(value); }
        public bool EUWState { get => this.Belatron.GetEUWState(); set => this.Belatron.SetEUWState(value); }
        public bool PilotContact => this.Belatron.GetPilotContactState();


        /// <summary>
        /// A string element. The GetDeviceName case guards callers against exceptions on read, and
        /// SetPersonalityWrapper skips a null value.
        /// </summary>
        public string DeviceName
        {
            get => Belatron.GetPersonalityElementString((int)PersonalityIndex.DeviceName);
            set => SetPersonalityWrapper((int)PersonalityIndex.DeviceName, value);
        }

        /// <summary>
        /// Clock value as seconds since the Unix epoch in UTC.
        /// </summary>
        public DateTime DeviceTime
        {
            // An RTC value of 86400 gives one day after the epoch. A failed RTC read returns 0 and
            // so gives the epoch itself.
            get => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(this.RTC);
            set
            {
                // The Kind of value is ignored because DateTime subtraction compares ticks only,
                // so a local time is stored as if it were UTC. The uint cast drops fractions of a
                // second: 90.7 seconds after the epoch writes 90.
                var temp = (uint)(value - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                this.Belatron.SetRTC(temp);
                this.Belatron.GetCommandResult();
            }
        }


        /// <summary>
        /// Queries the clock and returns its raw seconds. When GetRTC reports failure it traces the
        /// failure and returns 0.
        /// </summary>
        public uint RTC
        {
            get
            {
                uint rtc = 0;

                Belatron.QueryRTC();
                if (Belatron.GetRTC(out uint Rtc))
                {
                    rtc = Rtc;
                }
                else
                {
                    Trace.TraceInformation("Failed to get RTC!");
                }

                return rtc;
            }
        }




        /// <summary>
        /// Has an empty body. Its only effect is the subscription that the UpdateDataEntries...
        /// cases add and the Get cases remove.
        /// </summary>
        void Belatron_FileUploadProgress(object sender, Telveren.Belatron.FileUploadProgressArgs e)
        {  
        }

        /// <summary>
        /// Returns voltage and current from one query as (V, I); the flag from
        /// GetChargerCharacteristics does not change what is returned.
        /// </summary>
        public Tuple<ushort, ushort> ChargerCharacteristics
        {
            get
            {
                this.Belatron.QueryChargerCharacteristics();
                bool result;
                result = this.Belatron.GetChargerCharacteristics(out ushort V, out ushort I);
                if (!result)
                {
                }

                return new Tuple<ushort, ushort>(V, I);
            }
        }

        /// <summary>
        /// Shared write path for personality elements. A null value is skipped with no call and no
        /// trace. Otherwise it looks up the PersonalityValue for its name, writes the value and
        /// checks PersonalityElementSetResult. A rejected write is only traced, never thrown or
        /// returned.
        /// </summary>
        public void SetPersonalityWrapper(int index, object o)
        {
            if (o != null)
            {
                PersonalityValue pVal = this.Personality.GetPersonalityValueByIndex(index);
                // The dynamic call picks the SetPersonalityElement overload from the runtime type
                // of o. A boxed ushort, short, string or ChargingSession therefore reaches the
                // matching typed write, and a type with no overload fails at runtime with a binder
                // exception.
                dynamic dynamicBelaton = this.Belatron;
                dynamicBelaton.SetPersonalityElement(index, o);
                if (!this.Belatron.PersonalityElementSetResult(pVal))
                    Trace.TraceInformation("Personality: " + pVal.Name + " NOT set!");
            }
        }

        /// <summary>
        /// Each run queries the hardware state six times, once for each flag, and traces a value
        /// only when Wait4HardwareStateUpdate returns true.
        /// </summary>
        public void StressTestComTask(int runs = 10)
        {
            for (int i = 0; i < runs; i++)
            {
                this.Belatron.QueryHardwareState();
                if (this.Belatron.Wait4HardwareStateUpdate())
                    Trace.TraceInformation("IsDisplayConnected: " + this.Belatron.IsDisplayConnected().ToString());


                this.Belatron.QueryHardwareState();
                if (this.Belatron.Wait4HardwareStateUpdate())
                    Trace.TraceInformation("ButtonState: " + this.Belatron.GetButtonState().ToString());


                this.Belatron.QueryHardwareState();
                if (this.Belatron.Wait4HardwareStateUpdate())
                    Trace.TraceInformation("PilotContactState: " + this.Belatron.GetPilotContactState().ToString());


                this.Belatron.QueryHardwareState();
                if (this.Belatron.Wait4HardwareStateUpdate())
                    Trace.TraceInformation("AquamaticState: " + this.Belatron.GetAquamaticState().ToString());

                this.Belatron.QueryHardwareState();
                if (this.Belatron.Wait4HardwareStateUpdate())
                    Trace.TraceInformation("PressureSwitchState: " + this.Belatron.GetPressureSwitchState().ToString());

                this.Belatron.QueryHardwareState();
                if (this.Belatron.Wait4HardwareStateUpdate())
                    Trace.TraceInformation("EuwState: " + this.Belatron.GetEUWState().ToString());
            }
        }

        /// <summary>
        /// Parses every string in EOCEDTestData once per run and traces each entry with a running
        /// index. It returns true unless parsing throws.
        /// </summary>
        public bool StressTestEOC(int runs = 1)
        {
            int i = 0;

            for (int r = 0; r < runs; r++)
            {
                foreach (var s in EOCEDTestData)
                {
                    // Reads two hex characters at each even position, so a string of 2n characters
                    // gives n bytes; a pair such as "0a" becomes 10.
                    var Bytes = Enumerable.Range(0, s.Length)
                                  .Where(x => x % 2 == 0)
                                  .Select(x => Convert.ToByte(s.Substring(x, 2), 16))
                                  .ToArray();
                    var eoc = EndOfChargeEntry.GetEndOfChargeEntry(Bytes);
                    Trace.TraceInformation(i.ToString() + " -" + eoc.ToString());
                    i++;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes two fixed serial numbers in turn, runs times, then restores the number read
        /// before the test. Returns true only if the loop finishes without an exception; a rejected
        /// write is only traced.
        /// </summary>
        public bool StressTestSerialNumber(int runs = 10)
        {
            // Read from the StaticValues cache, which is not cleared here, unlike in the
            // GetSerialNumber command.
            var currentSerialNumber = StaticValues.Where(
                    v => v.Name == "Serial Number").FirstOrDefault().Value.ToString();

            bool success = false;

            try
            {
                for (int i = 0; i < runs; i++)
                {
                    this.Belatron.SetSerialNumber("106123456789");
                    if (this.Belatron.GetSetSerialNumberResult())
                    {
                        Trace.TraceInformation("serial number(\"106123456789\") set successfully!");
                    }
                    else
                    {
                        Trace.TraceInformation("failed to set serial number(\"106123456789\")!");
                    }

                    this.Belatron.SetSerialNumber("500987654321");
                    if (this.Belatron.GetSetSerialNumberResult())
                    {
                        Trace.TraceInformation("serial number(\"500987654321\") set successfully!");
                    }
                    else
                    {
                        Trace.TraceInformation("failed to set serial number(\"500987654321\")!");
                    }

                }
                success = true;
            }
            catch (Exception e)
            {
                Trace.TraceInformation("failed to run stresstest\n" + e.Message);
            }
            finally
            {
                // Runs even after an exception, so the device gets back the serial number read at
                // the start.
                this.Belatron.SetSerialNumber(currentSerialNumber);
                this.Belatron.GetSetSerialNumberResult();
            }

            return success;
        }

        /// <summary>
        /// Wird NICHT bei Master unterstützt.
        /// </summary>

        [Obsolete]
        public ushort _BatteryCellCount
        {
            get { return GetBatteryCharacteristics.Item1; }
        }
        /// <summary>
        /// Wird NICHT bei Master unterstützt.
        /// </summary>
        [Obsolete]
        public ushort _NominalCapacity
        {
            get { return GetBatteryCharacteristics.Item2; }
        }

        /// <summary>
        /// Wird NICHT bei Master unterstützt.
        /// </summary>
        [Obsolete]
        public Tuple<ushort, ushort> GetBatteryCharacteristics
        {
            get
            {
                // Both values are always zero, and no device call is made.
                ushort cellCount = 0, capacity = 0;
                return new Tuple<ushort, ushort>(cellCount, capacity);
            }
        }
        /// <summary>
        /// The PFC and LLC speeds are the two items of FanSpeed, and each get runs its own device
        /// query.
        /// </summary>
        public ushort? FanSpeedPfcRpm
        {
            get { return this.FanSpeed.Item1; }
            // Keeps the other fan's current speed: setting PFC to 1200 while LLC reads 900 sends
            // (1200, 900). A null value is sent as 0.
            set { this.FanSpeed = new Tuple<ushort, ushort>(Convert.ToUInt16(value.GetValueOrDefault()), Convert.ToUInt16(this.FanSpeedLlcRpm.GetValueOrDefault())); }
        }
        public ushort? FanSpeedLlcRpm
        {
            get { return this.FanSpeed.Item2; }
            set { this.FanSpeed = new Tuple<ushort, ushort>(Convert.ToUInt16(this.FanSpeedPfcRpm.GetValueOrDefault()), Convert.ToUInt16(value.GetValueOrDefault())); }
        }



        /// <summary>
        /// The getter queries the fans and returns (PFC, LLC); the setter writes both speeds and
        /// reads the command result.
        /// </summary>
        public Tuple<ushort, ushort> FanSpeed
        {
            get
            {
                this.Belatron.QueryFanSpeed();
                bool result;
                result = this.Belatron.GetFanSpeed(out ushort Pfc, out ushort Llc);
                if (!result)
                {
                }
                return new Tuple<ushort, ushort>(Pfc, Llc);
            }

            set
            {
                this.Belatron.SetFanSpeed(value.Item1, value.Item2);
                this.Belatron.GetCommandResult();
            }
        }

        /// <summary>
        /// Same channel-based access as the GetOffsetValue and SetOffsetValue commands, but the
        /// setter reads no command result.
        /// </summary>
        [Obsolete]
        public short Offset
        {
            get
            {
                this.Belatron.QueryOffsetValue(this.Channel);
                this.Belatron.GetOffsetValue(out short Offset);
                return Offset;
            }
            set => this.Belatron.SetOffsetValue(this.Channel, value);
        }

        /// <summary>
        /// Same pattern as Offset, for the gain of the current Channel.
        /// </summary>
        [Obsolete]
        public short GainValue
        {
            get
            {
                this.Belatron.QueryGainValue(this.Channel);
                this.Belatron.GetGainValue(out short GainFactor);
                return GainFactor;
            }
            set => this.Belatron.SetGainValue(this.Channel, value);
        }

        /// <summary>
        /// Loaded from the device on the first get and kept until something sets it to null:
        /// RefreshStaticValues, GetSerialNumber or this setter.
        /// </summary>
        public List<MeasuredValue> StaticValues

        {
            get
            {
                if (_staticValues == null)
                {
                    _staticValues = this.Belatron.getStaticValues();
                }
                return _staticValues;
            }
            set
            {
                _staticValues = value;
            }
        }
        /// <summary>
        /// Not cached: each access returns the Personality of the current device object, which
        /// changes after Reinit.
        /// </summary>
        public Personality Personality
        {
            get => Belatron.Personality;
        }
        #endregion
    }
}
