/*
 * Reads the reward id and a success flag from the reply and posts GET_MUBIAOAWARD with that id on
 * MuBiao_Facade, but only when the flag is true; both paths log.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.facade;

public class GetMubiaoAwardResponse : BaseResponse {
	
	public GetMubiaoAwardResponse():base(){
		
	}
	
	public override void onFault(IByteBuffer data) {
		Log.LogError("onFault");
	}
	
	public override void onSuccess(IByteBuffer data) {
		//读取逻辑
		Log.LogError("onSuccess");
		// The id comes before the flag in the reply, so both are read before the check to keep the
		// buffer position right.
		int num=data.readInt();
		bool isSuccess =data.readBoolean();
		
		// A false flag posts nothing, so listeners hear only about claims the reply marks as
		// successful.
		if(isSuccess)
		{
			GameFacade.GetInstance("MuBiao_Facade").SendNotification("GET_MUBIAOAWARD", num);
		}
	}
}
