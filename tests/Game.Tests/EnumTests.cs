using System.Linq;
using com.game.net;
using game.facade;
using game.facade.net;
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
        /// The guild button's reply for a player in no guild (role id -1) opens the join-or-create
        /// dialog, and its Join asks for the first page of the guild list.
        /// </summary>
        [Fact]
        public void GuildReplyWithoutAGuildOffersJoinWhichAsksForTheFirstListPage()
        {
            GameRun.RecordingConnect connect = GameRun.RecordGameConnection();
            NetFacade net = NetFacade.GetInstance();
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
                Assert.Equal(GameRun.Bytes(b => { b.writeByte(53); b.writeByte(0); }), connect.Sent.Single());

                IByteBuffer reply = ByteBufferFactory.getNewByteBuffer();
                reply.writeInt(-1);
                connect.Responses[0].onSuccess(reply);
                dialogs.transform.Find("JuntuanTips(Clone)/SelectTips/ButtonJoin").gameObject.SendMessage("OnClick");

                Assert.Equal(GameRun.Bytes(b => { b.writeByte(53); b.writeByte(2); b.writeInt(1); }), connect.Sent[1]);
            }
            finally
            {
                if (added) pop.RemoveMediator(Mediator.NAME);
            }
        }
    }
}
