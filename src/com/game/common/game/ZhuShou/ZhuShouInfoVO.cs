/*
 * Holds one ZhuShou entry whose type comes from its id when init is called. An id from 10000 to
 * 19999 gives ZhuShou_ChengJiu, an id of 20000 or more gives ZhuShou_MeiRiRenWu, and a lower id
 * keeps its current type (0 after construction).
 */
using System;
using UnityEngine;


namespace com.game.common.game.ZhuShou
{
	public class ZhuShouInfoVO
	{

		/** 成就id */
		public int id;
		public int type;

		/** mode */
		public string zhushouMody;

		public bool lingQuChengGong;
		/** 进度 */
		public int rate;

		public ZhuShouInfoVO ()
		{
			id = 0;
			type = 0;
			rate = 0;
			lingQuChengGong = false;
		}

		public void init(String mode)
		{
			zhushouMody = mode;

			if (id >= ZhuShouCMD.ChengJiuIdQiShi && id < ZhuShouCMD.MeiRiRenWuIdQiShi) {
				type = ZhuShouCMD.ZhuShou_ChengJiu;
			} else if(id >= ZhuShouCMD.MeiRiRenWuIdQiShi){
				type = ZhuShouCMD.ZhuShou_MeiRiRenWu;
			}

		}
	}
}
