/*
 * Claims the reward for a completed big level by writing "bigid" as an int and "dflevel" as a
 * byte, sent on connection 2. The "callback" entry is cast directly, so a value of the wrong type
 * throws InvalidCastException here, while a null passes and the response then skips the call.
 */
using com.game.net;
using game.controller;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.game.net.game.controller.guanQia
{
    /**
     * 领取领完大关卡的奖励
     */
    public class ManxingLingquJiangliCommand : NetBaseCommand
    {
        public ManxingLingquJiangliCommand()
        {
        }

        public override void execute(INotification notification)
        {
            Dictionary dic = notification.Body as Dictionary;
            IByteBuffer data = this.getByteBuffer();

            data.writeByte(MonDataInfo.GAME_SCENE_GAMESERVER_M);
            data.writeByte(5);
            data.writeInt((int)dic["bigid"]);
            data.writeByte((int)dic["dflevel"]);
            this.getConnect().sendBlock(data, new ManxingLingquJiangliResponse((Action<Boolean>)dic["callback"]), 2u);
        }
    }
}
