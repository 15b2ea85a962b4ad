/*
 * Parses the whole reply into a MuBiaoInfoVO and posts it as GET_MUBIAODATA on MuBiao_Facade; both
 * success and fault log through LogError.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.facade;

public class GetMubiaoDATAResponse : BaseResponse {
	
	public GetMubiaoDATAResponse():base(){
		
	}
	
	public override void onFault(IByteBuffer data) {
		Log.LogError("onFault");
	}
	
	public override void onSuccess(IByteBuffer data) {
		//读取逻辑
		Log.LogError("onSuccess");
		MuBiaoInfoVO mubiaoInfoVO=new MuBiaoInfoVO();
		mubiaoInfoVO.bytesRead(data);
		
		GameFacade.GetInstance("MuBiao_Facade").SendNotification("GET_MUBIAODATA", mubiaoInfoVO);
	}
}
