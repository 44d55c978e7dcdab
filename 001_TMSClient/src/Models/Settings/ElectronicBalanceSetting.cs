/*
 * Serializable holder of three connection values with defaults: an empty PortName, BaudRate 9600
 * and DataBits 8.
 */
using System;

namespace TMS.Client.Models.Settings
{
    [Serializable]
    public class ElectronicBalanceSetting
    {
        private string _portName = "";
        public string PortName
        {
            get
            {
                return _portName; 
            }
            set { _portName = value; }
        }

        /// <summary>
        /// Neither number is range-checked, so any int, including zero or a negative value, is kept
        /// as assigned.
        /// </summary>
        private int _baudRate = 9600;

        public int BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }

        private int _dataBits = 8;

        public int DataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

    }
}
