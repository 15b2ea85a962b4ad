/*
 * One record that can carry both a member's details and its legion's details. bytesRead reads the
 * member block and then the legion block. bytesReadJunTuanInfo reads only the legion block, in the
 * same order as the tail of bytesRead.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;
using game.log;

public class JunTuanInfoVo: IEntity {
	public int RoleId;
	public string Name;
	public int Level;
	public long ShenJia;
	public int LeaveTime;
	public int Grade;
	public long GongXun;
	public int MobaiNum;

	public int JunTuanID;
	public int JunTuanLevel;
	public string JunTuanName;
	public int CurrentNum;
	public int MaxNum;
	public long JunTuanShenJia;
	public string LeaderName;
	public string Declaration;
	public long JianSheDu;

	public int isRequest;

	public JunTuanInfoVo(){}

	public void bytesRead(IByteBuffer data){
		RoleId = data.readInt ();
		Log.LogError (RoleId.ToString());
		// A RoleId of -1 ends the record: nothing else is read, and every other field keeps its
		// earlier value, which is the default on a fresh object.
		if (RoleId != - 1) {
			Name = data.readUTF ();
			Level = data.readInt ();
			ShenJia = data.readLong ();
			LeaveTime = data.readInt ();
			Grade = data.readInt ();
			GongXun = data.readLong ();
			MobaiNum = data.readInt ();
			JunTuanID = data.readInt ();
			JunTuanLevel = data.readInt ();
			JunTuanName = data.readUTF ();
			CurrentNum = data.readInt ();
			MaxNum = data.readInt ();
			JunTuanShenJia = data.readLong ();
			LeaderName = data.readUTF();
			Declaration=data.readUTF();
			JianSheDu = data.readLong();
		}
	}

	public void bytesReadJunTuanInfo(IByteBuffer data){
		// Starts directly at JunTuanID with no RoleId prefix, so it cannot read a buffer laid out
		// for bytesRead.
		JunTuanID = data.readInt ();
		JunTuanLevel =  data.readInt();
		JunTuanName = data.readUTF();
		CurrentNum =  data.readInt();
		MaxNum =  data.readInt();
		JunTuanShenJia = data.readLong();
		LeaderName=data.readUTF();//军团长的名字2013.11.1
		Declaration=data.readUTF();//军团宣言2013.11.1
		JianSheDu = data.readLong ();

	}

	public void bytesWrite (IByteBuffer data)
	{

	}
}
