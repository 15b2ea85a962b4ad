/*
 * Sends the WuLinPu request, a two-byte packet of module 27 and sub-request 1 with no payload.
 * Also names the notification and numeric codes that WuLinPuRespone and its listeners share.
 */
using com.game.util;
using com.game.net;
using game.controller;
using game.facade.net;
using game.model;
using game.model.proxy;
using game.model.proxy.app;
using game.util;
using game.log;
using com.game.net.game.controller.WuLinPu;

namespace com.game.net.game.controller.WuLinPu
{
    public class WuLinPuCommand : global::game.controller.NetBaseCommand
    {
        public WuLinPuCommand()
            : base()
        {

        }
        /// <summary>
        /// The notification body is ignored, so every call sends the same packet.
        /// </summary>
        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            Log.log("===================================武林谱 连接 服务器");
            IByteBuffer mac = getByteBuffer();
            mac.writeByte(27);
            mac.writeByte(1);

            getConnect().sendBlock(mac, new WuLinPuRespone(), 2);
            Log.log("===========================================武林谱 连接 服务器");
        }
    }

    /// <summary>
    /// WuLinPuFacede is the notification name that the response posts its list under. have is the
    /// value that every received item gets.
    /// </summary>
    public class WuLinPuFacadeCMD
    {
        public const string WuLinPuFacede = "WuLinPuFacede";
        public const int WuLinPuDiZi = 1;
        public const int WuLinPuZhuangBei = 2;
        public const int WuLinPuJinNeng = 3;
        public const int WuLinPuZhenFa = 4;
        public const int have = 1;
        public const int possess = 1;
    }
}
