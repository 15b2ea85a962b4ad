/*
 * Requests the xiaohuoban data using the two header bytes 9 and 30 with no payload;
 * GetXiaohuobanDataRespone handles the reply.
 */
using com.game.net;
using game.controller;
using PureMVC.Interfaces;

public class GetXiaohuobanDataCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(9);
		byteBuffer.writeByte(30);
		this.getConnect().sendBlock(byteBuffer, new GetXiaohuobanDataRespone(), 2u);
	}
}
