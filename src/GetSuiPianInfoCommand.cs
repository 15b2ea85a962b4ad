/*
 * Requests plunder fragment data with header bytes 35 and 1 and no payload; GetSuiPianInfoResponse
 * handles the reply.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;

public class GetSuiPianInfoCommand : NetBaseCommand {

	public GetSuiPianInfoCommand():base()
	{
		
	}
	
	public override void execute(INotification notification)
	{
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(35);//type  掠夺活动
		bytes.writeByte(1);//kind  掠夺信息
		this.getConnect().sendBlock(bytes,new GetSuiPianInfoResponse());//请求掠夺活动信息
	}
}
