/*
 * Loads UDP targets for a broadcast graphics system into the shared wtUDPUrlList and sends text
 * messages to them. GetWTUDPUrl must run first to fill the list. SendBroadcastToWTTVG then walks
 * that list on a background task. For each matching entry it splits the "host:port" url and sends
 * the text as one UTF-8 datagram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using SelreLin.Communication.OVR.Context;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// 获取摄影udp 接口地址
        /// </summary>
        public void GetWTUDPUrl()
        {
            // Each row's url and supplier columns become one WTUDPUrl appended to wtUDPUrlList;
            // calling this again appends the same rows a second time.
            var dt = _functionManagerService.GetWTUDPUrl();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var isDefult = false;
                var url = dt.Rows[i]["url"].ToString();
                var supplier = dt.Rows[i]["supplier"].ToString();
                // The flag is set to true for every row, so every loaded entry passes the isEnable
                // checks below.
                isDefult = true;
                WTUDPUrl w = new WTUDPUrl { url = url, supplier = supplier, isEnable = isDefult };
                wtUDPUrlList.Add(w);
            }

            foreach(var item in wtUDPUrlList)
            {
                Console.WriteLine(item.desc);
                Console.WriteLine(item.url);
                Console.WriteLine(item.supplier);
                Console.WriteLine(item.isEnable);
            }

            if(wtUDPUrlList.Count > 0)
            {
                foreach(var item in wtUDPUrlList)
                {
                    if (item.isEnable)
                    {
                        string ip = item.url.Contains(":") ? item.url.Remove(item.url.IndexOf(':')) : item.url;
                        // 从URL中获取最后一个":"后面的字符串部分，如果没有":"则取整个URL
                        string port = item.url.Split(':').LastOrDefault()?.Trim();

                        if(ip != null && port != null)
                        {
                            Console.WriteLine(ip);
                            Console.WriteLine(port);
                            if (ip != "localhost")
                            {

                            }
                        }
                    }
                }
            }

        }


        /// <summary>
        /// 通过UDP向WT转播图文系统发送比赛信息
        /// </summary>
        /// <param name="sendInfo"></param>
        public void SendBroadcastToWTTVG(string sendInfo)
        {
            // The client is created on the calling thread and used only inside the task, so this
            // method returns before any datagram is sent.
            UdpClient udpClient = new UdpClient();
            // 创建并启动一个新的任务来执行发送UDP消息的操作
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // 循环遍历数据库中渠道url表里监听的端口，实现一次发送给不同ip，不同端口
                    foreach (var item in wtUDPUrlList)
                    {
                        // Only entries whose supplier is exactly "WT" receive the message.
                        if (item.isEnable && item.supplier == "WT")
                        {
                            string ip = item.url.Contains(":") ? item.url.Remove(item.url.IndexOf(':')) : item.url;
                            // 从URL中获取最后一个":"后面的字符串部分，如果没有":"则取整个URL
                            string port = item.url.Split(':').LastOrDefault()?.Trim();
                            if (ip != null && port != null)
                            {
                                Console.WriteLine(ip + "--" + port + "--" + sendInfo);
                                // "localhost" is skipped before IPAddress.Parse, which accepts
                                // only literal addresses, not host names.
                                if (ip != "localhost")
                                {
                                    // If the url has no colon, port holds the whole url and
                                    // int.Parse throws.
                                    IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), int.Parse(port));
                                    byte[] sendBytes = Encoding.UTF8.GetBytes(sendInfo);
                                    udpClient.Send(sendBytes, sendBytes.Length, remoteEndPoint);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception on one entry ends the loop, so the remaining entries get
                    // nothing, and the error is only printed.
                    Console.WriteLine("Error: " + ex.Message);
                }
            });
        }

    }
}
