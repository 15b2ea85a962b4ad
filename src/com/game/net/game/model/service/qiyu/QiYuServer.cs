/*
 * Decodes QiYu broadcasts for three features: subtype 6 carries a level and state, 5 a sign-in
 * entry, and 2 a pair of bytes. Each becomes the "data" of a QIYU_FRUSH notification whose "type"
 * comes from a feature-specific enum, sent after hiding the loading indicator. Other subtypes are
 * logged on arrival and then ignored.
 */
using game.facade;
using game.log;
using System.Collections.Generic;
using game.util;
using PureMVC.Patterns;
using PopCMD = game.facade.pop.POPFacadeCMD;


namespace com.game.net.game.model.service.qiyu
{
    public class QiYuServer:IService
    {
      

       

        public void processMessage(IByteBuffer data)
        {
            Log.log("++++++++++++++++++++++shoudao qiyuserver");
            int id = data.readByte();
            switch (id) {
                case 6:
                    Log.log("++++++++++++++++shodao 666666666666666666666666666666666666666");
                    int lvl = data.readShort();
                    int state = data.readByte();
                    // Packed as a two-element int array, with index 0 holding the short-read level
                    // and index 1 the state byte.
                    int[] receive = new int[] {lvl ,state };
                    // Dictionary here resolves to game.util.Dictionary through the using
                    // directive, because the generic System type needs type arguments.
                    Dictionary dic = new Dictionary();
                    dic["type"] = QyLevelUpType.Brocast;
                    dic["data"] = receive;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic);
                    Log.log("lv:"+lvl);
                    Log.log("state:" + state);
                    break;
                case 5:
                    SignInPlayerInfo player = new SignInPlayerInfo();
                    // Wire order is UTF name, then vip byte, then index byte.
                    player.name = data.readUTF();
                    player.vip = data.readByte();
                    player.index = data.readByte();
                    Dictionary dic2 = new Dictionary();
                    dic2["type"] = QySignInType.SignInfoBrocast;
                    dic2["data"] = player;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic2);
                    break;
           
                case 2:
                    Log.log(">>>>>>>>>>>>>>>>>>>>>>>>>>>收到吃鸡的广播信息");
                    Dictionary dic3 = new Dictionary();
                    int index = data.readByte();
                    int tryType = data.readByte();
                    dic3["type"] = QyEatNoodleType.Brocast;
                    // index is read before tryType, and both are passed to EatNodleData's
                    // constructor in that order.
                    dic3["data"] = new EatNodleData(index, tryType);
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic3);
                    break;


             
            }
          
        }
    }
}
