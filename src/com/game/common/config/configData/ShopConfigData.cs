/*
 * Parses tab-separated shop rows from index 2 onward into ShopData and indexes them two ways: by
 * row id and by goods id. Both indexes live in one shared instance, created on first use.
 * getShopData throws KeyNotFoundException for an unknown id, while getShopDataGoodsId(int) returns
 * null. The overload with no arguments returns the live goods-id dictionary.
 */
using System.Collections.Generic;
using System;

namespace com.game.common.config.configData
{
    public class ShopConfigData{
        private static ShopConfigData shop;
        private Dictionary<int,ShopData> dic;

        public ShopConfigData() {
            dic = new Dictionary<int, ShopData>();
			dicForGoodsId = new Dictionary<int, ShopData>();
        }

        public static ShopConfigData getSelf() {
            if (shop == null) {
                shop = new ShopConfigData();
            }
            return shop;
        }

        public ShopData getShopData(int id) {
            return dic[id];
        }
		public Dictionary<int,ShopData> getShopDataGoodsId() {
			return dicForGoodsId;
		}
		public Dictionary<int,ShopData> dicForGoodsId;

		public ShopData getShopDataGoodsId(int goodsid)
		{
			if(dicForGoodsId==null|| !dicForGoodsId.ContainsKey(goodsid)){
				return null;
			}
			return dicForGoodsId[goodsid];
		}
        public void init(string[] txts) {
            for (int i = 2; i < txts.Length; i++) {
                string txt = txts[i];
                if (txt.Length == 0)
                    continue;
                string[] subTxt = txt.Split('\t');
                ShopData shopData = new ShopData();
                shopData.id = int.Parse(subTxt[0]);
                shopData.name = subTxt[1];
				shopData.goodsId=Convert.ToInt32(subTxt[5]);
				shopData.num=Convert.ToInt32(subTxt[6]);
				// Column 8 holds a price with an optional second value. "100;80" sets price 100
				// and zkPrice 80, while "100" sets both to 100.
				string[] tempXiaofeiyuanbao = subTxt[8].Split(';');
				shopData.price = Convert.ToInt32(tempXiaofeiyuanbao[0]);
				if(tempXiaofeiyuanbao.Length>1)
				{
					shopData.zkPrice=Convert.ToInt32(tempXiaofeiyuanbao[1]);
				}
				else
				{
					shopData.zkPrice=shopData.price;
				}
                shopData.des = subTxt[9];
				shopData.needVIP = Convert.ToInt32(subTxt[12]);
                // A repeated row id throws ArgumentException. When several rows share a goods id,
                // only the first one can be reached through dicForGoodsId.
                dic.Add(shopData.id, shopData);
				if(!dicForGoodsId.ContainsKey(shopData.goodsId)){
					dicForGoodsId.Add(shopData.goodsId,shopData);
				}
				
            }
        }
    }

    /// <summary>
    /// One shop row; zkPrice equals price when column 8 has no second value.
    /// </summary>
    public class ShopData {
        public int id;
        public string name;
        public string des;
        public int price;
        public int zkPrice;
		public int goodsId;
		public int num;
		public int needVIP;
    }
}
