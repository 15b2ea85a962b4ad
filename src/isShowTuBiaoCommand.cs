/*
 * Requests icon state for the target activity with bytes 40 and 3 and no payload;
 * isShowTuBiaoResponse reads the reply.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;

public class isShowTuBiaoCommand : NetBaseCommand {

	public isShowTuBiaoCommand():base()
	{
		
	}
	
	public override void execute(INotification notification)
	{
		IByteBuffer bytes = this.getByteBuffer();
		bytes.writeByte(40);//type  目标活动
		bytes.writeByte(3);//kind 图标信息
		this.getConnect().sendBlock(bytes,new isShowTuBiaoResponse());//请求目标活动信息
	}
}
