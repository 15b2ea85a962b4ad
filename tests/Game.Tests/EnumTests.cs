using System;
using System.Collections.Generic;
using System.Linq;
using com.game.net;
using game.facade;
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using game.net;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Screens and commands that name an enum's members differently: what the screen sends and
    /// what it switches on must be the member the command and the reply mean.
    /// </summary>
    [Collection("Game")]
    public class EnumTests
    {
        /// <summary>
        /// Stands in the game connection's slot: keeps each request and its response object.
        /// </summary>
        private sealed class RecordingConnect : IConnectListener
        {
            public readonly List<byte[]> Sent = new List<byte[]>();
            public readonly List<IResponse> Responses = new List<IResponse>();

            public void sendBlock(IByteBuffer data, IResponse response)
            {
                Sent.Add(data.getRawBytes().Take(data.Length()).ToArray());
                Responses.Add(response);
            }

            public void send(IByteBuffer data) { sendBlock(data, null); }
            public void connectionOpened(IConnect netconnection) { }
            public void connectionClosed(IConnect netconnection) { }
            public void connectionError(IConnect netconnection, string msg) { }
            public void messageArrived(IConnect netconnection, IByteBuffer data) { }
            public void connectToServer(string host, int port) { }
            public void close() { }
            public void setCodeKit(ICodeKit c) { }
            public void update() { }
            public int setConnectKey() { return 0; }
            public void setConnectKey(int key) { }
        }

        private static byte[] Bytes(Action<IByteBuffer> write)
        {
            IByteBuffer buffer = ByteBufferFactory.getNewByteBuffer();
            write(buffer);
            return buffer.getRawBytes().Take(buffer.Length()).ToArray();
        }

        /// <summary>
        /// The guild button's reply for a player in no guild (role id -1) opens the join-or-create
        /// dialog, and its Join asks for the first page of the guild list.
        /// </summary>
        [Fact]
        public void GuildReplyWithoutAGuildOffersJoinWhichAsksForTheFirstListPage()
        {
            NetFacade net = NetFacade.GetInstance();
            if (!net.HasProxy(ProxyName.GAMESERVER_PROXY))
            {
                net.SendNotification(NetFacadeCMD.INIT_NET_C, new[] {
                    "<root><server1/><serverId>3</serverId><gameId>4</gameId><errorForward/></root>",
                    "<root><chongZhiId>1</chongZhiId></root>" });
            }
            RecordingConnect connect = new RecordingConnect();
            ((GameConnectServer)net.RetrieveProxy(ProxyName.GAMESERVER_PROXY)).regiestConnect(2, connect);
            if (Loading.Instance == null) new GameObject("Loading").AddComponent<Loading>();
            if (DelayManager.instance == null) new GameObject("DelayManager").AddComponent<DelayManager>();
            new GameObject("GUIManage").AddComponent<GUIManage>();
            GameObject dialogs = new GameObject("TanChuKuang");
            dialogs.AddComponent<TanChuKuangControl>();
            dialogs.SetActive(false);
            IFacade pop = Facade.GetInstance(GameFacade.POP_FACADE);
            bool added = !pop.HasMediator(Mediator.NAME);
            if (added) pop.RegisterMediator(new PopControl());
            try
            {
                net.SendNotification("JUNTUAN_MANAGE", new Dictionary { { "type", JunTuanType.OpenJuntuan } });
                Assert.Equal(Bytes(b => { b.writeByte(53); b.writeByte(0); }), connect.Sent.Single());

                IByteBuffer reply = ByteBufferFactory.getNewByteBuffer();
                reply.writeInt(-1);
                connect.Responses[0].onSuccess(reply);
                dialogs.transform.Find("JuntuanTips(Clone)/SelectTips/ButtonJoin").gameObject.SendMessage("OnClick");

                Assert.Equal(Bytes(b => { b.writeByte(53); b.writeByte(2); b.writeInt(1); }), connect.Sent[1]);
            }
            finally
            {
                if (added) pop.RemoveMediator(Mediator.NAME);
            }
        }
    }
}
