/*
 * Reads three time and cost pairs plus xingyunzhi, with two extra count bytes after the first pair
 * in one case.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;
using com.game.common.game.model.vo.goods;
namespace game.model.vo.goods
{
	public class SC_RecruitVO : IEntity {
		
		//表示第一次费用的免费时间
		public int time1;//免费招募的冷却时间
		public int yuanBao1;//元宝招募
		
		//当前免费招募的次数和总情况
		public int nowNum;
		public int allNum;
		
		public int time2;//黄金
		public int yuanBao2;//元宝
		
		
		//表示时间
		public int time3;
		public int yuanBao3;
		
		public int xingyunzhi;
		
		public SC_RecruitVO ()
		{
			
		}
		
		
		public void bytesRead(IByteBuffer data){
			time1 = data.readInt ();
			yuanBao1 = data.readShort ();
			// nowNum and allNum are present only when time1 is zero or less: time1 0 reads both
			// bytes, while time1 120 skips them and leaves the old values.
			if (this.time1 <= 0) {
				this.nowNum = data.readByte ();
				this.allNum =data.readByte ();
			}
		
			time2 = data.readInt ();
			yuanBao2 = data.readShort();

			time3 =  data.readInt ();
			yuanBao3= data.readShort ();

			xingyunzhi = data.readInt ();

		}
		
		public void bytesWrite (IByteBuffer data)
		{
			
		}
	}
}
