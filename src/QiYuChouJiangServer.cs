/*
 * Decodes QiYu ChouJiang messages. Only subtype 5 is handled: it reads a list of prize entries
 * into a ChouJiangBrocast and posts it as QIYU_FRUSH tagged QyChouJiangType.Brocast after hiding
 * the loading indicator.
 */
using com.game.net;
using System.Collections.Generic;
using PopCMD = game.facade.pop.POPFacadeCMD;

public class QiYuChouJiangServer:IService
{

   public void processMessage(IByteBuffer data)
    {
        int id = data.readByte();
        switch (id)
        {
            case 5:
                  game.log.Log.LogError("shoudao  广播 抽奖!!!!!!!!!!!!!!!!!!!!");
                //开始抽奖了 创建广播数据类
                ChouJiangBrocast brocast = new ChouJiangBrocast();
                // Each entry is a UTF name followed by two ints, goods id then number, repeated
                // for the count byte. persons is cleared first so the posted list holds only this
                // message's entries.
                brocast.persons.Clear();
                int length = data.readByte();
                for (int i = 0; i < length; i++)
                {
                    ChouJiangPerson p = new ChouJiangPerson();
                    p.name = data.readUTF();
                    p.GoodsId = data.readInt();
                    p.Number = data.readInt();
                    brocast.persons.Add(p);
                }
                game.util.Dictionary dic2 = new game.util.Dictionary();
                dic2["data"] = brocast;
                dic2["type"] = QyChouJiangType.Brocast;
                PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic2);
                break;
        }
    }
}
