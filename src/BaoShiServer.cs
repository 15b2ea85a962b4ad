/*
 * Handles gem messages from the server. The first byte picks the sub-command, the rest of the
 * buffer is parsed into a gem or socket record, and that record is forwarded as a notification to
 * the "EQUIP_FACADE" facade. Nothing is parsed or sent unless the hero's SchoolInfoVO is already
 * loaded in the data facade. Unknown sub-commands are ignored.
 */
using com.game.net;
using game.facade.data;
using PureMVC.Patterns;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.log;

public class BaoShiServer : com.game.net.IService
{
    /// <summary>
    /// Sub-command 5: a gem record follows, and it is forwarded as "EQUIP_BAOSHI_HECHENG".
    /// </summary>
    private const int GetBaoShi = 5;

    /// <summary>
    /// Sub-command 6: an equipment socket record follows, and it is forwarded as "EQUIP_BAOSHI".
    /// </summary>
    private const int GetDaKong = 6;

    public BaoShiServer()
    {

    }
    public void processMessage(IByteBuffer data)
    {
        // Used only as a readiness check. While it is null, both cases leave the payload unread.
        SchoolInfoVO pVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        Log.LogError("非阻塞消息");

        int cmd = data.readByte();
        Log.LogError("非阻塞消息" + cmd);
        switch (cmd)
        {
            case GetBaoShi:
                if (pVO != null)
                {
                    Log.LogError("进入非阻塞  @@@@@@@    宝石消息");
                    baoshimapVO bVo = new baoshimapVO();
                    bVo.bytesRead(data);
                    Log.LogError("++++++++++++宝石id ： " + bVo.baoshi_id + "宝石数量 : " + bVo.baoshi_num + "  +++++++++");
                    Log.log("++++++++++++宝石id ： " + bVo.baoshi_id + "宝石数量 : " + bVo.baoshi_num + "  +++++++++");
                    DebugForGame.Log("更新返回");
                    Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_BAOSHI_HECHENG", bVo);
                }
                break;
            case GetDaKong:
                if (pVO != null)
                {
                    zhuangbeikongmapVO kVo = new zhuangbeikongmapVO();
                    kVo.bytesRead(data);
                    // The notification goes out before the socket entries are logged, so listeners
                    // receive kVo first.
                    Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_BAOSHI", kVo);
                    Log.LogError("++++++++++++装备打孔了 !!! 唯一id" + kVo.only_equipId + "装备空");
                    // Logs entries 0, 1 and 2 of kongstateList, one per line.
                    Log.LogError(" 装备孔信息  ： " + kVo.kongstateList[0]);
                    Log.LogError(" 装备孔信息  ： " + kVo.kongstateList[1]);
                    Log.LogError(" 装备孔信息  ： " + kVo.kongstateList[2]);
                    DebugForGame.Log("更新返回");
                }
                break;
        }
    }
}
