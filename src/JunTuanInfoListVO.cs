/*
 * Holds one page of JunTuanInfoVo entries read from a buffer. The three specific read methods
 * share a header of pageNo, pageTotal and an entry count, but each entry has a different layout,
 * so the caller must pick the method that matches the message. bytesRead itself reads nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using game.model.vo;
using com.game.net;

public class JunTuanInfoListVO : IEntity {
	public int pageNo;
	public int pageTotal;
	public List<JunTuanInfoVo>list;

	public JunTuanInfoListVO(){}

	public void bytesReadJunTuanList(IByteBuffer data){
		pageNo = data.readInt ();
		pageTotal = data.readInt ();
		// A count of zero or less runs no iterations and leaves an empty list; each call replaces
		// list rather than adding to it.
		int len = data.readInt ();

		list = new List<JunTuanInfoVo> ();

		for (int i=0; i<len; i++) {
			JunTuanInfoVo info=new JunTuanInfoVo();
				// Only the legion-side fields are filled here; RoleId, Name and the other member
				// fields keep their defaults.
				info.JunTuanID = data.readInt ();
				info.JunTuanLevel =  data.readInt();
				info.JunTuanName = data.readUTF();
				info.CurrentNum =  data.readInt();
				info.MaxNum =  data.readInt();
				info.JunTuanShenJia = data.readLong();	
			    info.isRequest = data.readInt();
				info.LeaderName=data.readUTF();//军团长的名字2013.11.1
				info.Declaration=data.readUTF();//军团宣言2013.11.1
				list.Add(info);
		}
	}
	public void bytesReadMemberList(IByteBuffer data){
		pageNo = data.readInt ();
		pageTotal = data.readInt ();

		int len = data.readInt ();
		
		list = new List<JunTuanInfoVo> ();
		
		for (int i=0; i<len; i++) {
			JunTuanInfoVo info=new JunTuanInfoVo();
			info.RoleId = data.readInt();
			info.Name = data.readUTF();
			info.Level = data.readInt();
			info.ShenJia = data.readLong();
			info.LeaveTime =  data.readInt();	
			info.Grade = data.readInt();
			info.GongXun = data.readLong();
			list.Add(info);
		}
	}

	public void bytesReadRequstList(IByteBuffer data){
		pageNo = data.readInt ();
		pageTotal = data.readInt ();
		
		int len = data.readInt ();
		
		list = new List<JunTuanInfoVo> ();
		
		for (int i=0; i<len; i++) {
			JunTuanInfoVo info=new JunTuanInfoVo();
			// Same as the member layout, but each entry ends after ShenJia, without LeaveTime,
			// Grade or GongXun.
			info.RoleId = data.readInt();
			info.Name = data.readUTF();
			info.Level = data.readInt();
			info.ShenJia = data.readLong();
			list.Add(info);
		}
	}

	public void bytesRead (IByteBuffer data)
	{
	}

	public void bytesWrite (IByteBuffer data)
	{
	}
}
