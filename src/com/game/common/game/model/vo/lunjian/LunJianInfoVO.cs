/*
 * Decodes an arena state message: the local player's rank, honor, match counts and level progress,
 * followed by two player lists. bytesRead reads the header in wire order and derives expScale. It
 * then calls readPlayer once per entry, first for playerList and then for topTenList, and each
 * list is preceded by a one-byte count. readPlayer logs most fields as they arrive.
 */
using System;
using com.game.net;
using System.Collections.Generic;
using game.model.vo;
using game.log;

namespace com.game.common.game.model.vo.lunjian
{
	public class LunJianInfoVO : IEntity
	{
	
		public int index;
		public int honor;
		public int level;
		public int exp;
		public int nowLvlExp;
		public int nextLvlExp;
		public float expScale;
		public int award_honor;
		public int totalMatch;
		public int winMatch;
		public int rankCount;
		public int rankLimCount;
		public bool isHasGetLJAward;
		public int LjAwardRank;
		
		public List<PlayerInfo> playerList;
		
		public List<PlayerInfo> topTenList;
	
	
	
		public LunJianInfoVO()
		{
		}
	
		public void bytesRead(IByteBuffer data){
			index = data.readInt();
			honor = data.readInt();
			// On the wire, the match counts come before level, which differs from the declaration
			// order.
			totalMatch = data.readInt();
			winMatch = data.readInt();
			level = data.readInt();
			exp = data.readInt();
			nowLvlExp = data.readInt();
			nextLvlExp = data.readInt();
			// Fraction of the current level completed: exp 150, nowLvlExp 100 and nextLvlExp 300
			// give 0.25. If both bounds are equal, the float division yields Infinity or NaN.
			expScale = System.Convert.ToSingle(System.Convert.ToSingle(exp - nowLvlExp) / System.Convert.ToSingle(nextLvlExp - nowLvlExp));
			award_honor = data.readInt();
			rankCount = data.readInt();
			rankLimCount = data.readInt();
			isHasGetLJAward = data.readBoolean();
			LjAwardRank = data.readInt();
			
		
			playerList = new List<PlayerInfo>();
			// The count is one byte, and the same variable is reused for topTenList's count.
			int len =  (int)data.readByte();
			Log.log("playerList--------"  + len);
			for(int i = 0; i < len; i++){
				readPlayer(playerList,data);
			}
			
			topTenList = new List<PlayerInfo>();
			len =  (int)data.readByte();
			for(int i = 0; i < len; i++){
				readPlayer(topTenList,data);
			}
			
		}
		
		/// <summary>
		/// Appends one decoded player to the given list, so the caller chooses which list grows.
		/// The per-player layout repeats the header's level fields and adds zhenFa fields and a
		/// position map.
		/// </summary>
		private void readPlayer(List<PlayerInfo> list,IByteBuffer data) {
			PlayerInfo player = new PlayerInfo();
			player.playerId = data.readInt();
			Log.log("player.playerId = "+player.playerId);
			player.playerName = data.readUTF();
			Log.log("player.playerName = "+player.playerName);
			player.showId = data.readUTF();
			Log.log("player.showId = "+player.showId);
			player.level = data.readInt();
			Log.log("player.level = "+player.level);
			player.exp = data.readInt();
			Log.log("player.exp = "+player.exp);
			player.nowLvlExp = data.readInt();
			Log.log("player.nowLvlExp = "+player.nowLvlExp);
			player.nextLvlExp = data.readInt();
			Log.log("player.nextLvlExp = "+player.nextLvlExp);
			player.expScale = System.Convert.ToSingle(System.Convert.ToSingle(player.exp - player.nowLvlExp) / System.Convert.ToSingle(player.nextLvlExp - player.nowLvlExp));
			player.totalMatch = data.readInt();
			Log.log("player.totalMatch = "+player.totalMatch);
			player.winMatch = data.readInt();
			Log.log("player.winMatch = "+player.winMatch);
			player.zhenFaId = data.readInt();
			Log.log("player.zhenFaId = "+player.zhenFaId);
			player.zhenFaOnlyId = data.readLong();
			Log.log("player.zhenFaOnlyId = "+player.zhenFaOnlyId);
			player.zhenFaLvl = data.readShort();
			Log.log("player.zhenFaLvl = "+player.zhenFaLvl);
			player.shenjia = data.readInt();
			
			// Each position byte maps to a diziId; a repeated position makes Add throw.
			int len =  (int)data.readByte();
			Log.log("zhanWei = "+len);
			for(int i = 0; i < len; i++){
				int diziId = data.readInt();
				Log.log("diziId = "+diziId);
				int pos =  (int)data.readByte();
				Log.log("x = "+pos);
				player.locDic.Add(pos,diziId);
			}
			
			list.Add(player);
			
		}
		
		public void bytesWrite(IByteBuffer data){
		}
	}
}
