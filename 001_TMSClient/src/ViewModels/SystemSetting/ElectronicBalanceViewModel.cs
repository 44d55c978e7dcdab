/*
 * Settings screen for a serial-port electronic scale. Test and Save pass the chosen port and baud
 * rate, with 8 as the third argument, to ElectronicBalanceSerialPort.SaveAndInit. Every reading
 * raised by that class's DataReceived event goes to Receive, which shows the weight and sets
 * IsWorking. A one-second timer clears IsWorking again once readings stop. Config shows the active
 * setting as "port|baud".
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Interop;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.SystemSetting
{
    public class ElectronicBalanceViewModel : NotificationObject
    {
        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }

        /// <summary>
        /// 测试
        /// </summary>
        public DelegateCommand TestCommand { get; private set; }

        private string _portName;
        private int? _baudRate;
        private decimal _weight;
        private string _config;

        /// <summary>
        /// 串口列表
        /// </summary>
        public string[] SerialPortList
        {
            get
            {
                // Reads the ports present on the machine each time the list is bound, so a newly
                // plugged port appears on the next read.
                return SerialPort.GetPortNames();
            }
        }

        /// <summary>
        /// 波特率
        /// </summary>
        public string[] BaudRateList
        {
            get
            {
                return new string[] { "9600", "4800", "2400", "1200" };
            }
        }

        /// <summary>
        /// 电子秤规格
        /// </summary>
        public string[] SpecificationList
        {
            get
            {
                return new string[] { "RS_232" };
            }
        }
        /// <summary>   
        /// 串口
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set { _portName = value; RaisePropertyChanged("PortName"); }
        }
        /// <summary>
        /// 波特率
        /// </summary>
        public int? BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; RaisePropertyChanged("BaudRate"); }
        }
        /// <summary>
        /// 测试重量
        /// </summary>
        public decimal Weight
        {
            get { return _weight; }
            set { _weight = value; RaisePropertyChanged("Weight"); }
        }
        /// <summary>
        /// config
        /// </summary>
        public string Config
        {
            get { return _config; }
            set { _config = value; RaisePropertyChanged("Config"); }
        }
        /// <summary>
        /// 是否开启中
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set { _isWorking = value; RaisePropertyChanged("IsWorking"); }
        }

        //是否在工作中
        private bool _isWorking = false;
        //振荡时间
        private DateTime _lastTime = DateTime.Now;

        public ElectronicBalanceViewModel()
        {
            SaveCommand = new DelegateCommand(Save);
            TestCommand = new DelegateCommand(Test);
            // System.Timers.Timer fires every 1000 ms on a thread-pool thread, so TimerElapsed
            // sets IsWorking off the UI thread.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Elapsed += new System.Timers.ElapsedEventHandler(TimerElapsed);
            timer.Interval = 1000;
            timer.AutoReset = true;
            timer.Enabled = true;
            // Every weight the scale sends is routed to Receive.
            ElectronicBalanceSerialPort.DataReceived += new System.Action<decimal>(Receive);
            // 显示已保存的设置
            if (ElectronicBalanceSerialPort.Setting != null)
            {
                PortName = ElectronicBalanceSerialPort.Setting.PortName;
                BaudRate = ElectronicBalanceSerialPort.Setting.BaudRate;
                // For example, port COM3 at 9600 baud is shown as "COM3|9600".
                Config = PortName + "|" + BaudRate;
            }
        }

        /// <summary>
        /// 接受方法
        /// </summary>
        /// <param name="weight"></param>
        public void Receive(decimal weight)
        {
            this.Weight = weight;
            this.Config = ElectronicBalanceSerialPort.Setting.PortName + "|" + ElectronicBalanceSerialPort.Setting.BaudRate;
            if (!IsWorking)
            {
                IsWorking = true;
            }
            // Stamps the time of the latest reading; TimerElapsed compares against it.
            _lastTime = DateTime.Now;
        }

        private void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //取时间差判断是否在工作中
            var interval = DateTime.Now.Subtract(_lastTime);
            // Elapsed time is built from the Seconds and Milliseconds parts. For example, 1.2 s
            // since the last reading gives 1000 + 200 = 1200, which is above 1000, so IsWorking
            // turns false.
            if (interval.Seconds * 1000 + interval.Milliseconds > 1000)
            {
                IsWorking = false;
            }
        }

        public void Test()
        {
            // Test runs only when both a port and a baud rate are chosen; otherwise it does
            // nothing.
            if (PortName != null && BaudRate != null)
            {
                try
                {
                    ElectronicBalanceSerialPort.SaveAndInit(PortName, BaudRate, 8);
                    // Config is refreshed from the saved setting, so it shows what SaveAndInit
                    // stored.
                    this.Config = ElectronicBalanceSerialPort.Setting.PortName + "|" + ElectronicBalanceSerialPort.Setting.BaudRate;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        public void Save()
        {
            try
            {
                // Save passes the current values without checking them first; any exception from
                // SaveAndInit is shown as a message.
                ElectronicBalanceSerialPort.SaveAndInit(PortName, BaudRate, 8);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
