/*
 * Decodes a page of a ranking list. It reads page number, page total and own rank as ints, then an
 * int row count followed by that many PaiHangBangInfo rows.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;

public class PaiHangBangVO : IEntity
{
	//当前页码
	public int pageNo;
	//总页数
	public int pageTotal;
	public int selfPaiMing;
	public List<PaiHangBangInfo> list;

	public PaiHangBangVO()
	{
	}
	
	public void bytesRead(IByteBuffer data){

		pageNo = data.readInt();
		pageTotal = data.readInt();
		selfPaiMing = data.readInt();
		
		list = new List<PaiHangBangInfo>();
		int total = data.readInt();
		for(int i = 0; i < total; i++){
			PaiHangBangInfo vo = new PaiHangBangInfo();
			vo.roleId=data.readInt();
			vo.playerName = data.readUTF();
			// On the wire, index comes before level, not in declaration order.
			vo.index= data.readInt();
			vo.level = data.readInt();
			vo.lvlF = data.readInt();
			list.Add(vo);
		}
	}
	
	public void bytesWrite(IByteBuffer data)
	{}
}
