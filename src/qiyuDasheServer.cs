/*
 * Decodes QiYu Dashe messages: subtype 4 reads a QyDasheInfo record and posts it as QIYU_FRUSH
 * tagged QyDasheType.Refresh after hiding the loading indicator. Any other subtype has only its id
 * byte read and is dropped.
 */
using com.game.net;
using game.facade;
using game.log;
using System.Collections.Generic;
using com.game.common.game.model.vo.qiyu;
using PureMVC.Patterns;
using PopCMD = game.facade.pop.POPFacadeCMD;

public class qiyuDasheServer:IService
{



    public void processMessage(IByteBuffer data)
    {
        int id = data.readByte();
        switch (id)
        {
            case 4:
                Log.LogError("shoudao  hui fu !!!!!!!!!!!!!!!!!!!!");
                QyDasheInfo vo = new QyDasheInfo();
                vo.bytesRead(data);
                game.util.Dictionary dic = new game.util.Dictionary();
                dic["data"] = vo;
                dic["type"] = QyDasheType.Refresh;
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic);
                break;
        }
    }

    
}
