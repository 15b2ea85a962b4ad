/*
 * Requests target-activity data with header bytes 40 and 1 and no payload; GetMubiaoDATAResponse
 * parses the reply.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;

public class GetMubiaoDATACommand : NetBaseCommand {

	public GetMubiaoDATACommand():base()
	{
		
	}
	
	public override void execute(INotification notification)
	{
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(40);//type  目标活动
		bytes.writeByte(1);//kind 信息
		this.getConnect().sendBlock(bytes,new GetMubiaoDATAResponse());//请求目标活动信息
	}
}
