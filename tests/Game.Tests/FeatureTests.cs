using System;
using System.Collections.Generic;
using System.Linq;
using com.game.common.game.model.vo.equip;
using com.game.net;
using game.facade.data;
using game.model.proxy;
using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// Feature screens as senders: a click on the screen reaches the registered command, which
    /// writes what the request must carry, and the reply comes back to the screen through its
    /// mediator. The game connection is a recorder, so the requests are read before framing.
    /// </summary>
    [Collection("Game")]
    public class FeatureTests
    {
        /// <summary>
        /// The net layer as the program sets it up, the recorder in the game connection's slot, a
        /// player record, and the popup-layer pieces the screens talk to.
        /// </summary>
        private static GameRun.RecordingConnect Start(SchoolInfoVO school)
        {
            GameRun.RecordingConnect connect = GameRun.RecordGameConnection();
            ((HeroPlayerInfoProxy)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO)).setData(school);
            if (FountController.GetSelf().fountInfos == null)
            {
                FountController.GetSelf().init(new string[0]);
            }
            if (Loading.Instance == null)
            {
                new GameObject("Loading").AddComponent<Loading>();
            }
            if (SystemInfoControl.Instance == null)
            {
                ((GameObject)Object.Instantiate(Resources.Load("UI/SystemInfo"))).GetComponent<SystemInfoControl>();
            }
            return connect;
        }

        private static SchoolInfoVO School()
        {
            SchoolInfoVO school = new SchoolInfoVO();
            school.goodsList = new Dictionary<int, game.model.vo.goods.GoodsVO>();
            school.diZiList = new Dictionary<int, HeroPlayerInfoVO>();
            return school;
        }

        /// <summary>
        /// Registers a mediator the way PopControl.init does, once.
        /// </summary>
        private static void Listen(string facade, IMediator mediator)
        {
            IFacade f = Facade.GetInstance(facade);
            if (!f.HasMediator(mediator.MediatorName))
            {
                f.RegisterMediator(mediator);
            }
        }

        private static void Click(Transform root, string path)
        {
            root.Find(path).gameObject.SendMessage("OnClick");
        }

        private static IByteBuffer Reply(Action<IByteBuffer> write)
        {
            IByteBuffer buffer = ByteBufferFactory.getNewByteBuffer();
            write(buffer);
            return buffer;
        }

        [Fact]
        public void XiuLianListsTheTechniquesFromTheReplyAndCultivatesTheChosenOne()
        {
            if (XiuLianConfigData.getSelf().getXiiuLianDataDic(70901) == null)
            {
                XiuLianConfigData.getSelf().init(new[] { "id", "head", "70901\tname\ticon\tdesc\tget\t1\t-1\tbonus\t10\t5\t3\tqiXue\tmore" });
            }
            Listen("XiuLian_Facade", new XiuLianMeDiator("XiuLianBiao"));
            SchoolInfoVO school = School();
            HeroPlayerInfoVO hero = new HeroPlayerInfoVO { showId = 10901, id = 55L };
            hero.diziXiuLian.xinQing = 2;
            school.diZiList[hero.showId] = hero;
            school.ShengWang = 20;
            GameRun.RecordingConnect connect = Start(school);

            Transform tab = ((GameObject)Object.Instantiate(Resources.Load("UI/diziAboutUI"))).transform.Find("DiZiXiuLianUI");
            tab.GetComponent<XiuLianControl>().ChangeRole(hero);
            Assert.Equal(GameRun.Bytes(b => { b.writeByte(9); b.writeByte(21); }), connect.Sent.Single());

            // One learnable technique in the reply becomes one row.
            connect.Responses[0].onSuccess(Reply(b => { b.writeByte(1); b.writeInt(70901); b.writeBoolean(true); }));
            Click(tab, "DraggablePanel/UIGrid/XiuLianItem_70901");

            // The technique costs 3 mood: with 2 nothing leaves.
            Click(tab, "ButtonXiuLian");
            Assert.Single(connect.Sent);
            hero.diziXiuLian.xinQing = 5;
            Click(tab, "ButtonXiuLian");
            Assert.Equal(GameRun.Bytes(b => { b.writeByte(9); b.writeByte(22); b.writeInt(10901); b.writeLong(55L); b.writeInt(70901); b.writeInt(0); }), connect.Sent[1]);
        }
    }
}
