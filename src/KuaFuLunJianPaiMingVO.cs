/*
 * Decodes one page of a cross-server ranking list. The header order here is own rank, page total,
 * then page number, which differs from the other ranking messages, so it must match this message's
 * sender. An int count then gives the number of rows.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;

public class KuaFuLunJianPaiMingVO : IEntity
{
	//全部
	public int pageTotal;
	//当前页
	public int pageNo;
	//自己名次
	public int selfPaiMing;
	
	public List<KuaFuPaiMingInfo>	list;
	
	public KuaFuLunJianPaiMingVO()
	{
	}
	
	public void bytesRead(IByteBuffer data){
		selfPaiMing = data.readInt();
		pageTotal = data.readInt();
		pageNo = data.readInt();
		
		list = new List<KuaFuPaiMingInfo>();
		int totalCount = data.readInt();
		for(int i = 0; i < totalCount; i++)
		{
			KuaFuPaiMingInfo vo = new KuaFuPaiMingInfo();
			vo.onlyId = data.readInt();
			vo.serverid = data.readInt();
			vo.roleId = data.readInt();
			vo.playerName = data.readUTF();
			vo.index = data.readInt();
			vo.vipLvl = data.readInt();
			vo.lvlF = data.readInt();
			
			list.Add(vo);
		}
	}
	
	public void bytesWrite(IByteBuffer data){
	}
}
