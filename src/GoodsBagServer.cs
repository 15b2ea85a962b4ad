/*
 * Applies server updates to the hero's goods bag, keyed by slot location, and announces them on
 * facade "13". An update for a known slot either removes it (count zero or less) or copies the new
 * count, then sends "BAG_USE_GOODS" with the GoodsVO. A new slot is added, and the same
 * notification carries a one-entry dictionary keyed by item id instead. A loot message builds a
 * list of GoodsItem and sends "BAG_GET_GOODS" without touching the bag.
 */
using com.game.net;
using game.facade.data;
using PureMVC.Patterns;
using game.model.proxy;
using com.game.common.game.model.vo.equip;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using System.Collections.Generic;
using game.log;
using com.game.util;
using com.game.common.game.model.vo.goods;

public class GoodsBagServer : com.game.net.IService 
{
    private const int GOODS_UPDATA = 1;
    private const int GOODS_GET = 4;
    public GoodsBagServer()
    {

    }
    public void processMessage(com.game.net.IByteBuffer data)
    {
        SchoolInfoVO pVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        int cmd = data.readByte();
        switch (cmd)
        {
            case GOODS_UPDATA:
               
                if (pVO != null)
                {
                    GoodsVO gVo = new GoodsVO();
                    gVo.bytesRead(data);
                   
                    if (pVO.goodsList.ContainsKey(gVo.loc))
                    {

                        if (gVo.num <= 0)
                        {
                            pVO.goodsList.Remove(gVo.loc);
                        }
                        else
                        {
                            // Only num is copied. The other fields of the stored GoodsVO stay as
                            // they were.
                            pVO.goodsList[gVo.loc].num = gVo.num;
                        }
                       
                       Facade.GetInstance("13").SendNotification("BAG_USE_GOODS", gVo);//使用物品刷新   
                    }
                    else
                    {
                        Log.log("gVo.num 44444444444444444444444444444444 " + gVo.id + "  " + gVo.num);
                        // A new slot is added even when its count is zero or less.
                        pVO.goodsList.Add(gVo.loc, gVo);
                        
                        Dictionary<int,GoodsVO> Mya = new Dictionary<int,GoodsVO>();
                        Mya.Add(gVo.id,gVo);
                        // Listeners tell the two "BAG_USE_GOODS" cases apart by payload type: a
                        // GoodsVO for an existing slot, a Dictionary<int, GoodsVO> for a newly
                        // gained item.
                        Facade.GetInstance("13").SendNotification("BAG_USE_GOODS", Mya);//物品获得刷新
                    }
                    

                   
                }
                break;
            
            // Unlike the update case, this one does not depend on pVO being loaded.
            case GOODS_GET:
                List<GoodsItem> obj = new List<GoodsItem>();

                // Item count. Each item then reads a type byte, an id int, a count int and an
                // onlyid long, in that order. For example, a count of 2 yields two GoodsItem
                // entries.
                int num = data.readByte();
               
                for (int i = 0; i < num; i++)
                {
                    GoodsItem _good = new GoodsItem();
                    _good.type = data.readByte();
                    _good.id = data.readInt();
                    _good.num = data.readInt();
                    _good.onlyid = data.readLong();
                    obj.Add(_good);
                }

                 Facade.GetInstance("13").SendNotification("BAG_GET_GOODS", obj);//收到战利品物品刷新

                break;        
        }
    }
}
