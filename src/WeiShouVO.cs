/*
 * weishouVO serves both as a single record filled by bytesRead and as a shared holder from
 * GetSilef. On that holder, bytesReadUpdate, Updataweishou, Tuisong and opeenWeizhi each overwrite
 * only the fields or dictionary entries their message carries. weishouinfoVO reads a flag and
 * seven slot ids, baoshimapVO one id and count pair, and zhuangbeikongmapVO an equipment id
 * followed by a per-slot state table.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.net;
using game.model.vo;
using game.log;
public class weishouVO :IEntity {
	/*唯一ID*/
	public long onlyId;
	/*配表id*/
	public int Id;
	/*位置*/
	public int index;
	/*派级数*/
	public int level;
	/*神甲数量*/
	public int shenjia;
	/*神甲属性*/
	public string attType;
	/*属性值*/
	public int attValue;
	/*刷新阵法数目*/
	public int size;

	public bool bl;

	private static weishouVO instance;//单列

	public Dictionary<int,weishouVO>updateVo=new Dictionary<int, weishouVO>();
	public Dictionary<int, long>weizhiUpdate=new Dictionary<int, long>();


	public weishouVO ()
	{}

	/// <summary>
	/// The shared instance is built lazily, but the constructor stays public, so Updataweishou
	/// still creates a separate instance for each record it reads.
	/// </summary>
	public static weishouVO GetSilef(){
		if (instance==null) {
				instance=new weishouVO();
		}
		return instance;
	}


	public void bytesRead (IByteBuffer data)
	{
		//已经上阵的尾兽
		Id = data.readInt ();//配表ID
		onlyId=data.readLong();
		Log.log("OnlyID:"+onlyId);
		index = data.readByte ();//阵法索引
		Log.log("index："+index);
		level = data.readInt ();

		attType = data.readUTF ();
		attValue = data.readInt ();
		shenjia=data.readInt();//神甲数量

	}
	
	
	/// <summary>
	/// The seven slot ids follow only when the flag is true. Calling this again overwrites the
	/// existing values under keys 0 to 6.
	/// </summary>
	public void bytesReadUpdate(IByteBuffer data){
		//上阵尾兽阵法位置唯一id
		bl = data.readBoolean();
		if (bl == true) {
			Log.log("服务器返回上阵尾兽阵法位置信息》》》："+bl.ToString());
		
			for(int i =0 ;i <7;i++){
				long ID=data.readLong();
				Log.log("shangzhen返回的阵位唯一ID："+i+"   "+ID.ToString());
				weizhiUpdate[i]=ID;
			}
		}
	}

	public void Updataweishou(IByteBuffer data){//更新尾兽信息
		// Each of the size records is read by bytesRead, so the buffer must hold that many full
		// records back to back; keys at or above a smaller new size keep their entries from an
		// earlier call.
		size = data.readInt();
		Log.log("size :"+size);
		for (int i = 0; i < size; i++) {
			weishouVO vo = new weishouVO();
			vo.bytesRead (data);
			// The entry is stored under the loop index i; a later update overwrites it.
			updateVo[i]=vo;
		}
	}

	public void Tuisong(IByteBuffer data){
		// Tuisong and opeenWeizhi each read one field and leave every other field as it was.
		onlyId = data.readLong ();//唯一ID
	}
	public void opeenWeizhi(IByteBuffer data){

		index=data.readByte();//阵法索引
		Log.log("推送位置："+index);

	}

	public void bytesWrite (IByteBuffer data)
	{
	}
}
public class weishouinfoVO : IEntity 
{
	/*唯一ID*/
	public long[]omnlyID;
	/*是否已上阵*/
	public bool bl;

	public void bytesRead(IByteBuffer data){
		bl=data.readBoolean();
		// The array is reset to 0 through 6 on every read, so when bl is false it holds those
		// numbers rather than values read from the buffer.
		omnlyID =new long[]{0,1,2,3,4,5,6};
		if(bl==true){
			Log.log("服务器返回开始更新s上阵尾兽阵法信息》》》："+bl.ToString());
			
			for(int i =0;i<7;i++){
				long ID=data.readLong();
				Log.log("shangzhen返回的阵位唯一ID："+i+"   "+ID.ToString());
				omnlyID[i]=ID;
			}
		}

	}

	public void bytesWrite(IByteBuffer data){
		
	}

}
public class baoshimapVO:IEntity
{

	public int baoshi_id;

	public int baoshi_num;

	public void bytesWrite (IByteBuffer data)
	{

	}

	public void bytesRead (IByteBuffer data)
	{
		baoshi_id=data.readInt();
		baoshi_num=data.readInt();

		Log.LogError ("@@@@宝石ID ： "+baoshi_id);
		
		Log.LogError ("@@@@宝石数量  :"+baoshi_num);
	}
}


public class zhuangbeikongmapVO:IEntity
{
	public long only_equipId;
	public int kong_length;
	public Dictionary<int,int> kongstateList;
	
	public int baoshistate;
	
	public void bytesWrite (IByteBuffer data)
	{
		//暂时没有用
	}
	
	public void bytesRead (IByteBuffer data)
	{
		only_equipId=data.readLong();
		kong_length=data.readByte();
		kongstateList=new Dictionary<int, int>();
		Log.LogError("@@@@孔的长度 ： "+kong_length);
		
		Log.LogError("@@@@孔的装备ID  :"+only_equipId);
		
		// Keys run from 1 to kong_length, not from 0, and a fresh dictionary on each read keeps
		// Add from meeting a duplicate key; kong_length 3 gives keys 1, 2 and 3.
		for(int i=1;i<=kong_length;i++)
		{
			// baoshistate ends up holding the last slot's value, or its earlier value when
			// kong_length is 0.
			baoshistate=data.readInt();
			Log.LogError("孔的状态  ："+baoshistate);
			kongstateList.Add(i,baoshistate);
			Log.LogError("孔的位置 ： "+i+"孔的状态 （有宝石就显示宝石ID（配置））："+kongstateList[i]);
		}
	}
}
