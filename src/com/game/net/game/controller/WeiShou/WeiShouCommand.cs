/**
 * 尾兽上阵，下阵
 */
using System;
using com.game.util;
using com.game.net;
using game.model;
using game.model.proxy;
using game.model.proxy.app;
using game.util;
using game.log;
using game.controller;
using game.facade.net;
using System.Collections.Generic;







namespace com.game.net.game.controller.WeiShou
{
    /// <summary>
    /// Turns a string-keyed request dictionary into one packet for module 56. The sub-request byte
    /// is chosen from the "type" entry: shangzhen 1, xiezhen 2, weishoushengji 3, HuanWei 8.
    /// </summary>
    public class WeiShouCommand : global::game.controller.NetBaseCommand
    {
        public WeiShouCommand()
            : base()
        {

        }
        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            global::game.util.Dictionary dic = (global::game.util.Dictionary)notification.Body;
            // A type that matches no case leaves the buffer unsent.
            weishouType type = (weishouType)(int)dic["type"];

            IByteBuffer mac = getByteBuffer();
            mac.writeByte(56);

            switch (type)
            {
                case weishouType.shangzhen:  //上阵
                    mac.writeByte(1);
                    // Only this position goes through Convert.ToInt32. Every other value is read
                    // with a direct cast, so callers must store those values as exactly the int or
                    // long read here, or the cast throws.
                    int weizhi = Convert.ToInt32(dic["weizhi"]);
                    long id1 = (long)dic["onley"];
                    int utilid = (int)dic["util"];
                    mac.writeByte(weizhi);
                    mac.writeLong(id1);
                    mac.writeInt(utilid);
                    Log.log("dll  上阵····>>>>");
                    // weishouResponse is given the action type for the reply.
                    getConnect().sendBlock(mac, new weishouResponse(type), 2);
                    break;
                case weishouType.xiezhen:                           //下阵
                    // xiezhen sends only the position byte after its sub-request byte.
                    mac.writeByte(2);
                    weizhi = (int)dic["weizhi"];
                    mac.writeByte(weizhi);
                    Log.log("发送下阵位置：" + weizhi);

                    getConnect().sendBlock(mac, new weishouResponse(type), 2);
                    break;
                case weishouType.weishoushengji://升级
                    mac.writeByte(3);

                    id1 = (long)dic["onley"];
                    utilid = (int)dic["util"];
                    mac.writeLong(id1);
                    mac.writeInt(utilid);
          
                    Log.log("发送升级尾兽的信息：ID" + utilid+"唯一ID"+id1);
                    getConnect().sendBlock(mac, new weishouResponse(type), 2);
                    break;
                // HuanWei uses its own keys ("Mwei", "onlyid", "id") rather than "weizhi", "onley"
                // and "util". It writes a byte, a long and an int, in that order.
                case weishouType.HuanWei://换位置亲尾兽
                    mac.writeByte(8);
                    int Mtiaowei = (int)dic["Mwei"];
                    long QID = (long)dic["onlyid"];
                    int QTypeId = (int)dic["id"];
                    mac.writeByte(Mtiaowei);
                    mac.writeLong(QID);
                    mac.writeInt(QTypeId);
                    Log.log("dll____________weishouCommand>>>>>>>>_________我在这里了");
                    (getConnect() as GameConnectServer).sendBlock(mac, new weishouResponse(type), 2);
                    break;

            }

        }


    }
}
