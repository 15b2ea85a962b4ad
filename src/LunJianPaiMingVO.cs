/*
 * Decodes one page of a ranking list whose rows carry level and experience data. Several fields
 * are logged as they are read, and each row's progress fraction is derived on the spot.
 */
using System;
using System.Collections.Generic;
using game.model.vo;
using game.log;
using com.game.net;

public class LunJianPaiMingVO : IEntity
{
	public int pageNo;
	public int pageTotal;
	public int selfPaiMing;
	
	public List<PaiMingInfo>	list;
	
	public LunJianPaiMingVO()
	{
	}
	
	public void bytesRead(IByteBuffer data){
		selfPaiMing = data.readInt();
		pageNo = data.readInt();
		Log.log("pageNo = " + pageNo);
		pageTotal = data.readInt();
		Log.log("pageTotal = " + pageTotal);
		
		list = new List<PaiMingInfo>();
		// The row count is a single byte, unlike the int counts used by the other ranking pages.
		int len 			= (int)data.readByte();
		Log.log("LunJianPaiMingVO.size = " + len);
		for(int i=0; i<len; i++){
			PaiMingInfo vo = new PaiMingInfo();
			vo.roleId = data.readInt();
			vo.playerName = data.readUTF();
			Log.log("LunJianPaiMingVO.playerName = " + vo.playerName);
			vo.vipLvl = (int)data.readByte();
			Log.log("LunJianPaiMingVO.vipLvl = " + vo.vipLvl);
			vo.index = data.readInt();
			vo.lvlF =  data.readInt();
			vo.level = data.readInt();
			vo.exp = data.readInt();
			vo.needExp = data.readInt();
			vo.levelUpExp = data.readInt();
			// Progress within the current level: exp 150, needExp 100 and levelUpExp 300 give 50 /
			// 200 = 0.25. If needExp equals levelUpExp, the float division yields Infinity or NaN
			// rather than throwing.
			vo.expScale = System.Convert.ToSingle(System.Convert.ToSingle(vo.exp - vo.needExp) / System.Convert.ToSingle(vo.levelUpExp - vo.needExp));
			vo.lastResultId = data.readInt();
			Log.log("LunJianPaiMingVO.lastResultId = " + vo.lastResultId);
			
			list.Add(vo);
		}
	}
	
	public void bytesWrite(IByteBuffer data){
	}
}
