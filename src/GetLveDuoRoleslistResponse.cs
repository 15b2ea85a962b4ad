/*
 * On success, parses the reply into a LveDuoRolesVO and posts it as Get_LveDuoRoleslist on the
 * LveDuo_FACADE facade; a fault is ignored.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.facade;

public class GetLveDuoRoleslistResponse : BaseResponse {

	
	public GetLveDuoRoleslistResponse():base(){
		
	}
	
	public override void onFault(IByteBuffer data) {
		
	}
	
	public override void onSuccess(IByteBuffer data) {
		//读取逻辑
		LveDuoRolesVO roleInfoVO =new LveDuoRolesVO();
		roleInfoVO.bytesRead(data);
		
		GameFacade.GetInstance("LveDuo_FACADE").SendNotification("Get_LveDuoRoleslist", roleInfoVO);
	}
}
