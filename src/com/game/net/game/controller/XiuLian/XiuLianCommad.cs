/*
 * Names the XiuLian sub-request numbers and notification names. Also sends the main XiuLian
 * request to module 9, sub-request 22, and parses its reply with XiuLianRespone.
 */
using com.game.net;
using game.model.proxy.app;
using game.controller;

namespace com.game.net.game.controller.XiuLian
{
    public class XiuLianCMD
    {
        /// <summary>
        /// Sub-request numbers within module 9. XiuLianXMK, XiuLianDaoJuXMK and XiuLianShuaXinXMK
        /// match the literals 22, 20 and 23 that the commands write.
        /// </summary>
        public const int XiuLianXiaoMoKuan = 21;
        public const int XiuLianDaoJuXMK = 20;
        public const int XiuLianXMK = 22;
        public const int XiuLianShuaXinXMK = 23;
        public const int XiuLianNetUpXMK = 24;
        public const int XiuLianShuXinNetUpXMK = 25;

        public const string XiuLianBiao = "XiuLianBiao";
        public const string XiuLianDaoJu = "XiuLianDaoJu";
        public const string XiuLian = "XiuLian"; 
        public const string XiuLianShuaXin = "XiuLianShuaXin";
        public const string XiuLianNetUp = "XiuLianNetUp";
    }

    public class XiuLianCommand : NetBaseCommand
    {
        public XiuLianCommand()
            : base()
        {
        }

        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            // The body must be a XiuLianNetWork. Any other body gives null here, and the first
            // field read throws.
            XiuLianNetWork xiulianCommandDataVo = notification.Body as XiuLianNetWork;
            IByteBuffer xiuLianinfoEvent = getByteBuffer();
            xiuLianinfoEvent.writeByte(9);
            xiuLianinfoEvent.writeByte(22);
            xiuLianinfoEvent.writeInt(xiulianCommandDataVo.diziID);
            xiuLianinfoEvent.writeLong(xiulianCommandDataVo.diziWeiYiID);
            xiuLianinfoEvent.writeInt(xiulianCommandDataVo.XiuLianID);

            // Always written, as 0 when the three-argument XiuLianNetWork constructor was used.
            xiuLianinfoEvent.writeInt(xiulianCommandDataVo.fujiaDaoJuID);
            (getConnect() as GameConnectServer).sendBlock(xiuLianinfoEvent, new XiuLianRespone(), 2);
        }
    }


}
