/*
 * Reads weights from an electronic balance on a serial port and passes each reading to the static
 * DataReceived callback as a signed decimal, converted to kilograms when the scale reports pounds.
 * Init loads the port settings through SerializeUtils, closes any open port and opens a new one.
 * SaveAndInit writes new values into that same cached settings object, persists it and reopens the
 * port.
 */
using System;
using System.IO.Ports;
using System.Windows;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 电子计数器串口
    /// </summary>
    public class ElectronicBalanceSerialPort
    {
        /// <summary>
        /// 获取数据
        /// </summary>
        public static Action<decimal> DataReceived { get; set; }




        /// <summary>
        /// 当前电子计数器设置
        /// </summary>
        public static Models.Settings.ElectronicBalanceSetting Setting { get; private set; }

        /// <summary>
        /// 串口对象
        /// </summary>
        static SerialPort _port;
        /// <summary>
        /// 初始化
        /// </summary>
        public static void Init()
        {

            if (_port != null && _port.IsOpen)
            {
                try
                {
                    _port.Close();
                    _port.Dispose();
                }
                catch { }
            }
            //获取设置
            Setting = TMS.Client.Utils.SerializeUtils.Get<Models.Settings.ElectronicBalanceSetting>();
            // With no port name configured no port is opened, leaving the scale disconnected after
            // any earlier port was closed above.
            if (string.IsNullOrWhiteSpace(Setting.PortName))
                return;
            try
            {
                _port = new SerialPort(Setting.PortName, Setting.BaudRate, Parity.None, Setting.DataBits);
                _port.DataReceived += port_DataReceived;
                _port.Open();
            }
            catch
            {
                MessageBox.Show("Open serial port " + Setting.PortName + " failed");
            }
        }

        /// <summary>
        /// 更新设置,并重启串口
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="baudRate"></param>
        /// <param name="dataBits"></param>
        public static void SaveAndInit(string portName, int? baudRate, int? dataBits)
        {
            // Nothing happens until Init has run once, because Setting is null before then.
            if (Setting != null)
            {
                Setting.PortName = portName;
                // Missing values fall back to 9600 baud and 8 data bits; parity is always None.
                Setting.BaudRate = baudRate == null ? 9600 : baudRate.Value;
                Setting.DataBits = dataBits == null ? 8 : dataBits.Value;
                TMS.Client.Utils.SerializeUtils.Save<Models.Settings.ElectronicBalanceSetting>();
                Init();
            }
        }
        /// <summary>
        /// 串口端口数据接受
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Any failure, such as a line shorter than eight characters or a read error, is
            // swallowed and that reading is dropped.
            try
            {
                var port = (SerialPort)sender;
                var data = port.ReadLine();
                // A line is read as one sign character, seven value characters, then the unit. For
                // "- 001.50lb" the value " 001.50" parses to 1.50, the sign makes it -1.50, and
                // "lb" converts it to -0.680 kg after rounding to three decimals.
                var symbol = data.Substring(0, 1);
                var value = data.Substring(1, 7);
                var unit = data.Substring(8).Trim();

                decimal weight = 0;
                if (!decimal.TryParse(value, out weight)) return;

                if (symbol.Equals("-")) weight = 0 - weight;
                if (unit.Equals("lb"))
                {
                    //直接可以磅转换为千克
                    weight = decimal.Round(weight * 0.4535924m, 3);
                }
                // The callback runs on the thread that raises the serial port event, not on the UI
                // thread.
                if (DataReceived != null)
                    DataReceived(weight);
            }
            catch (Exception)
            {
            }
        }


    }
}
