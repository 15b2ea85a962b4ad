/*
 * Sends the name-change request: reads id, loc and name from the body dictionary, writes them
 * after header bytes 16 and 2, and sends the block on connection 2, where ChangeNameResponse
 * handles the reply.
 */
using game.facade;
using game.util;
using PureMVC.Interfaces;

public class ChangeNameCommand : global::game.controller.NetBaseCommand
{
	
	public ChangeNameCommand()
	{
	}

	
	public override void execute(global::PureMVC.Interfaces.INotification notification)
	{
		global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
		int id = (int)dictionary["id"];
		int pos = (int)dictionary["loc"];
		string roleName = dictionary["name"].ToString();
		com.game.net.IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(16);
		byteBuffer.writeByte(2);
		byteBuffer.writeInt(id);
		byteBuffer.writeShort(pos);
		byteBuffer.writeUTF(roleName);
		base.getConnect().sendBlock(byteBuffer, new ChangeNameResponse(), 2u);
	}
}
