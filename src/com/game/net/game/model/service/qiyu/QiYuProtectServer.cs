/*
 * Decodes QiYu protect messages: subtype 1 reads a QyProtectInfo record and posts it as QIYU_FRUSH
 * tagged QyProtectType.Refresh after hiding the loading indicator. Other subtypes are ignored.
 */
using game.facade;
using game.log;
using System.Collections.Generic;
using com.game.common.game.model.vo.qiyu;
using PureMVC.Patterns;
using PopCMD = game.facade.pop.POPFacadeCMD;

namespace com.game.net.game.model.service.qiyu
{
    public class QiYuProtectServer:IService
    {



        public void processMessage(IByteBuffer data)
        {
            int id = data.readByte();

            switch (id)
            {
                case 1:
                    QyProtectInfo info = new QyProtectInfo();
                    info.bytesRead(data);
                    // global:: is needed because inside the com.game.net.game namespace a bare
                    // game.util would resolve relative to com.game.net.game instead of the root
                    // game namespace.
                    global::game.util.Dictionary dic = new global::game.util.Dictionary();
                    dic["data"] = info;
                    dic["type"] = QyProtectType.Refresh;
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.SHOW_HIDE_LOADING, false);
                    Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(PopCMD.QIYU_FRUSH, dic);
                    break;
               
            }
        }


    }
}
