/*
 * Decodes a cross-server ranking state message from an IByteBuffer into public fields. bytesRead
 * reads the stream strictly in wire order: a status, a table of server ids to names, the local
 * player's record with a position-to-glyph map, and then readPlayer, which fills two lists of
 * KuaFuPlayerInfo using the same per-player layout. Every read advances the shared buffer, so
 * changing any field's type or position shifts every value read after it.
 */
using com.game.net;
using System.Collections.Generic;
using game.model.vo;

public class KuaFuLunJianInfoVO : IEntity
{
	public int status;
	public int playerId1;
	public int playerId2;
	/// <summary>
	/// Filled by bytesRead with server ids as keys; Add throws if the stream repeats an id, or if
	/// bytesRead runs twice on the same instance.
	/// </summary>
	public Dictionary<int, string> ServerList = new Dictionary<int, string>();
	public int index;
	public int totalMatch;
	public int winMatch;
	public int rankCount;
	public int serverid;
	public string playerName;
	public string showId;
	public int zhenFaId;
	public long zhenFaOnlyId;
	public int zhenFaLvl;
	public int shenjia;

	/// <summary>
	/// Maps a one-byte position to a glyph id for the local player; duplicate positions make Add
	/// throw.
	/// </summary>
	public Dictionary<int, int> locDic = new Dictionary<int, int>();
	
	public List<KuaFuPlayerInfo> playerList;
	
	public List<KuaFuPlayerInfo> topTenList;
	
	
	public KuaFuLunJianInfoVO()
	{
	}
	
	public void bytesRead(IByteBuffer data){

		status = data.readInt();
		
		// The server count is a full int, unlike the one-byte glyph counts read later.
		int serverCount = data.readInt();
		for(int i = 0; i < serverCount; i++){
			int serverID =  data.readInt();
			string serverName = data.readUTF();
			ServerList.Add(serverID,serverName);
			
		}
		playerId1 = data.readInt();
		playerId2 = data.readInt();
		index = data.readInt();
		totalMatch = data.readInt();
		winMatch = data.readInt();
		rankCount = data.readInt();
		serverid = data.readInt();
		playerName = data.readUTF();
		showId = data.readUTF();
		zhenFaId = data.readInt();
		zhenFaOnlyId = data.readLong();
		// Read as a short and widened to int; reading four bytes here would misalign every later
		// field.
		zhenFaLvl = data.readShort();
		shenjia = data.readInt();
		
		int glyphLen = (int)data.readByte();
		
		for(int i = 0; i < glyphLen; i++)
		{
			int glyphId = data.readInt();
			
			int x =  data.readByte();
			
			locDic.Add(x,glyphId);
		}
		
		readPlayer(data);
	}
	
	/// <summary>
	/// Creates new playerList and topTenList, so each call replaces them. Each list starts with an
	/// int count, and each entry's glyph count is a single byte, as in bytesRead.
	/// </summary>
	public void readPlayer(IByteBuffer data) {
		playerList = new List<KuaFuPlayerInfo>();
		int playerNum	= data.readInt();
		for(int i=0; i<playerNum; i++){
			KuaFuPlayerInfo player = new KuaFuPlayerInfo();
			player.playerId1 = data.readInt();
			player.playerId2 = data.readInt();
			player.index = data.readInt();
			player.totalMatch = data.readInt();
			player.winMatch = data.readInt();
			player.serverid = data.readInt();
			player.playerName = data.readUTF();
			player.showId = data.readUTF();
			player.zhenFaId =  data.readInt();
			player.zhenFaOnlyId =  data.readLong();
			player.zhenFaLvl =  data.readShort();
			player.shenjia = data.readInt();
			
			int glyphLen = (int)data.readByte();
			
			for(int j = 0; j < glyphLen; j++)
			{
				int glyphId = data.readInt();
				
				int x = data.readByte();
				
				player.locDic.Add(x,glyphId);
			}
			
			playerList.Add(player);
		}
		
		topTenList = new List<KuaFuPlayerInfo>();
		playerNum	= data.readInt();
		for (int i = 0; i < playerNum; i++) {
			KuaFuPlayerInfo topPlayer  = new KuaFuPlayerInfo();
			topPlayer.playerId1 = data.readInt();
			topPlayer.playerId2 = data.readInt();
			topPlayer.index = data.readInt();
			topPlayer.totalMatch = data.readInt();
			topPlayer.winMatch = data.readInt();
			topPlayer.serverid = data.readInt();
			topPlayer.playerName = data.readUTF();
			topPlayer.showId = data.readUTF();
			topPlayer.zhenFaId =  data.readInt();
			topPlayer.zhenFaOnlyId =  data.readLong();
			topPlayer.zhenFaLvl =  data.readShort();
			topPlayer.shenjia = data.readInt();
			
			int glyphLen = (int)data.readByte();
			
			for(int j = 0; j < glyphLen; j++)
			{
				int glyphId = data.readInt();
				
				int x = data.readByte();
				
				topPlayer.locDic.Add(x,glyphId);
			}
			
			topTenList.Add(topPlayer);
		}
	}
	

	
	public void bytesWrite(IByteBuffer data){
	}
}
