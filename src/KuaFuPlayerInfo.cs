/*
 * Plain data holder with no read or write logic; locDic starts as an empty int-to-int map so
 * callers can add to it without a null check.
 */
using System.Collections.Generic;

public class KuaFuPlayerInfo
{
	public bool isHero;
	public int playerId1;
	public int playerId2;
	public int index;
	public int totalMatch;
	public int winMatch;

	public int serverid;
	public string playerName;
	public string showId;

	public int zhenFaId;
	public long zhenFaOnlyId;
	public int zhenFaLvl;
	public int shenjia;
	public Dictionary<int,int> locDic = new Dictionary<int,int>();

	public KuaFuPlayerInfo(){}

}
