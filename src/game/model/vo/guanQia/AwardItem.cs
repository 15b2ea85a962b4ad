/*
 * Plain holder for one award entry; num starts at 1 and equip stays null until assigned.
 */
using UnityEngine;

namespace game.model.vo.guanQia
{
	public class AwardItem {
		public int type;  // 道具类型1
		public int id; // 道具ID 
		//当掉落一个装备装备时，将一个装备类型进行赋值
		public com.game.common.game.model.vo.equip.EquipVO2 equip;
		public int num = 1; // 道具个数
	}
}
