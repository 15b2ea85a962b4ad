/*
 * Sends a round purchase for one small level on connection 2 after showing the loading overlay,
 * writing "bigid" as an int, "nandu" as a byte and "smallid" as an int. The whole dictionary goes
 * to BuyAttCountResponse, which checks the echoed ids against it and reads "index" from it, so
 * callers must supply "index" too.
 */
using com.game.net;
using game.controller;
using game.facade;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

namespace com.game.net.game.controller.guanQia
{
    /**
     * 增肌体力 免死
     */
    public class BuyAttCountCommand : NetBaseCommand
    {
        public BuyAttCountCommand()
        {
        }

        public override void execute(INotification notification)
        {
            Dictionary dic = notification.Body as Dictionary;
            IByteBuffer byteBuff = this.getByteBuffer();
            byteBuff.writeByte(MonDataInfo.GAME_SCENE_GAMESERVER_M);
            byteBuff.writeByte(4);

            // The (int) casts unbox, so each value must be a boxed int; a long or a string throws
            // InvalidCastException.
            byteBuff.writeInt((int)dic["bigid"]);
            byteBuff.writeByte((int)dic["nandu"]);
            byteBuff.writeInt((int)dic["smallid"]);
            Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
            this.getConnect().sendBlock(byteBuff, new BuyAttCountResponse(dic), 2u);
        }
    }
}
