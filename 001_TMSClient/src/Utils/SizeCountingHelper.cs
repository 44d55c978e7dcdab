/*
 * Runs a TCP server that receives measurement results as length-prefixed JSON, parses each one
 * into SizeCountingData and passes it to the static DataReceived callback. Start binds to IP and
 * Port and accepts clients on a listener thread, giving each client its own receive thread.
 * Sockets and threads are kept in lists so that Stop can close and abort them all.
 * StatusChangeEvent reports true after a successful start and false after every Stop. All state is
 * static, so one server runs per process, and IP and Port must be set before Start to take effect.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows;
using TMS.Utils;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 量方控制类
    /// </summary>
    public class SizeCountingHelper
    {
        /// <summary>
        /// 操作日志
        /// </summary>
        static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 回调函数
        /// </summary>
        public static Action<SizeCountingData> DataReceived { get; set; }
        /// <summary>
        /// 状态变更事件
        /// </summary>
        public static Action<bool> StatusChangeEvent { get; set; }


        /// <summary>
        /// 服务端socket
        /// </summary>
        static Socket _serverSocket = null;
        /// <summary>
        /// 监听线程
        /// </summary>
        static Thread _listenThread = null;
        /// <summary>
        ///是否已经启动
        /// </summary>
        static bool _status = false;
        /// <summary>
        /// 接收线程列表
        /// </summary>
        static List<Thread> _receiveThreadList = new List<Thread>();
        /// <summary>
        /// socket日志
        /// </summary>
        static List<Socket> _socketList = new List<Socket>();
        /// <summary>
        /// 已经启动
        /// </summary>
        public static bool IsStarted
        {
            get { return _status; }
        }

        /// <summary>
        /// 已经停止
        /// </summary>
        public static bool IsStoped
        {
            get { return !_status; }
        }

        /// <summary>
        /// IP
        /// </summary>
        static string _ip = "127.0.0.1";
        public static string IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// Port
        /// </summary>
        static int _port = 11211;
        public static int Port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// 启动
        /// </summary>
        public static void Start()
        {
            // Start is ignored while the server is running. IPAddress.Parse sits outside the try,
            // so an invalid IP throws to the caller without changing any state.
            if (_status) return;
            IPAddress ipaddress = IPAddress.Parse(IP);
            _serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                _serverSocket.Bind(new IPEndPoint(ipaddress, Port));  //绑定IP地址（本机）与端口
                // The argument is the backlog of pending connections waiting for Accept, not a
                // limit on connected clients.
                _serverSocket.Listen(10);    //设置最大连接数
                                             //开线程去建立通信
                _listenThread = new Thread(() =>
                {
                    try
                    {
                    while (true)
                    {
                        // Accept blocks until a client connects; when Stop closes the server
                        // socket it throws, which ends this loop through the catch below.
                        Socket socket = _serverSocket.Accept();
                        //先回复客户端

                        byte[] msg = Encoding.UTF8.GetBytes("服务端发送信息");
                        // The greeting's byte count is encoded as a 4-byte integer in the
                        // machine's byte order and sent after the greeting itself.
                        byte[] msgSize = BitConverter.GetBytes(msg.Length);
                        socket.Send(msg);
                        socket.Send(msgSize);

                        //开线程去（不断）监听这个客户端
                        Thread threadReceive = new Thread(() =>
                        {
                            Receive(socket);
                        });

                        threadReceive.Start();
                        //缓存线程和连接，防止丢失
                        _receiveThreadList.Add(threadReceive);
                        // Both lists are read only by Stop, which closes each socket and aborts
                        // each thread.
                        _socketList.Add(socket);
                    }
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug("监听线程结束:" + ex.Message);
                    }
                });
                _listenThread.Start();

                // Status is set only after the listener thread has started, so a bind or listen
                // failure leaves it false and the catch calls Stop to reset everything.
                _status = true;
                if (StatusChangeEvent != null)
                {
                    StatusChangeEvent(true);
                }
                _logger.Debug("监听服务已经启动");
            }
            catch
            {
                _logger.Debug("监听异常");
                Stop();
            }
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        public static void Stop()
        {
            // Stop also runs when Start never succeeded. Each step ignores its own errors so the
            // later steps still run, and closing the server socket first unblocks Accept.
            try
            {
                if (_serverSocket != null)
                {
                    _serverSocket.Close();
                    _serverSocket.Dispose();
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                _serverSocket = null;
            }

            try
            {
                if (_listenThread != null && _listenThread.IsAlive)
                {
                    _listenThread.Abort();
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                _listenThread = null;
            }


            foreach (var item in _socketList)
            {
                try
                {
                    item.Close();
                }
                catch (Exception ex)
                {

                }
            }
            _socketList.Clear();

            foreach (var item in _receiveThreadList)
            {
                try
                {
                    if (item.IsAlive)
                        item.Abort();
                }
                catch (Exception ex)
                {

                }
            }
            _receiveThreadList.Clear();

            // StatusChangeEvent(false) is raised even if the server was not running.
            _status = false;
            if (StatusChangeEvent != null)
            {
                StatusChangeEvent(false);
            }
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="socket"></param>
        private static void Receive(Socket socket)
        {
            _logger.Debug("新客户端接入，开始接收数据");
            try
            {
                /*
                 *数据样式协议
                 *4个字节长度(数据部分长度)
                 *xxx 数据部分（被获取的json格式数据）
                 */
                while (true)
                {
                    //1 先解析数据总长度，已存入到arrMsgText
                    byte[] arrMsgText = new byte[4];
                    if (socket.Receive(arrMsgText) == 0)
                        break;
                    // BitConverter reads the prefix in the machine's byte order, which is
                    // little-endian on x86 and x64, so bytes 10 00 00 00 mean 16 bytes follow.
                    int length = BitConverter.ToInt32(arrMsgText, 0);
                    _logger.Debug("数据长度:" + length);

                    System.IO.MemoryStream stream = new System.IO.MemoryStream();
                    byte[] buffer = new byte[1024 * 10];
                    // The body is read in chunks of at most 10240 bytes until the announced length
                    // is used up, so a 25000-byte body needs at least three reads of up to 10240,
                    // 10240 and 4520 bytes. If the peer closes mid-body, the partial bytes are
                    // still decoded.
                    while (length > 0)
                    {
                        int count = socket.Receive(buffer, 0, Math.Min(length, buffer.Length), SocketFlags.None);
                        if (count == 0)
                            break;

                        stream.Write(buffer, 0, count);
                        length = length - count;
                    }

                    var data = stream.ToArray();
                    var result = Encoding.UTF8.GetString(data, 0, data.Length);

                    _logger.Debug("接收客户端数据:" + result);
                    //2 解析数据部分
                    //把数据部分响应回去客户端
                    if (DataReceived != null)
                    {
                        try
                        {
                            
                            _logger.Debug("转viewModel:" + JSON.Deserialize<SizeCountingData>(result));
                            var viewModel = JSON.Deserialize<SizeCountingData>(result);
                            // The callback runs on a new thread so that it does not hold up the
                            // receive loop, and handlers that touch the UI must marshal to it. A
                            // parse failure is logged and the loop moves on to the next message.
                            new Thread(() => DataReceived(viewModel)).Start();
                        }
                        catch (Exception ex)
                        {
                            _logger.Info(ex.Message);
                        }
                    }
                }
                // Reached when the client closes cleanly, which shows up as a zero-byte read of
                // the length prefix.
                socket.Close();
            }
            catch (Exception ex)
            {
                // Socket errors, including those caused by Stop closing this socket, end the loop
                // and close the connection.
                var msg = ex.Message;
                _logger.Debug("释放当前客户端连接异常信息：" + ex.Message);
                try
                {
                    socket.Close();
                }
                catch (Exception ex_)
                {

                }
            }
        }
    }
}
