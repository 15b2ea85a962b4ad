/*
 * Reads a count byte and then that many pairs of an int key and a boolean into a Dictionary, and
 * posts it as ISSHOWTUBIAO on MuBiao_Facade. With a count of 0 an empty dictionary is still
 * posted.
 */
using System.Collections.Generic;
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.facade;

public class isShowTuBiaoResponse : BaseResponse
{

	public isShowTuBiaoResponse():base(){
		
	}
	
	public override void onFault(IByteBuffer data) {
		Log.LogError("onFault");
	}
	
	public override void onSuccess(IByteBuffer data) {
		//读取逻辑
		Log.LogError("onSuccess");
		
		Dictionary<int,bool> dic=new Dictionary<int, bool>();
		int _size = data.readByte();
		for( int i=0;i<_size ;i++ ){
			int key=data.readInt();
			bool value=data.readBoolean();
			
			// A key repeated in the reply makes Dictionary.Add throw ArgumentException, which
			// stops parsing before the notification is sent.
			dic.Add(key,value);
		}
		
		GameFacade.GetInstance("MuBiao_Facade").SendNotification("ISSHOWTUBIAO", dic);
	}
}
