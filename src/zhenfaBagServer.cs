/*
 * Keeps the hero's formation collection in sync. The first byte chooses one of five actions:
 * adding a ZhenFaInfoVO under its zhenFaId, removing a batch by id, setting a formation's level,
 * choosing the current formation, or replacing nowChuZhanShenJia. The last two also notify
 * "ZHENFA_FACADE". Every case needs the hero's SchoolInfoVO to be loaded and reads nothing from
 * the buffer while it is null.
 */
using com.game.net;
using game.facade.data;
using PureMVC.Patterns;
using game.model.proxy;
using com.game.common.game.model.vo.equip;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using game.log;
using System.Collections.Generic;
using game.util;
using com.game.common.game.model.vo.goods;

 public class ZhenFaBagServer : IService 
{
    public const int ADD_ZHENFA = 1;

    public const int REM_ZHENFA = 2;

    public const int UPDATE_ZHENFA = 3;

    private const int ZhuangBeiZhenFa = 4;

    private const int RefrushChuZhanShenJia = 10;
    public ZhenFaBagServer()
    {

    }
    public void processMessage(IByteBuffer data)
    {
        SchoolInfoVO pVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        int cmd = data.readByte();
        Log.log("communicate====================== id: " + cmd);
        switch (cmd)
        {
            case ADD_ZHENFA:
                if (pVO != null)
                {
                     ZhenFaInfoVO zVo = new ZhenFaInfoVO();
                    zVo.bytesRead(data);

                    pVO.zhenFaList.Add(zVo.zhenFaId, zVo);
                }
                break;
            case REM_ZHENFA:
                 if (pVO != null)
                {
                    // Batch size. Each entry is an int followed by the long id to remove; size 2
                    // reads int, long, int, long.
                    int size = data.readByte();
                    for (int i = 0; i < size; i++)
                    {
                        int Num = data.readInt();
                        long onlyId = data.readLong();
                        pVO.zhenFaList.Remove(onlyId);
                    }
                    
                }
                break;
            case UPDATE_ZHENFA:
                if (pVO != null)
                {
                    int Num = data.readInt();
                    long onlyId = data.readLong();
                    // The level arrives as a short. The entry is reached through the indexer,
                    // unlike ZhuangBeiZhenFa, which checks ContainsKey first, and it is also
                    // marked shiYong.
                    int lv = data.readShort();
                    pVO.zhenFaList[onlyId].zhenFaLv = lv;
                    pVO.zhenFaList[onlyId].shiYong = true;
                }
                
                break;
            case ZhuangBeiZhenFa:
                if (pVO != null)
                {
                    // The new current id is stored even when it is not in zhenFaList. Only a known
                    // id is marked shiYong, and the notification is sent either way.
                    pVO.nowZhenFaId = data.readLong();
                    if (pVO.zhenFaList.ContainsKey(pVO.nowZhenFaId))
                    {
                        pVO.zhenFaList[pVO.nowZhenFaId].shiYong = true;
                    }

                    Facade.GetInstance("ZHENFA_FACADE").SendNotification("ZHENFA_ZHUANGBEI");
                }

                break;
            case RefrushChuZhanShenJia:
                if (pVO != null)
                {
                    // Replaces the stored value outright with the int from the buffer.
                    pVO.nowChuZhanShenJia = data.readInt();
                    Facade.GetInstance("ZHENFA_FACADE").SendNotification("REFRESH_ChuZhanShenJia");
                }
                break;
            
        }
    }
}
