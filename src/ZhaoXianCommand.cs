/*
 * Builds and sends a ZhaoXian request: a module byte 41, then a sub-request byte from 1 to 5, and
 * for sub-request 4 two ints. Before sending, each case stores its sub-request code in the static
 * ZhaoXianFacade.CurrentXiaoMoKuai, which ZhaoXianRespone reads to choose how to parse the reply.
 * Every case hands the packet to the game server connection together with a fresh ZhaoXianRespone.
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

public class ZhaoXianCommand:game.controller.NetBaseCommand
    {
        public ZhaoXianCommand()
	    {
	    }
          public override void execute(PureMVC.Interfaces.INotification notification)
        {
            game.log.Log.log("招贤访问服务器");
            // Any other body type is only logged, and nothing is sent.
            if (notification.Body is ZhaoXianCommandNetwork)
            {
                IByteBuffer mac = getByteBuffer();
                mac.writeByte(41);
                game.log.Log.log("招贤访问服务器 小模块："+(notification.Body as ZhaoXianCommandNetwork).XiaoMuKuai);
                // A XiaoMuKuai outside 1 to 5 matches no case, so the buffer holds only the 41
                // byte and is never sent.
                switch ((notification.Body as ZhaoXianCommandNetwork).XiaoMuKuai)
                {
                    case 1:
                        game.log.Log.log("大模块:41  小模块:1  客户端向服务器发  拿取招贤数据");
                        // This is set before sending because the reply carries no sub-request code
                        // of its own. The value is shared, so the reply is parsed for whichever
                        // request set it last.
                        ZhaoXianFacade.CurrentXiaoMoKuai = 1;
                        mac.writeByte(1);
                        (getConnect() as GameConnectServer).sendBlock(mac, new ZhaoXianRespone(), 2);
                        break;
                    case 2:
                        game.log.Log.log("大模块：41  小模块:2  拿取刷新时间 客户端向服务器发 ");
                        ZhaoXianFacade.CurrentXiaoMoKuai = 2;
                        mac.writeByte(2);
                        (getConnect() as GameConnectServer).sendBlock(mac, new ZhaoXianRespone(), 2);
                        break;
                    case 3:
                        game.log.Log.log("大模块：41  小模块:3  刷新弟子列表 客户端向服务器发 ");
                        ZhaoXianFacade.CurrentXiaoMoKuai = 3;
                        mac.writeByte(3);
                        (getConnect() as GameConnectServer).sendBlock(mac, new ZhaoXianRespone(), 2);
                        break;
                    case 4:
                        game.log.Log.log("大模块：41  小模块：4  招贤 "+(notification.Body as ZhaoXianCommandNetwork).Mode+"   "+(notification.Body as ZhaoXianCommandNetwork).XiaoHaoTag);
                        ZhaoXianFacade.CurrentXiaoMoKuai = 4;
                        mac.writeByte(4);
                        // Sub-request 4 is the only one with a payload: Mode and then XiaoHaoTag,
                        // as two ints.
                        mac.writeInt((notification.Body as ZhaoXianCommandNetwork).Mode);
                        mac.writeInt((notification.Body as ZhaoXianCommandNetwork).XiaoHaoTag);
                        (getConnect() as GameConnectServer).sendBlock(mac, new ZhaoXianRespone(), 2);
                        break;
                    case 5:
                        game.log.Log.log("大模块：41  小模块：5  获取活动列表数据  客户端向服务器发（活动榜单)");
                        ZhaoXianFacade.CurrentXiaoMoKuai = 5;
                        mac.writeByte(5);
                        (getConnect() as GameConnectServer).sendBlock(mac, new ZhaoXianRespone(), 2);
                        break;
                }
            }
            else
            {
               game.log.Log.log("招贤访问服务器  数据格式错误");
            }
           
        }
          

    }
/// <summary>
/// Request description for ZhaoXianCommand. The one-argument constructor leaves Mode and XiaoHaoTag
/// at 0, and only sub-request 4 reads them.
/// </summary>
public class ZhaoXianCommandNetwork
{
    public int XiaoMuKuai;
    public int Mode;

    public int XiaoHaoTag;

    public ZhaoXianCommandNetwork(int xiaoMuKuai)
    {
        this.XiaoMuKuai = xiaoMuKuai;
    }
    public ZhaoXianCommandNetwork(int xiaoMuKuai,int mode,int xiaohaoTag)
    {
        this.XiaoMuKuai = xiaoMuKuai;
        this.Mode = mode;
        this.XiaoHaoTag = xiaohaoTag;
    }
}
