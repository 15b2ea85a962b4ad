/*
 * Builds and sends three requests. WuXueCommand and WuXueLevelCommand both use main command
 * MonDataInfo.GAME_MONSTER_GAMESERVER_M, with sub-commands -1 and 1, while WuXueZhuangBei uses 9
 * and 6. WuXueCommand calls send without a response object, and the other two use sendBlock with a
 * response handler.
 */
using System;
using System.Collections.Generic;
using game.controller;
using PureMVC.Interfaces;
using com.game.net.game.model.response.WuXue;
using game.log;

namespace com.game.net.game.controller.wuxue
{
    public class WuXueCommand : NetBaseCommand
    {
        public override void execute(INotification notification)
        {
            IByteBuffer bytes = getByteBuffer();
            bytes.writeByte(MonDataInfo.GAME_MONSTER_GAMESERVER_M);
            bytes.writeByte(-1);

            // No response object is passed here, so no reply handling is attached.
            getConnect().send(bytes, 2u);
            Log.log("Send WuXue Request");
        }
    }

    class WuXueLevelCommand : NetBaseCommand
    {
        public override void execute(INotification notification)
        {
            IByteBuffer bytes = getByteBuffer();
            bytes.writeByte(MonDataInfo.GAME_MONSTER_GAMESERVER_M);
            bytes.writeByte(1);

            // The body is a List<Object>: [0] a boxed int, [1] a boxed long and [2] a list whose
            // entries are each [int, long]; the unboxing casts need exactly these types.
            List<Object> notices = (List<Object>)notification.Body;
            int diziID = (int)notices[0];
            long onlyID = (long)notices[1];


            List<Object> skillList = (List<Object>)notices[2];
            int skillLevelInfoCount = skillList.Count;

            //SEND DATA
            bytes.writeInt(diziID);
            bytes.writeLong(onlyID);
            // The entry count comes before the pairs. For example, two entries give int, long,
            // count 2, int, long, int, long.
            bytes.writeByte(skillLevelInfoCount);

            for (int idx = 0; idx < skillLevelInfoCount; ++idx)
            {
                List<object> temList = (List<object>)skillList[idx];

                bytes.writeInt((int)temList[0]);
                bytes.writeLong((long)temList[1]);
            }

            getConnect().sendBlock(bytes, new WuXueLevelResponse(), 2u);

            // LOG SOME INFO
            Log.log("Send WuXueLevel Request");
        }
    }

    public class WuXueZhuangBei : NetBaseCommand
    {
        public override void execute(INotification notification)
        {
            IByteBuffer bytes = getByteBuffer();
            bytes.writeByte(9);
            bytes.writeByte(6);


            // The body keys are written in a fixed order (long, int, byte, long, int), which has
            // to match what the server reads.
            Dictionary<string, object> pram = (Dictionary<string, object>)notification.Body;
            bytes.writeLong((long)pram["diziOnlyId"]);

            bytes.writeInt((int)pram["diziId"]);
            bytes.writeByte((int)pram["skillLoc"]);
            bytes.writeLong((long)pram["skillOnlyId"]);

            bytes.writeInt((int)pram["skillId"]);

            getConnect().sendBlock(bytes, new WuXueZhuangBeiResponse(), 2u);
            Log.log("Send WuXueZhuangBei Request");
        }
    }
}
