/*
 * Performs the HTTP login against the configured login server and then fetches the server list.
 * With a "sid" in the body it goes straight to the portal request. Otherwise it first sends the
 * escaped name and password, and a zero state code turns the returned message into the sid. Every
 * reply starts with an int state code in which 0 means success, and WebClient.DownloadData blocks
 * the calling thread until each reply arrives.
 */
using com.game.net;
using game.controller;
using game.log;
using game.model.proxy.roles;
using game.util;
using PureMVC.Interfaces;
using System;
using System.Net;

namespace com.game.net.game.controller.login
{
    public class HttpCheck : NetBaseCommand
    {
        /// <summary>
        /// ip and prot read IPConfig on every access, so a config change applies to the next
        /// request.
        /// </summary>
        public static string ip { get { return IPConfig.getSelf().loginIp; } }

        public static string prot { get { return IPConfig.getSelf().loginPort; } }
        public HttpCheck()
        {
        }

        public override void execute(INotification notification)
        {
            Dictionary dic = notification.Body as Dictionary;
            WebClient webClient = new WebClient();

            if (dic.ContainsKey("sid"))
            {
                string url = "http://" + ip + ":" + prot + "/erating/portal?sid=" + dic["sid"];
                ConnectServerList(webClient, url);
            }
            else
            {
                string head = "http://" + ip + ":" + prot + "/erating/simple/login?";
                // Uri.EscapeDataString percent-encodes both values, so a character such as & or a
                // space cannot split the query; "a b" becomes "a%20b".
                string url = head + "name=" + Uri.EscapeDataString(Convert.ToString(dic["realName"])) + "&password=" + Uri.EscapeDataString(Convert.ToString(dic["password"])) + "&platform=511";
                byte[] bytes = webClient.DownloadData(url);
                IByteBuffer byteBuffer = ByteBufferFactory.getNewByteBuffer(bytes.Length);
                byteBuffer.writeBytes(bytes, 0, bytes.Length);
                int stateCode = byteBuffer.readInt();
                string message = byteBuffer.readUTF();

                if (stateCode == 0)
                {
                    byteBuffer.Clear();
                    head = "http://" + ip + ":" + prot + "/erating/portal?sid=" + message;
                    ConnectServerList(webClient, head);
                }
                else
                {
					// A nonzero state code shows the message in a system window and stops without
					// requesting the server list.
					NoticeManager.sendSysWindow(new LanguageData(){contLast="登录失败信息 ： "+message});
					Log.log("登录失败信息 ： " + message);
                }
                bytes = null;
                byteBuffer.Clear();
            }
            webClient.Dispose();
        }

        private void ConnectServerList(WebClient webClient, string url)
        {
            byte[] bytes = webClient.DownloadData(url);

            IByteBuffer byteBuffer = ByteBufferFactory.getNewByteBuffer(bytes.Length);
            byteBuffer.writeBytes(bytes, 0, bytes.Length);
            int stateCode = byteBuffer.readInt();
           
            if (stateCode == 0)
            {
                this.GetServerList(byteBuffer);
            }
            else
            {
                Log.log("读取服务器列表失败");
            }
        }

        private void GetServerList(IByteBuffer buffer)
        {
            int len = buffer.readInt();
        }
    }
}
