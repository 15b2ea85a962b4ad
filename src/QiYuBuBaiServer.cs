/*
 * Decodes QiYu BuBai messages: the first byte picks the subtype, and each handled case reads one
 * record or list from the buffer and posts it. Battle, state, ranking and end results go out as
 * QIYU_FRUSH with a "type" tag from QyBuBaiType, after SHOW_HIDE_LOADING false. UpdateBoss instead
 * posts three raw fields as GET_BOSS and leaves the loading indicator alone. Subtypes without a
 * case read only the id byte and post nothing.
 */
using com.game.net;
using System.Collections.Generic;
using game.log;
using game.facade;
using PopCMD = game.facade.pop.POPFacadeCMD;

public class QiYuBuBaiServer:IService
{
    const int BubaiBattle= 6;    //进行布阵战斗
    const int BubaiState = 7;    //进行布阵状态
    const int BubaiPaihangbang = 8;//排行榜
    const int UpdateBoss = 11;
    const int BubaiOver = 12;

    public void processMessage(IByteBuffer data)
    {
        Log.LogError("bu bai  shen  hua!!!!!!!");
        int id = data.readByte();
        Log.LogError("bu bai  shen  hua!!!!!!!" + id);
        switch (id)
        {
            case BubaiBattle:
                QyBuBaiZhanDou info = new QyBuBaiZhanDou();
                info.bytesRead(data);
                game.util.Dictionary dic = new game.util.Dictionary();
                dic["data"] = info;
                dic["type"] = QyBuBaiType.Othersfight;
                // Each QIYU_FRUSH case hides loading first and then posts. The "type" value is
                // what tells the cases apart, since "data" differs per case: a single record here,
                // a list for the ranking.
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic);
                break;
            case BubaiState:
                QyStateChanged info2 = new QyStateChanged();
                info2.bytesRead(data);
                game.util.Dictionary dic2 = new game.util.Dictionary();
                dic2["data"] = info2;
                dic2["type"] = QyBuBaiType.BtnStateChanged;
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic2);
                break;
            case BubaiPaihangbang:
                // A count byte is followed by that many ranking records, read in order into the
                // list. A count of zero or less posts an empty list.
                int count = data.readByte(); ;
                List<QyBubaiPaihang> info3 = new List<QyBubaiPaihang>();
                for (int i = 0; i < count; i++)
                {
                    QyBubaiPaihang vo1 = new QyBubaiPaihang();
                    vo1.bytesRead(data);
                    info3.Add(vo1);
                }
                game.util.Dictionary dic3 = new game.util.Dictionary();
                dic3["data"] = info3;
                dic3["type"] = QyBuBaiType.FrushPaiHang; ;
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic3);
                break;
            case UpdateBoss:
                game.util.Dictionary dic4 = new game.util.Dictionary();
                // The three fields are pulled straight from the buffer with no record type, so the
                // order int, boolean, int must match the wire exactly. "id", "isOpen" and "time"
                // are the keys the GET_BOSS notification carries.
                dic4["id"]=data.readInt();
                dic4["isOpen"]=data.readBoolean();
                dic4["time"]=data.readInt();
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.GET_BOSS, dic4);
                break;
            case BubaiOver:
                QyBuBaiEnd info4 = new QyBuBaiEnd();
                info4.bytesRead(data);
                game.util.Dictionary dic5 = new game.util.Dictionary();
                dic5["data"] = info4;
                dic5["type"] = QyBuBaiType.End ;
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic5);
                break;
           
        }
    }
}
