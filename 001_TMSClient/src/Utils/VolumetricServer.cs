using System;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;

namespace TMS.Client.Utils
{
    public class VolumetricServer
    {
        static Socket socketWatch;
        static Socket socketSend;

        public Handle handle;

        /// <summary>
        /// SizeCountingHelper uses the same default port, so only one of the two can bind it at a
        /// time.
        /// </summary>
        private int myProt = 11211;   //端口
        private IPAddress ip = IPAddress.Parse("127.0.0.1");

        public VolumetricServer()
        {
            Start();
        }

        //创建连接
        public void Start()
        {
            // If any TCP listener on this port is active, on any address, Start returns without
            // creating socketWatch.
            if (PortIsUse(myProt))
            {
                return;
            }
            socketWatch = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint point = new IPEndPoint(ip, myProt);
            socketWatch.Bind(point);
            Console.WriteLine("listen success!");
            socketWatch.Listen(10);
        }

        //查看端口是否被占用
        public bool PortIsUse(int port)
        {
            bool isUse = false;
            IPGlobalProperties iproperties = IPGlobalProperties.GetIPGlobalProperties();
            // Only listening endpoints are checked, and only by port number; the address is
            // ignored.
            IPEndPoint[] ipeList = iproperties.GetActiveTcpListeners();
            foreach (IPEndPoint ipe in ipeList)

            {

                if (ipe.Port == port)

                {

                    isUse = true;

                    break;

                }

            }

            return isUse;
        }

        //关闭服务器
        public void ShutDownServer()
        {
            if (PortIsUse(myProt))
            {
                // Errors are swallowed, for example when no client has connected yet and
                // socketSend is null.
                try
                {
                    socketSend.Shutdown(SocketShutdown.Both);
                    socketSend.Close();
                }
                catch (Exception ex)
                {

                }
            }
        }

        //重启服务器
        public void RestartServer()
        {
            ShutDownServer();
            Start();
        }

        //监听客户端来的请求
        public void StartListen()
        {
            Thread th = new Thread(Listen);
            th.IsBackground = true;
            // StartListen must follow a Start that created socketWatch. If Start returned early,
            // Listen receives null, its Accept call throws, and the thread ends without notice.
            th.Start(socketWatch);
        }

        private void Listen(object o)
        {
            try
            {
                var serverSocket = o as Socket;
                while (true)//持续不断监听客户端发来的请求  
                {
                    // Each accept overwrites the shared socketSend, which only ShutDownServer
                    // uses; each receive thread replies on its own client's socket.
                    socketSend = serverSocket.Accept();
                    Console.WriteLine(socketSend.RemoteEndPoint + ":connect success!");

                    Thread th = new Thread(Received);
                    th.IsBackground = true;
                    th.Start(socketSend);
                }
            }
            catch (Exception) { }
        }

        //接受数据
        private void Received(object o)
        {
            Socket socketSend = o as Socket;
            try
            {
                while (true)
                {
                    //定义一个10K的缓存区  
                    byte[] arrServerRecMsg = new byte[1024 * 10];
                    //将接受到的数据存入到输入流，并返回真正接受到的数据长度 
                    int length = socketSend.Receive(arrServerRecMsg);
                    if (length == 0)
                    {
                        // 断开连接
                        break;
                    }
                    // Each Receive result is handled as one whole message with no length prefix:
                    // the handle delegate gets whatever a single read returned, up to 10240 bytes,
                    // decoded as UTF-8.
                    string strSRecMsg = Encoding.UTF8.GetString(arrServerRecMsg, 0, length);
                    Console.WriteLine(socketSend.RemoteEndPoint + ":" + strSRecMsg);

                    // handle must be assigned before clients send data. A true result sends code
                    // 200 and false sends code 401, both as JSON on the same socket.
                    var isSuccess = handle(strSRecMsg);

                    if (isSuccess)
                    {
                        var data = new { code = 200, msg = "接收成功" };
                        Send(socketSend, JsonConvert.SerializeObject(data));
                    }
                    else
                    {
                        var data = new { code = 401, msg = "输入数据有误" };
                        Send(socketSend, JsonConvert.SerializeObject(data));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error, including a null handle or a failed send, ends this client's loop and
                // closes its socket.
                Console.WriteLine(ex.Message);
                try
                {
                    socketSend.Shutdown(SocketShutdown.Both);
                    socketSend.Close();
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// 回复信息
        /// </summary>
        /// <param name="str"></param>
        private static void Send(Socket client, string str)
        {
            byte[] arrServerSendMsg = Encoding.UTF8.GetBytes(str);
            client.Send(arrServerSendMsg);
        }

        /// <summary>
        /// A true result marks the message as accepted and selects the 200 reply over the 401 one.
        /// </summary>
        public delegate bool Handle(string str);
    }
}
