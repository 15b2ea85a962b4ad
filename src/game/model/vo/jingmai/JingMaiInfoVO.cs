/*
 * Reads loc, id, lv and exp; bytesReadFrush reads the same fields without the leading loc byte, so
 * loc keeps the value from an earlier full read.
 */
using UnityEngine;
using game.model.vo;
using game.log;
using com.game.net;

namespace game.model.vo.jingmai
{
	public class JingMaiInfoVO : IEntity {
		
		//位置 0 ，1，2，...11
		public int loc;
		public int id;
		//表示经脉等级  1-1。。。。12 -5；
		public int lv;

		public int exp;
		
		public  JingMaiInfoVO(){}
		
		public void bytesRead (IByteBuffer data)
		{
			loc = data.readByte();
			id = data.readInt ();
			lv = data.readShort ();
			exp = data.readInt ();
		}
		
		public void bytesReadFrush (IByteBuffer data)
		{
			id = data.readInt ();
			lv = data.readShort ();
			exp = data.readInt ();
		}
		
		public void bytesWrite (IByteBuffer data)
		{
		}
	}
}
