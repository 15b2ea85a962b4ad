/*
 * Handles the card-flip reply: on success it reads nothing from the buffer and only posts FanPaiZi
 * on the LveDuo_FACADE facade, and a fault is ignored.
 */
using game.controller;
using com.game.net;
using PureMVC.Interfaces;
using game.facade;

public class FanPaiZiResponse : BaseResponse {
	
	public FanPaiZiResponse():base(){
		
	}
	
	public override void onFault(IByteBuffer data) {
		
	}
	
	public override void onSuccess(IByteBuffer data) {
		GameFacade.GetInstance("LveDuo_FACADE").SendNotification("FanPaiZi");
	}
}
