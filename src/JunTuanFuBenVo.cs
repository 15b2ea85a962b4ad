/*
 * Reads four shorts and one byte in a fixed order into the counters of one record, and the casts
 * narrow the values returned by readShort and readByte.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;

public class JunTuanFuBenVo :IEntity{
	
	public  short YiJingGongDaTimes;
	public short MaxGongDaTimes;
	public short CurrentGuanKaIndex;
	public short GuanKaPercentage;
	public byte RemainingChongZhiTimes;
	public JunTuanFuBenVo(){}
	
	public void bytesRead(IByteBuffer data){
		YiJingGongDaTimes = (short)data.readShort ();
		MaxGongDaTimes = (short)data.readShort ();
		CurrentGuanKaIndex = (short)data.readShort ();
		GuanKaPercentage = (short)data.readShort ();
		RemainingChongZhiTimes = (byte)data.readByte ();
	}
	
	public void bytesWrite (IByteBuffer data)
	{
	}
}
