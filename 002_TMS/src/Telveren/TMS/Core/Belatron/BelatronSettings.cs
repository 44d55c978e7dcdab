/*
 * Defines a settings class for a device whose text is in German, with static tables and a set of
 * nested lookup classes; most nested classes expose fixed static instances that pair an integer
 * code with a name. Some of these classes also offer a list of their instances and small lookup
 * helpers that search that list with LINQ: by index, hardware number, offset or display string. A
 * lookup may return null, or it may throw, when nothing matches. The outer class also holds a few
 * per-instance values for fan, clock and time handling, and two static members shared by the whole
 * process: a temperature-unit flag and region-dependent cable cross-section tables.
 */
using Telveren.TMS.Core.Devices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace Telveren.TMS.Core.Belatron
{
    /// <summary>
    /// Only the members at the end of the class are per instance: fan speeds, fan setting, clock
    /// task and desired time. Everything else is static or nested, so it is shared by every
    /// BelatronSettings object.
    /// </summary>
    public class BelatronSettings
    {
        /// <summary>
        /// Process-wide flag that defaults to true; because it is static, changing it affects every
        /// reader at once, not one settings object.
        /// </summary>
        public static bool ShowTemperaturesInCelsius { get; set; } = true;

        /// <summary>
        /// Evaluated again on every access, so a change to the machine's region takes effect on the
        /// next read. Only the region "US" selects the NA table; any other region, Canada included,
        /// gets the EU table. It returns the shared field itself, not a copy, so edits made through
        /// it change the table for all callers.
        /// </summary>
        public static Dictionary<string, ushort> CrossSections => RegionInfo.CurrentRegion.Name == new RegionInfo("US").Name ? CrossSectionsNA : CrossSectionsEU;

        /// <summary>
        /// Cross-section labels mapped to whole mm² values. AWG sizes are rounded to the nearest
        /// mm², so "AWG 10" (about 5.26 mm²) stores 5 and "AWG 4/0" (about 107.2 mm²) stores 107.
        /// The field is public and not readonly, so it can be replaced or edited at run time.
        /// </summary>
        public static Dictionary<string, ushort> CrossSectionsEU = new Dictionary<string, ushort>()
        {
            {"6 mm²", 6},
            {"10 mm²", 10},
            {"16 mm²", 16},
            {"25 mm²", 25},
            {"35 mm²", 35},
            {"50 mm²", 50},
            {"70 mm²", 70},
            {"95 mm²", 95},
            {"120 mm²", 120},
            {"AWG 10", 5},
            {"AWG 9", 7},
            {"AWG 8", 8},
            {"AWG 7", 11},
            {"AWG 6", 13},
            {"AWG 5", 17},
            {"AWG 4", 21},
            {"AWG 3", 27},
            {"AWG 2", 34},
            {"AWG 1", 42},
            {"AWG 1/0", 54},
            {"AWG 2/0", 67},
            {"AWG 3/0", 85},
            {"AWG 4/0", 107},
            {"AWG 250", 127},
        };

        /// <summary>
        /// Holds the same 24 label/value pairs as CrossSectionsEU, with the AWG entries added
        /// first. A Dictionary with no removals usually enumerates in insertion order, so a list
        /// built from it would show AWG sizes first, but .NET does not guarantee that order.
        /// </summary>
        public static Dictionary<string, ushort> CrossSectionsNA = new Dictionary<string, ushort>()
        {
            {"AWG 10", 5},
            {"AWG 9", 7},
            {"AWG 8", 8},
            {"AWG 7", 11},
            {"AWG 6", 13},
            {"AWG 5", 17},
            {"AWG 4", 21},
            {"AWG 3", 27},
            {"AWG 2", 34},
            {"AWG 1", 42},
            {"AWG 1/0", 54},
            {"AWG 2/0", 67},
            {"AWG 3/0", 85},
            {"AWG 4/0", 107},
            {"AWG 250", 127},
            {"6 mm²", 6},
            {"10 mm²", 10},
            {"16 mm²", 16},
            {"25 mm²", 25},
            {"35 mm²", 35},
            {"50 mm²", 50},
            {"70 mm²", 70},
            {"95 mm²", 95},
            {"120 mm²", 120},
        };

        /// <summary>
        /// Closed set of numeric communication result codes with readable names. The constructor is
        /// private, so the seven static instances are the only values.
        /// </summary>
        public class CommunicationError
        {
            /// <summary>
            /// Expression-bodied, so each access builds a new list; the instances inside are the
            /// same shared statics every time.
            /// </summary>
            private static List<CommunicationError> CommunicationErrors => new List<CommunicationError>()
            {
                APP_OK,
                APP_USER_BREAK,
                APP_ERROR,
                APP_COMPORT_ERROR,
                APP_COMPORT_ERROR,
                APP_EXCEPTION_ERROR,
                APP_FILE_ERROR,
                APP_DOMAIN_ERROR
            };

            /// <summary>
            /// Returns the first entry whose Index equals index. First() throws
            /// InvalidOperationException when nothing matches, so an index outside 0–6, such as 7
            /// or -1, raises an exception rather than returning null.
            /// </summary>
            public static CommunicationError GetByIndex(int index)
            {
                return CommunicationErrors.Where(ce => ce.Index == index).First();
            }

            public int Index { get; private set; }
            public string Name { get; private set; }

            private CommunicationError(int index, string name)
            {
                Index = index;
                Name = name;
            }

            /// <summary>
            /// Index values run 0 through 6 in declaration order; GetByIndex(4) returns
            /// APP_EXCEPTION_ERROR.
            /// </summary>
            public static CommunicationError APP_OK { get; } = new CommunicationError(0, "APP_OK");
            public static CommunicationError APP_USER_BREAK { get; } = new CommunicationError(1, "APP_USER_BREAK");
            public static CommunicationError APP_ERROR { get; } = new CommunicationError(2, "APP_ERROR");
            public static CommunicationError APP_COMPORT_ERROR { get; } = new CommunicationError(3, "APP_COMPORT_ERROR");
            public static CommunicationError APP_EXCEPTION_ERROR { get; } = new CommunicationError(4, "APP_EXCEPTION_ERROR");
            public static CommunicationError APP_FILE_ERROR { get; } = new CommunicationError(5, "APP_FILE_ERROR");
            public static CommunicationError APP_DOMAIN_ERROR { get; } = new CommunicationError(6, "APP_DOMAIN_ERROR");
        }



        /// <summary>
        /// Output-voltage modes with a display description and a view level. Unlike the other
        /// nested classes, the constructor is public, so new instances can be created, but they
        /// will not appear in Modes.
        /// </summary>
        public class DCOutputMode
        {
            /// <summary>
            /// Rebuilt on each access and ordered by Value (0–4), not by ViewLevel.
            /// </summary>
            public static List<DCOutputMode> Modes => new List<DCOutputMode>()
            {
                MODE0,
                MODE1,
                MODE2,
                MODE3,
                MODE4
            };

            public int Value { get; private set; }
            public string Name { get; private set; }
            public string Description { get; private set; }
            /// <summary>
            /// ViewLevel values across the five modes are 10, 20, 40, 40 and 30, so they are not
            /// increasing in list order; code that filters by level must compare each entry.
            /// </summary>
            public int ViewLevel { get; private set; }

            /// <summary>
            /// All five static modes pass false here.
            /// </summary>
            public bool NeedsDeveloperMode { get; private set; }
            public DCOutputMode(int Value, string Name, string Description, int viewLevel, bool needsDev)
            {
                this.Value = Value;
                this.Name = Name;
                this.Description = Description;
                this.ViewLevel = viewLevel;
                this.NeedsDeveloperMode = needsDev;
            }

            /// <summary>
            /// Yields "Name - Description", for example "MODE4 - Lithium Batterie mit CAN
            /// Kommunikation", which is what a list control bound to Modes would show.
            /// </summary>
            public override string ToString()
            {
                return this.Name + " - " + this.Description;
            }

            /// <summary>
            /// The description strings are German UI text; MODE0 to MODE3 describe how the output
            /// voltage is chosen, and MODE4 names a lithium battery with CAN communication.
            /// </summary>
            public static DCOutputMode MODE0 { get; } = new DCOutputMode(0, "MODE0", "Geräteausgangsspannung entspricht immer der Gerätenennspannung", 10, false);
            public static DCOutputMode MODE1 { get; } = new DCOutputMode(1, "MODE1", "Geräteausgangsspannung entspricht immer der eingestellten Nennspannung", 20, false);
            public static DCOutputMode MODE2 { get; } = new DCOutputMode(2, "MODE2", "Geräteausgangsspannung wird automatisch bestimmt", 40, false);
            public static DCOutputMode MODE3 { get; } = new DCOutputMode(3, "MODE3", "Geräteausgangsspannung wird über externe Codierung vorgegeben", 40, false);
            public static DCOutputMode MODE4 { get; } = new DCOutputMode(4, "MODE4", "Lithium Batterie mit CAN Kommunikation", 30, false);
        }

        /// <summary>
        /// Named entries that each carry a ushort value; the class holds no list of them, so
        /// callers refer to the instances directly.
        /// </summary>
        public class DisplayViewSuppressMask
        {
            public ushort Value { get; private set; }
            public string Name { get; private set; }
            private DisplayViewSuppressMask(ushort value, string name)
            {
                this.Value = value;
                this.Name = name;
            }

            /// <summary>
            /// Values run consecutively from 0 to 4 across the five entries.
            /// </summary>
            public static DisplayViewSuppressMask LADESPANNUNG { get; } = new DisplayViewSuppressMask(0, "LADESPANNUNG");
            public static DisplayViewSuppressMask LADESTROM { get; } = new DisplayViewSuppressMask(1, "LADESTROM");
            public static DisplayViewSuppressMask AKTUELLE_LADUNG_SOC { get; } = new DisplayViewSuppressMask(2, "AKTUELLE_LADUNG_SOC");
            public static DisplayViewSuppressMask RESTLADEZEIT { get; } = new DisplayViewSuppressMask(3, "RESTLADEZEIT");
            public static DisplayViewSuppressMask BATTERIE { get; } = new DisplayViewSuppressMask(4, "BATTERIE");


        }

        /// <summary>
        /// End-of-charge causes, each with an Id and a name. The list below gives access to all of
        /// them.
        /// </summary>
        public class EndOfChargeError
        {
            /// <summary>
            /// Builds a new list on each access, in declaration order; the last entry's Id is 31,
            /// not 7.
            /// </summary>
            public static List<EndOfChargeError> EndOfChargeErrors => new List<EndOfChargeError>()
            {
                LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_LADEZEIT_UEBERSCHRITTEN_BIT,
                LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_LADEMENGE_UEBERSCHRITTEN_BIT,
                LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_FEHLER_BIT,
                LADESCHLUSSDATEN_FEHLER_PILOTKONTAKT_FEHLER_BIT,
                LADESCHLUSSDATEN_FEHLER_BATTERIE_GETRENNT_BIT,
                LADESCHLUSSDATEN_ENDE_BATTERIE_IST_VOLL_BIT,
                LADESCHLUSSDATEN_LADUNG_DURCH_ANWENDER_BEENDET_BIT,
                LADESCHLUSSDATEN_FEHLER_EUW_FEHLER_BIT
            };

            /// <summary>
            /// Description starts out equal to name and is the only publicly settable property.
            /// </summary>
            public EndOfChargeError(int id, string name)
            {
                this.Id = id;
                this.Name = name;
                this.Description = name;
            }
            public int Id { get; private set; }
            public string Name { get; private set; }
            /// <summary>
            /// Because the instances are shared statics, assigning Description on one of them
            /// changes the text every other user sees.
            /// </summary>
            public string Description { get; set; }


            /// <summary>
            /// Ids 0–6 are consecutive; LADESCHLUSSDATEN_FEHLER_EUW_FEHLER_BIT further down uses
            /// 31.
            /// </summary>
            public static EndOfChargeError LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_LADEZEIT_UEBERSCHRITTEN_BIT { get; } = new EndOfChargeError(0, "LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_LADEZEIT_UEBERSCHRITTEN_BIT");
            public static EndOfChargeError LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_LADEMENGE_UEBERSCHRITTEN_BIT { get; } = new EndOfChargeError(1, "LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_LADEMENGE_UEBERSCHRITTEN_BIT");
            public static EndOfChargeError LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_FEHLER_BIT { get; } = new EndOfChargeError(2, "LADESCHLUSSDATEN_FEHLER_LKL_STOP_PHASE_ABBRUCH_FEHLER_BIT");
            public static EndOfChargeError LADESCHLUSSDATEN_FEHLER_PILOTKONTAKT_FEHLER_BIT { get; } = new EndOfChargeError(3, "LADESCHLUSSDATEN_FEHLER_PILOTKONTAKT_FEHLER_BIT");
            public static EndOfChargeError LADESCHLUSSDATEN_FEHLER_BATTERIE_GETRENNT_BIT { get; } = new EndOfChargeError(4, "LADESCHLUSSDATEN_FEHLER_BATTERIE_GETRENNT_BIT");
            public static EndOfChargeError LADESCHLUSSDATEN_ENDE_BATTERIE_IST_VOLL_BIT { get; } = new EndOfChargeError(5, "LADESCHLUSSDATEN_ENDE_BATTERIE_IST_VOLL_BIT");
            public static EndOfChargeError LADESCHLUSSDATEN_LADUNG_DURCH_ANWENDER_BEENDET_BIT { get; } = new EndOfChargeError(6, "LADESCHLUSSDATEN_LADUNG_DURCH_ANWENDER_BEENDET_BIT");
            public static EndOfChargeError LADESCHLUSSDATEN_FEHLER_EUW_FEHLER_BIT { get; } = new EndOfChargeError(31, "LADESCHLUSSDATEN_FEHLER_EUW_FEHLER_BIT");
        }

        /// <summary>
        /// Numbered error kinds with display names, held in a list that is rebuilt on each access.
        /// </summary>
        public class ErrorType
        {
            public static List<ErrorType> ErrorTypes => new List<ErrorType>()
            {
                ERROR1,
                ERROR2,
                ERROR3,
                ERROR4,
                ERROR5,
                ERROR6
            };
            

            public string Name { get; private set; }
            /// <summary>
            /// Value does not follow the number in Name for every entry: ERROR1 and ERROR2 carry 0
            /// and 1, while ERROR3 to ERROR6 carry 3 to 6, so no entry has Value 2.
            /// </summary>
            public int Value { get; private set; }

            private ErrorType(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            /// <summary>
            /// Lookups by Value must not assume that Value equals the position in ErrorTypes; from
            /// ERROR3 onward the position is one less than Value.
            /// </summary>
            public static ErrorType ERROR1 { get; } = new ErrorType(0, "ERROR 1");
            public static ErrorType ERROR2 { get; } = new ErrorType(1, "ERROR 2");
            public static ErrorType ERROR3 { get; } = new ErrorType(3, "ERROR 3");
            public static ErrorType ERROR4 { get; } = new ErrorType(4, "ERROR 4");
            public static ErrorType ERROR5 { get; } = new ErrorType(5, "ERROR 5");
            public static ErrorType ERROR6 { get; } = new ErrorType(6, "ERROR 6");
        }

        /// <summary>
        /// Fan request states with a private constructor; NOT_SET (3) is the default of FanSetting
        /// below.
        /// </summary>
        public class FanState
        {
            public string Name { get; private set; }
            public int Value { get; private set; }
            private FanState(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            public static FanState FS_DEFAULT { get; } = new FanState(0, "FS_DEFAULT");
            public static FanState FS_SET { get; } = new FanState(1, "FS_SET");
            public static FanState FS_GET { get; } = new FanState(2, "FS_GET");
            public static FanState NOT_SET { get; } = new FanState(3, "NOT_SET");
        }

        /// <summary>
        /// Fixed set of three hardware-set values, 0 to 2; none of them is referenced elsewhere in
        /// this class.
        /// </summary>
        public class HardwareSet
        {
            public string Name { get; private set; }
            public int Value { get; private set; }
            private HardwareSet(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            public static HardwareSet AQUAMATIC_SET { get; } = new HardwareSet(0, "AQUAMATIC_SET");
            public static HardwareSet EUW_SET { get; } = new HardwareSet(1, "EUW_SET");
            public static HardwareSet NOT_SET { get; } = new HardwareSet(2, "NOT_SET");
        }

        /// <summary>
        /// Maps a hardware number string to nominal voltage and current. Known numbers come from
        /// the fixed instances; any other device gets values taken from its own hardware config.
        /// </summary>
        public class HardwareSetting
        {
            /// <summary>
            /// Lookup table rebuilt on each access; it holds seven entries and is searched by
            /// GetByHardwareNumber.
            /// </summary>
            private static List<HardwareSetting> HardwareSettings => new List<HardwareSetting>()
            {
                HS_10150530,
                HS_10201802,
                HS_10195526,
                HS_10189802,
                HS_10217295,
                HS_10217298,
                HS_10216865
            };

  
            /// <summary>
            /// Compares hardwareNumbers with both sides trimmed, so " 10189802 " finds HS_10189802,
            /// giving NominalVoltage 48 and NominalCurrent 120. The comparison is an exact,
            /// case-sensitive string match.
            /// </summary>
            public static HardwareSetting GetByHardwareNumber(string hwNumber)
            {
                // Null or empty input returns null without a search. A whitespace-only string is
                // not empty: it trims to "" and matches no entry, so FirstOrDefault also returns
                // null.
                if(string.IsNullOrEmpty(hwNumber))
                {
                    return null;
                } else return HardwareSettings.Where(hws => hws.HardwareNumber.Trim() == hwNumber.Trim()).FirstOrDefault();
            }

            /// <summary>
            /// Prefers the fixed table entry for the device's HardwareNumber and otherwise builds a
            /// setting from the device's own reported limits. A null device throws
            /// NullReferenceException on the first line.
            /// </summary>
            public static HardwareSetting GetFromBelaronDevice(BelatronDevice device)
            {
                var c = GetByHardwareNumber(device.HardwareNumber);
                // Reached both for an unknown number and for a null or empty HardwareNumber, since
                // GetByHardwareNumber returns null in both cases.
                if (c == null)
                {
                    var hw = device.HardwareConfig;
                    // Argument order matches the constructor (number, voltage, current):
                    // MaxVoltage becomes NominalVoltage and MaxCurrent becomes NominalCurrent.
                    // This instance is not added to HardwareSettings, so each call for an unknown
                    // device builds a new object.
                    c = new HardwareSetting(hw.PartNumber, hw.MaxVoltage, hw.MaxCurrent);
                }
                return c;
            }
            /// <summary>
            /// These setters are public, and the table entries are shared statics, so changing a
            /// setting returned from the table changes it for every later lookup.
            /// </summary>
            public string HardwareNumber { get; set; }
            public ushort NominalVoltage { get; set; }
            public ushort NominalCurrent { get; set; }

            /// <summary>
            /// Parameter order is number, voltage, current, while the body assigns current before
            /// voltage; callers must pass arguments in parameter order.
            /// </summary>
            private HardwareSetting(string hardwareNumber, ushort nominalVoltage, ushort nominalCurrent)
            {
                this.HardwareNumber = hardwareNumber;
                this.NominalCurrent = nominalCurrent;
                this.NominalVoltage = nominalVoltage;
            }

            private static HardwareSetting HS_DEFAULT { get; } = new HardwareSetting("DEFAULT", 1000, 1000);
            /// <summary>
            /// Each entry lists hardware number, nominal voltage, nominal current; this one gives
            /// 80 and 85.
            /// </summary>
            private static HardwareSetting HS_10150530 { get; } = new HardwareSetting("10150530", 80, 85);
            private static HardwareSetting HS_10201802 { get; } = new HardwareSetting("10201802", 96, 70);
            private static HardwareSetting HS_10195526 { get; } = new HardwareSetting("10195526", 36, 150);
            private static HardwareSetting HS_10189802 { get; } = new HardwareSetting("10189802", 48, 120);
            private static HardwareSetting HS_10217295 { get; } = new HardwareSetting("10217295", 80, 55);
            private static HardwareSetting HS_10217298 { get; } = new HardwareSetting("10217298", 48, 85);
            private static HardwareSetting HS_10216865 { get; } = new HardwareSetting("10216865", 24, 65);
        }
        /// <summary>
        /// Hardware query targets with a private constructor; the values run 0 to 7, with QUERY_ALL
        /// at 6 and NOT_SET at 7.
        /// </summary>
        public class HardwareState
        {
            public string Name { get; private set; }
            public int Value { get; private set; }
            private HardwareState(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            public static HardwareState DISPLAY_QUERY { get; } = new HardwareState(0, "DISPLAY_QUERY");
            public static HardwareState BUTTON_QUERY { get; } = new HardwareState(1, "BUTTON_QUERY");
            public static HardwareState PILOT_QUERY { get; } = new HardwareState(2, "PILOT_QUERY");
            public static HardwareState AQUAMATIC_QUERY { get; } = new HardwareState(3, "AQUAMATIC_QUERY");
            public static HardwareState PRESSURE_QUERY { get; } = new HardwareState(4, "PRESSURE_QUERY");
            public static HardwareState EUW_QUERY { get; } = new HardwareState(5, "EUW_QUERY");
            public static HardwareState QUERY_ALL { get; } = new HardwareState(6, "QUERY_ALL");
            public static HardwareState NOT_SET { get; } = new HardwareState(7, "NOT_SET");
        }
        /// <summary>
        /// Indicator light colours with values 0 to 4, where 4 is NOT_SET.
        /// </summary>
        public class LEDSetting
        {
            public string Name { get; private set; }
            public int Value { get; private set; }
            private LEDSetting(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            /// <summary>
            /// Property names must be used exactly as spelled; LIGTHS_YELLOW's Name string is
            /// "LIGHTS_YELLOW", so the property name and Name differ for that entry.
            /// </summary>
            public static LEDSetting LIGTHS_OFF { get; } = new LEDSetting(0, "LIGTHS_OFF");
            public static LEDSetting LIGHTS_RED { get; } = new LEDSetting(1, "LIGHTS_RED");
            public static LEDSetting LIGTHS_YELLOW { get; } = new LEDSetting(2, "LIGHTS_YELLOW");
            public static LEDSetting LIGHTS_GREEN { get; } = new LEDSetting(3, "LIGHTS_GREEN");
            public static LEDSetting NOT_SET { get; } = new LEDSetting(4, "NOT_SET");
        }

        /// <summary>
        /// Named measurement channels; ToString returns only Name, so bound lists show the German
        /// label.
        /// </summary>
        public class MeasureValueMapping
        {
            public string Name { get; private set; }
            /// <summary>
            /// Values 0 through 38 are consecutive; five entries use -1 to -5 instead, so a lookup
            /// by Value must allow negative numbers.
            /// </summary>
            public int Value { get; private set; }
            private MeasureValueMapping(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            public override string ToString()
            {
                return this.Name;
            }


            /// <summary>
            /// Names are German display labels (for example "Netzfrequenz" for FREQUENCY), and the
            /// later entries use lowercase field-style names.
            /// </summary>
            public static MeasureValueMapping VOLTAGEL1L2 { get; } = new MeasureValueMapping(0, "Spannung L1-L2");
            public static MeasureValueMapping VOLTAGEL2L3 { get; } = new MeasureValueMapping(1, "Spannung L2-L3");
            public static MeasureValueMapping VOLTAGEL3L1 { get; } = new MeasureValueMapping(2, "Spannung L3-L1");
            public static MeasureValueMapping FREQUENCY { get; } = new MeasureValueMapping(3, "Netzfrequenz");
            public static MeasureValueMapping OUTPUT_VOLTAGE { get; } = new MeasureValueMapping(4, "Ausgangsspannung");
            public static MeasureValueMapping OUTPUT_CURRENT { get; } = new MeasureValueMapping(5, "Ausgangsstrom");
            /// <summary>
            /// First of the negative-valued entries, followed by CURRENT_ZK (-2) and POWER_ZK (-3);
            /// LOADEDCAPACITY and REMAINING_LOADING_TIME use -4 and -5.
            /// </summary>
            public static MeasureValueMapping VOLTAGE_ZK { get; } = new MeasureValueMapping(-1, "Spannung(ZK)");
            public static MeasureValueMapping CURRENT_ZK { get; } = new MeasureValueMapping(-2, "Strom(ZK)");
            public static MeasureValueMapping POWER_ZK { get; } = new MeasureValueMapping(-3, "Leistung(ZK)");
            public static MeasureValueMapping TEMPERATURE_LLC_PRI { get; } = new MeasureValueMapping(6, "Temperatursensor(LLC(pri))");
            public static MeasureValueMapping TEMPERATURE_LLC_SEC { get; } = new MeasureValueMapping(7, "Temperatursensor(LLC(sec))");
            public static MeasureValueMapping TEMPERATURE_PFC { get; } = new MeasureValueMapping(8, "Temperatursensor(PFC)");
            public static MeasureValueMapping TEMPERATURE_BATTERY { get; } = new MeasureValueMapping(9, "Temperatursensor(BATT)");
            public static MeasureValueMapping FAN_PRI { get; } = new MeasureValueMapping(10, "Luefter (pri)");
            public static MeasureValueMapping FAN_SEC { get; } = new MeasureValueMapping(11, "Luefter (sec)");
            public static MeasureValueMapping LOADEDCAPACITY { get; } = new MeasureValueMapping(-4, "EingeladeneKapazitaet");
            public static MeasureValueMapping REMAINING_LOADING_TIME { get; } = new MeasureValueMapping(-5, "Restladezeit");
            public static MeasureValueMapping UTC_TIME { get; } = new MeasureValueMapping(12, "utc_time");
            public static MeasureValueMapping UP_TIME { get; } = new MeasureValueMapping(13, "up_time");
            public static MeasureValueMapping LOADING_BITS { get; } = new MeasureValueMapping(14, "ladebits_aktuell");
            public static MeasureValueMapping SOC { get; } = new MeasureValueMapping(15, "SOC");
            public static MeasureValueMapping TEMPERATURE_BATTERY_IN_C { get; } = new MeasureValueMapping(16, "batterietemperatur_in_c");
            public static MeasureValueMapping LOADING_BITS_LAST_LOADING { get; } = new MeasureValueMapping(17, "ladebits_letzte_ladung");
            public static MeasureValueMapping CHARGING_END_VOLTAGE_CELL { get; } = new MeasureValueMapping(18, "ladeschlussspannung_zelle");
            public static MeasureValueMapping CHARGING_END_CURRENT { get; } = new MeasureValueMapping(19, "ladeschlussstrom");
            public static MeasureValueMapping CHARGING_END_LOADED_CAPACITY { get; } = new MeasureValueMapping(20, "ladeschluss_eingeladene_ah");
            public static MeasureValueMapping CURRENT { get; } = new MeasureValueMapping(21, "nennstrom");
            public static MeasureValueMapping VOLTAGE { get; } = new MeasureValueMapping(22, "nennspannung");
            public static MeasureValueMapping CAPACITY { get; } = new MeasureValueMapping(23, "nennkapazitaet_in_ah");
            public static MeasureValueMapping CELLCOUNT { get; } = new MeasureValueMapping(24, "zellenzahl");
            public static MeasureValueMapping ERR_STAT_PACKEDX { get; } = new MeasureValueMapping(25, "ERR_STAT_packedx");
            public static MeasureValueMapping ERR_STAT_PACKED1 { get; } = new MeasureValueMapping(26, "ERR_STAT_packed1");
            public static MeasureValueMapping ERR_STAT_PACKED2 { get; } = new MeasureValueMapping(27, "ERR_STAT_packed2");
            public static MeasureValueMapping ERR_STAT_PACKED3 { get; } = new MeasureValueMapping(28, "ERR_STAT_packed3");
            public static MeasureValueMapping ERR_STAT_PACKED4 { get; } = new MeasureValueMapping(29, "ERR_STAT_packed4");
            public static MeasureValueMapping ERR_STAT_PACKED5 { get; } = new MeasureValueMapping(30, "ERR_STAT_packed5");
            public static MeasureValueMapping ERR_STAT_PACKED6 { get; } = new MeasureValueMapping(31, "ERR_STAT_packed6");
            public static MeasureValueMapping ERR_STAT_PACKED7 { get; } = new MeasureValueMapping(32, "ERR_STAT_packed7");
            public static MeasureValueMapping ERR_STAT_PACKED8 { get; } = new MeasureValueMapping(33, "ERR_STAT_packed8");
            public static MeasureValueMapping ERR_STAT_PACKED9 { get; } = new MeasureValueMapping(34, "ERR_STAT_packed9");
            public static MeasureValueMapping ERR_STAT_PACKED10 { get; } = new MeasureValueMapping(35, "ERR_STAT_packed10");
            public static MeasureValueMapping ERR_STAT_PACKED11 { get; } = new MeasureValueMapping(36, "ERR_STAT_packed11");
            public static MeasureValueMapping ERR_STAT_PACKED12 { get; } = new MeasureValueMapping(37, "ERR_STAT_packed12");
            public static MeasureValueMapping LADEPROGRAMMNUMMER { get; } = new MeasureValueMapping(38, "ladeprogrammnummer");
        }
        /// <summary>
        /// Functions selectable for the first relay, values 0 to 5, grouped below into all, basic
        /// and NBS subsets.
        /// </summary>
        public class Relais1Mode
        {
            public string Name { get; private set; }
            public int Value { get; private set; }
            private Relais1Mode(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            /// <summary>
            /// These auto-properties are initialized before the list fields below because static
            /// initializers run in textual order. If the lists were moved above them, the lists
            /// would capture nulls.
            /// </summary>
            public static Relais1Mode MODE1 { get; } = new Relais1Mode(0, "Elektrolytumwälzung");
            public static Relais1Mode MODE2 { get; } = new Relais1Mode(1, "Ladungsabbruch / Störung");
            public static Relais1Mode MODE3 { get; } = new Relais1Mode(2, "Ladung aktiv");
            public static Relais1Mode MODE4 { get; } = new Relais1Mode(3, "Ladeende");
            public static Relais1Mode MODE5 { get; } = new Relais1Mode(4, "NBS Lampe");
            public static Relais1Mode MODE6 { get; } = new Relais1Mode(5, "NBS Hupe");


            /// <summary>
            /// Unlike the expression-bodied lists elsewhere in this file, these are static fields
            /// built once. All callers share one mutable List instance, so an Add or Remove on it
            /// is seen everywhere.
            /// </summary>
            public static List<Relais1Mode> AllModes = new List<Relais1Mode>()
            {
                MODE1,
                MODE2,
                MODE3,
                MODE4,
                MODE5,
                MODE6
            };
            /// <summary>
            /// Values 0–3, the first four modes.
            /// </summary>
            public static List<Relais1Mode> BasicModes = new List<Relais1Mode>()
            {
                MODE1,
                MODE2,
                MODE3,
                MODE4
            };
            /// <summary>
            /// Values 4 and 5, the two NBS entries.
            /// </summary>
            public static List<Relais1Mode> NBSModes = new List<Relais1Mode>()
            {
                MODE5,
                MODE6
            };

            
        }


        /// <summary>
        /// Same layout and values as Relais1Mode. Only value 0 differs, with Name "Aquamatik" in
        /// place of "Elektrolytumwälzung", and the same declaration-order rule applies to its
        /// lists.
        /// </summary>
        public class Relais2Mode
        {
            public string Name { get; private set; }
            public int Value { get; private set; }
            private Relais2Mode(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            /// <summary>
            /// Must remain above the list fields below, for the same initialization-order reason as
            /// in Relais1Mode.
            /// </summary>
            public static Relais2Mode MODE1 { get; } = new Relais2Mode(0, "Aquamatik");
            public static Relais2Mode MODE2 { get; } = new Relais2Mode(1, "Ladungsabbruch / Störung");
            public static Relais2Mode MODE3 { get; } = new Relais2Mode(2, "Ladung aktiv");
            public static Relais2Mode MODE4 { get; } = new Relais2Mode(3, "Ladeende");
            public static Relais2Mode MODE5 { get; } = new Relais2Mode(4, "NBS Lampe");
            public static Relais2Mode MODE6 { get; } = new Relais2Mode(5, "NBS Hupe");

            /// <summary>
            /// Shared mutable list built once when the type initializes, like its Relais1Mode
            /// counterpart.
            /// </summary>
            public static List<Relais2Mode> AllModes = new List<Relais2Mode>()
            {
                MODE1,
                MODE2,
                MODE3,
                MODE4,
                MODE5,
                MODE6
            };
            public static List<Relais2Mode> BasicModes = new List<Relais2Mode>()
            {
                MODE1,
                MODE2,
                MODE3,
                MODE4
            };
            public static List<Relais2Mode> NBSModes = new List<Relais2Mode>()
            {
                MODE5,
                MODE6
            };

        }
        /// <summary>
        /// Clock task selectors; NOT_SET is the default of RtcTask.
        /// </summary>
        public class RTC
        {
            public string Name { get; private set; }
            public int Value { get; private set; }
            private RTC(int val, string name)
            {
                this.Value = val;
                this.Name = name;
            }

            /// <summary>
            /// Values 0–3 in order; compare instances by reference rather than by Value, since
            /// RTC_GET and NOT_SET both carry 3.
            /// </summary>
            public static RTC RTC_SET_NET { get; } = new RTC(0, "RTC_SET_NET");
            public static RTC RTC_SET_SYSTEM { get; } = new RTC(1, "RTC_SET_SYSTEM");
            public static RTC RTC_SET_PARA { get; } = new RTC(2, "RTC_SET_PARA");
            public static RTC RTC_GET { get; } = new RTC(3, "RTC_GET");
            /// <summary>
            /// Carries Value 3, the same as RTC_GET, so code that maps by Value cannot tell the two
            /// apart.
            /// </summary>
            public static RTC NOT_SET { get; } = new RTC(3, "NOT_SET");
        }

        /// <summary>
        /// Get-only and initialized to 0; no constructor in this class assigns them, so both always
        /// read 0.
        /// </summary>
        public ushort FanSpeedPFC { get; } = 0;
        public ushort FanSpeedLLC { get; } = 0;

        /// <summary>
        /// Defaults to FanState.NOT_SET (Value 3) until a caller assigns a state.
        /// </summary>
        public FanState FanSetting { get; set; } = FanState.NOT_SET;
        /// <summary>
        /// Defaults to RTC.NOT_SET; because its Value matches RTC_GET, only a reference check shows
        /// that no task was chosen.
        /// </summary>
        public RTC RtcTask { get; set; } = RTC.NOT_SET;
        /// <summary>
        /// Defaults to the Unix epoch with DateTimeKind.Utc.
        /// </summary>
        public DateTime DesiredTime { get; set; } = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Named UTC offsets, each stored as a sign prefix plus non-negative hour and minute parts,
        /// with lookups by signed offset or by display string.
        /// </summary>
        public class UTCMapping
        {
            /// <summary>
            /// Rebuilt on each access from the public static fields below, so reassigning one of
            /// those fields changes later results. It has 32 entries, and each entry's Id equals
            /// its position in the list.
            /// </summary>
            public static List<UTCMapping> All => new List<UTCMapping>()
            {
                London,
                Azoren,
                MidAtlantik,
                Brasilia,
                Neufundland,
                AtlantikTime,
                VenezuelaTime,
                EasternTime,
                CentralTime,
                MountainTime,
                PacificTime,
                Alaska,
                Hawaii,
                MidwayInseln,
                Datumsgrenze,
                Berlin,
                Athen,
                Moskau,
                Teheran,
                AbuDhabi,
                Kabul,
                Islamabad,
                NeuDelhi,
                Kathmandu,
                Dhaka,
                Bangkok,
                HongKong,
                Tokio,
                Adelaide,
                OstAustralien,
                Neukaledonien,
                Auckland
            };

            /// <summary>
            /// Matches on absolute hour and minute values, and takes the sign only from hourOffset.
            /// For example, (-3, 30) becomes 3, 30 and "-", which gives Neufundland, and (5, 45)
            /// gives Kathmandu. (1, 30) has no entry and returns null. The stored offset
            /// combinations are all distinct, so at most one entry matches.
            /// </summary>
            public static UTCMapping GetByOffset(short hourOffset, short minuteOffset)
            {
                // A negative minuteOffset's sign is discarded, and an hourOffset of 0 always means
                // "+", so (0, -30) is looked up as +00:30. Math.Abs throws OverflowException for
                // short.MinValue.
                return All.Where(l => l.HourOffset == Math.Abs(hourOffset) && l.MinuteOffset == Math.Abs(minuteOffset) && l.Prefix == (hourOffset >= 0 ? "+" : "-")).FirstOrDefault();
            }

            /// <summary>
            /// Exact, case-sensitive comparison with each entry's generated DisplayName, such as
            /// "UTC-05:00 (Eastern Time)"; it returns null when nothing matches.
            /// </summary>
            public static UTCMapping GetByDisplayName(string displayName)
            {
                return All.Where(l => l.DisplayName == displayName).FirstOrDefault();
            }

            /// <summary>
            /// Pads hours and minutes to two digits and wraps the region in parentheses. For prefix
            /// "+", hours 5, minutes 30 and region "Neu-Delhi", the result is "UTC+05:30
            /// (Neu-Delhi)".
            /// </summary>
            public static string GenerateDisplayString(string prefix, short hourOffset, short minuteOffset, string translatedRegion)
            {
                // Assumes non-negative offsets with the sign carried in prefix; a negative value
                // would add its own minus sign after the prefix.
                return "UTC" + prefix + hourOffset.ToString().PadLeft(2, '0') + ":" + minuteOffset.ToString().PadLeft(2, '0') + " (" + translatedRegion + ")"; 
            }

                /// <summary>
                /// Fields are id, region label, sign, hours, minutes. London is the only zero
                /// offset and uses "+", which is what GetByOffset(0, 0) produces.
                /// </summary>
                public static UTCMapping London = new UTCMapping(0, "London", "+", 0, 0);
            public static UTCMapping Azoren = new UTCMapping(1, "Azoren", "-", 1, 0);
            public static UTCMapping MidAtlantik = new UTCMapping(2, "Mid-Atlantik", "-", 2, 0);
            public static UTCMapping Brasilia = new UTCMapping(3, "Brasilia", "-", 3, 0);
            /// <summary>
            /// One of the non-whole-hour offsets; MinuteOffset 30 renders as "UTC-03:30
            /// (Neufundland)".
            /// </summary>
            public static UTCMapping Neufundland = new UTCMapping(4, "Neufundland", "-", 3, 30);
            public static UTCMapping AtlantikTime = new UTCMapping(5, "Atlantik Time", "-", 4, 0);
            public static UTCMapping VenezuelaTime = new UTCMapping(6, "Venezuela Time", "-", 4, 30);
            public static UTCMapping EasternTime = new UTCMapping(7, "Eastern Time", "-", 5, 0);
            public static UTCMapping CentralTime = new UTCMapping(8, "Central Time", "-", 6, 0);
            public static UTCMapping MountainTime = new UTCMapping(9, "Mountain Time", "-", 7, 0);
            public static UTCMapping PacificTime = new UTCMapping(10, "Pacific Time", "-", 8, 0);
            public static UTCMapping Alaska = new UTCMapping(11, "Alaska", "-", 9, 0);
            public static UTCMapping Hawaii = new UTCMapping(12, "Hawaii", "-", 10, 0);
            public static UTCMapping MidwayInseln = new UTCMapping(13, "Midway Inseln", "-", 11, 0);
            public static UTCMapping Datumsgrenze = new UTCMapping(14, "Datumsgrenze", "-", 12, 0);
            public static UTCMapping Berlin = new UTCMapping(15, "Berlin", "+", 1, 0);
            public static UTCMapping Athen = new UTCMapping(16, "Athen", "+", 2, 0);
            public static UTCMapping Moskau = new UTCMapping(17, "Moskau", "+", 3, 0);
            public static UTCMapping Teheran = new UTCMapping(18, "Teheran", "+", 3, 30);
            public static UTCMapping AbuDhabi = new UTCMapping(19, "Abu Dhabi", "+", 4, 0);
            public static UTCMapping Kabul = new UTCMapping(20, "Kabul", "+", 4, 30);
            public static UTCMapping Islamabad = new UTCMapping(21, "Islamabad", "+", 5, 0);
            public static UTCMapping NeuDelhi = new UTCMapping(22, "Neu-Delhi", "+", 5, 30);
            public static UTCMapping Kathmandu = new UTCMapping(23, "Kathmandu", "+", 5, 45);
            public static UTCMapping Dhaka = new UTCMapping(24, "Dhaka", "+", 6, 0);
            public static UTCMapping Bangkok = new UTCMapping(25, "Bangkok", "+", 7, 0);
            public static UTCMapping HongKong = new UTCMapping(26, "Hong Kong", "+", 8, 0);
            public static UTCMapping Tokio = new UTCMapping(27, "Tokio", "+", 9, 0);
            public static UTCMapping Adelaide = new UTCMapping(28, "Adelaide", "+", 9, 30);
            public static UTCMapping OstAustralien = new UTCMapping(29, "Ost-Australien", "+", 10, 0);
            public static UTCMapping Neukaledonien = new UTCMapping(30, "Neukaledonien", "+", 11, 0);
            public static UTCMapping Auckland = new UTCMapping(31, "Auckland", "+", 12, 0);

            /// <summary>
            /// Public constructor, so callers can build mappings outside All; those are not found
            /// by the static lookups.
            /// </summary>
            public UTCMapping(int id, string region, string prefix, short hourOffset, short minuteOffset)
            {
                this.Id = id;
                this.Region = region;
                this.Prefix = prefix;
                this.HourOffset = hourOffset;
                this.MinuteOffset = minuteOffset;
            }

            public int Id { get; set; }
            /// <summary>
            /// Computed on every read from the current property values, so changing Region, Prefix
            /// or an offset changes the string that GetByDisplayName matches.
            /// </summary>
            public string DisplayName { get => GenerateDisplayString(Prefix, HourOffset, MinuteOffset, Region); }
            /// <summary>
            /// Stored as given; the static entries use German region labels, and these pass
            /// straight into the display string.
            /// </summary>
            public string Region { get; set; }
            public string Prefix { get; set; }
            /// <summary>
            /// Holds the size of the offset only; the direction lives in Prefix, and GetByOffset
            /// depends on that split.
            /// </summary>
            public short HourOffset { get; set; }
            public short MinuteOffset { get; set; }

        }



    }
}
