/*
 * Reads one boolean from the reply and posts it as SuiPian_HeCheng on LveDuo_FACADE, so listeners
 * get both true and false outcomes.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.facade;

public class HeChengSuiPianResponse : BaseResponse {

	public HeChengSuiPianResponse():base(){
		
	}
	
	public override void onFault(IByteBuffer data) {
		
	}
	
	public override void onSuccess(IByteBuffer data) {
		//读取逻辑
		bool isSuccess =data.readBoolean();
		
		GameFacade.GetInstance("LveDuo_FACADE").SendNotification("SuiPian_HeCheng", isSuccess);
	}
}
