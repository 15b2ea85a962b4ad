/*
 * Reads one level record: id, four single-byte values, a list of award items, then weiWang, exp
 * and money.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;
using game.log;
namespace game.model.vo.guanQia
{
	public class SmallLevelInfoVO : IEntity {
		public int id;
		public int isNanDu;
		public int count;
		public int maxCount;
		public int starLv;
		public AwardItem[] goodsList;
		public int weiWang;
		public int exp;
		public int money;
		
		public SmallLevelInfoVO(){}

		public void bytesRead (IByteBuffer data)
		{
			id = data.readInt ();
			Log.log ("id:"+id);
			isNanDu = data.readByte ();
			count = data.readByte ();
			maxCount=data.readByte ();
			starLv = data.readByte ();
			int l = data.readByte ();
			Log.log ("goodsLen:"+l);
			goodsList = new AwardItem[l];
			// Each award item carries only a type byte and an int id; num keeps its default of 1
			// and equip stays null.
			for (int j = 0; j < l; j++) {
				goodsList[j] = new AwardItem();
				goodsList[j].type = data.readByte();
				goodsList[j].id = data.readInt ();
				
			}
			weiWang = data.readInt ();
			exp = data.readInt();
			money = data.readInt();
		}
		public void bytesWrite (IByteBuffer data)
		{
		}
	}
}
