/*
 * On success, lets LveDuoInfoVO.bytesRead consume the reply and posts the result as
 * Get_SuiPianInfo on LveDuo_FACADE; faults are ignored.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using com.game.common.game.model.vo.lveduo;
using game.facade;

public class GetSuiPianInfoResponse : BaseResponse {

	public GetSuiPianInfoResponse():base(){
		
	}
	
	public override void onFault(IByteBuffer data) {
		
	}
	
	public override void onSuccess(IByteBuffer data) {
		//读取逻辑
		LveDuoInfoVO lveDuoInfo =new LveDuoInfoVO();
		lveDuoInfo.bytesRead(data);
		
		GameFacade.GetInstance("LveDuo_FACADE").SendNotification("Get_SuiPianInfo", lveDuoInfo);
	}
}
