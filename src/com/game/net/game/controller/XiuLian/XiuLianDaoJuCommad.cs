/*
 * Sends module 9, sub-request 20, with an int diziID, a long diziWeiYiID and an int daoJuID taken
 * from a XiuLianDaoJuNetWork body. The reply is parsed by XiuLianDaoJuRespone.
 */
using com.game.net;
using game.model.proxy.app;
using game.controller;

namespace com.game.net.game.controller.XiuLian
{

    public class XiuLianDaoJuCommad : NetBaseCommand
    {
        public XiuLianDaoJuCommad()
            : base()
        {
        }
        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            // A body of another type leaves this null, and the first field read throws.
            XiuLianDaoJuNetWork xiuLianDaoju = notification.Body as XiuLianDaoJuNetWork;
            IByteBuffer xiuLianinfoEvent = getByteBuffer();
            xiuLianinfoEvent.writeByte(9);
            xiuLianinfoEvent.writeByte(20);
            xiuLianinfoEvent.writeInt(xiuLianDaoju.diziID);
            xiuLianinfoEvent.writeLong(xiuLianDaoju.diziWeiYiID);
            xiuLianinfoEvent.writeInt(xiuLianDaoju.daoJuID);
            (getConnect() as GameConnectServer).sendBlock(xiuLianinfoEvent, new XiuLianDaoJuRespone(), 2);
          
        }
        
    }
}
