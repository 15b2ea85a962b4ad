using System;
using PureMVC.Patterns;
using game.facade;
using game.model.proxy;
using game.model.proxy.txts;
using game.util;
using game.facade.data;
using UnityEngine;

namespace game.model.config
{
    /// <summary>
    /// A server address row from "netip", keyed by "camp_line". For example, camp 2 and line 3 give
    /// the key "2_3".
    /// </summary>
    public class NetIp
    {
        public string ip;
        public int port;
        public int camp;
        public int line;

        public NetIp(string ip, int port, int camp, int line)
        {
            this.ip = ip;
            this.port = port;
            this.camp = camp;
            this.line = line;
        }

        protected static bool inited = false;
        protected static Dictionary ipPool = new Dictionary();

        public static NetIp getInstance(string id)
        {
            if (!inited)
            {
                initData();
            }
            if (ipPool[id] == null)
            {
                return null;
            }
            return ipPool[id] as NetIp;
        }

        protected static void initData()
        {
            if (inited)
            {
                return;
            }
            TxtsProxy TxtData= Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data as TxtsProxy ;
            string[][]  data = TxtData.GetData("netip");
            inited = true;
            for (int i = 2, n = data.Length; i < n; i++)
            {
                // Columns 0 to 3 hold ip, port, camp and line. The key uses the raw text of
                // columns 2 and 3, so "02" and "2" produce different keys.
                ipPool[(data[i][2] + "_" + data[i][3])] = new NetIp(data[i][0], Convert.ToInt32(data[i][1]), Convert.ToInt32(data[i][2]), Convert.ToInt32(data[i][3]));
            }
        }

        /// <summary>
        /// Returns the ip and port of the requested line, otherwise line 1 of the same camp,
        /// otherwise an empty dictionary.
        /// </summary>
        public static Dictionary getLineFrame(int camp, int line)
        {
            Dictionary reDic = new Dictionary();
            if (NetIp.getInstance(camp + "_" + line) != null)
            {
                reDic["ip"] = NetIp.getInstance(camp + "_" + line).ip;
                reDic["port"] = NetIp.getInstance(camp + "_" + line).port;
            }
            else if (NetIp.getInstance(camp + "_" + 1) != null)
            {
                reDic["ip"] = NetIp.getInstance(camp + "_" + 1).ip;
                reDic["port"] = NetIp.getInstance(camp + "_" + 1).port;
            }
            return reDic;
        }

    }
}
