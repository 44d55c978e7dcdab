/*
 * Holds one charge-session record whose numeric fields keep raw scaled integers, with computed
 * properties turning them into display units and text. Temperature is in tenths of a degree,
 * Voltage in hundredths, CellVoltage in thousandths, and LoadedCapacity and Current in tenths.
 * ErrorFormatted decodes the Error bit mask against the BelatronSettings end-of-charge error list.
 * GenerateRandomLogs builds sample records filled with random raw values.
 */
using Telveren.TMS.Core.Message;
using System;
using System.Collections.Generic;

namespace Telveren.TMS.Core.Belatron
{
    public class EventLog : MessageObject
    {
        public static List<EventLog> GenerateRandomLogs(int count, List<int> categories)
        {
            List<EventLog> logs = new List<EventLog>();

            Random rnd = new Random();
            DateTime dt = DateTime.Now.Subtract(new TimeSpan(count, 0, 0, 0));
            for (int i = 0; i < count; i++)
            {
                EventLog log = new EventLog();
                log.Position = i;
                log.LoadingStart = DateTime.Now - TimeSpan.FromHours(4);
                log.LoadingEnd = DateTime.Now;
                log.LoadingTimeFormatted = "04:00";
                // Random.Next excludes its upper bound, so Voltage spans 16–127 and Current spans
                // -16 to 16.
                log.Voltage = (ushort)rnd.Next(16, 128);
                log.Current = (short)rnd.Next(-16, 17);
                log.LoadingTime = log.LoadingEnd - log.LoadingStart;
                log.Temperature = (sbyte)rnd.Next(5, 55);
                log.LoadingProgramName = "TestEventLoadingProgramName";
                log.LoadedCapacity = (short)rnd.Next(0, 1000);
                log.CellVoltage = (sbyte)rnd.Next(1, 5);
                // Next(1, 10) yields 1–9, and values 6–9 mark an error, so about 4 in 9 logs are
                // errors.
                if (rnd.Next(1, 10) > 5)
                {
                    log.IsError = true;
                }
                else
                {
                    log.IsError = false;
                }

                logs.Add(log);
            }

            return logs;
        }

        public int Position { get; set; }

        public DateTime LoadingStart { get; set; }

        public double LoadingStartState { get; set; }

        public DateTime LoadingEnd { get; set; }

        public double LoadingStartEnd { get; set; }

        public DateTime Date { get; set; }

        public TimeSpan LoadingTime { get; set; }

        public string Description { get; set; }

        public string LoadingTimeFormatted { get; set; }

        public string LoadingProgramName { get; set; }

        public ushort LoadingProgramNameCharacteristicsId { get; set; }

        public double SOC { get; set; }

        public double SOCStart { get; set; }

        public double Temperature { get; set; }

        public double LoadedCapacity { get; set; }

        public double Current { get; set; }

        public double Voltage { get; set; }

        public double CellVoltage { get; set; }

        public bool IsError { get; set; }

        public uint Error { get; set; }

        public string MacAddress { get; set; }

        public string BatcomId
        {
            get
            {
                int batcomId;
                // A MacAddress holding a decimal integer is shown in hex ("255" becomes "FF"); any
                // other text is returned unchanged.
                return int.TryParse(MacAddress, out batcomId) ? batcomId.ToString("X") : MacAddress;
            }
        }

        public bool NoSession { get; set; }

        public string TemperatureFormatted => BelatronSettings.ShowTemperaturesInCelsius ? TemperatureFormattedInC : TemperatureFormattedInF;
        /// <summary>
        /// Readings below -300 °C, which means raw values below -3000, show as "--".
        /// </summary>
        public string TemperatureFormattedInC => TemperatureInC < -300 ? "--" : TemperatureInC.ToString();
        public string TemperatureFormattedInF => TemperatureInC < -300 ? "--" : TemperatureInF.ToString();
        public double TemperatureInC => Temperature / 10;
        /// <summary>
        /// Example: a raw 250 gives 25 °C and 1.8 × 25 + 32 = 77 °F.
        /// </summary>
        public double TemperatureInF => 1.8 * (Temperature / 10) + 32;
        public double LoadedCapacityFormatted => LoadedCapacity / 10;
        public double CurrentFormatted => Current / 10;
        public double VoltageFormatted => Voltage / 100;
        public double CellVoltageFormatted => CellVoltage / 1000;
        /// <summary>
        /// Formats to one decimal place, for example 42.35 as "42.4", or shows "--" when NoSession
        /// is set.
        /// </summary>
        public string SOCStartFormatted => NoSession ? "--" : string.Format("{0:F1}", SOCStart);
        public string SOCEndFormatted => NoSession ? "--" : string.Format("{0:F1}", SOC);


        public string ErrorFormatted
        {
            get
            {
                string formated = "";
                foreach (BelatronSettings.EndOfChargeError error in BelatronSettings.EndOfChargeError.EndOfChargeErrors)
                {
                    // Tests the bit at each error's Id; for example, Error 5 (bits 0 and 2) lists
                    // the errors with Id 0 and 2, each followed by a newline. The result is an
                    // empty string when no bits match.
                    if ((Error & 1 << (int)error.Id) > 0)
                        formated += error.Description + "\n";
                }
                return formated;
            }
        }
    }
}
