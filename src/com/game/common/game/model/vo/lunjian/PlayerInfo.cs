/*
 * Plain data holder with no methods; nothing here computes expScale from the exp fields, and
 * locDic starts as an empty map rather than null.
 */
using System.Collections.Generic;

namespace com.game.common.game.model.vo.lunjian
{
public class PlayerInfo
{
	public bool isHero;
	public int shenjia;
	public string showId;
	public int playerId;
	public string playerName;
	public int level;
	public int exp;			//经验值
	public int nowLvlExp;	//当前等级起始经验
	public int nextLvlExp;	//下级等级起始经验
	public float expScale;	//进度条百分比
	public int totalMatch;
	public int winMatch;

	public int zhenFaId; 
	public long zhenFaOnlyId; 
	public int zhenFaLvl;
	public Dictionary<int,int> locDic = new Dictionary<int,int>();

	public PlayerInfo(){}
}

}
