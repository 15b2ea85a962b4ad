/*
 * Claims a target-activity reward: the body is the reward id, written as an int after bytes 40 and
 * 2, and GetMubiaoAwardResponse handles the reply.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;

public class GetMubiaoAwardCommand : NetBaseCommand {
	
	public GetMubiaoAwardCommand():base()
	{
		
	}
	
	public override void execute(INotification notification)
	{
		int num = (int)notification.Body;
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(40);//type  目标活动
		bytes.writeByte(2);//kind 领取奖励
		bytes.writeInt(num);//领取的id号
		this.getConnect().sendBlock(bytes,new GetMubiaoAwardResponse());//请求目标活动信息
	}
}
