/*
 * Sends header bytes 18 and 4 with no payload over connection 2, and SCGetHeroResponse handles the
 * reply.
 */
using PureMVC.Interfaces;
using com.game.net;

namespace com.game.net.game.controller.goods
{
	public class SCGetHeroCommand : global::game.controller.NetBaseCommand
	{
		
		public SCGetHeroCommand()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(18);
			byteBuffer.writeByte(4);
			base.getConnect().sendBlock(byteBuffer, new SCGetHeroResponse(), 2U);
		}
	}
}
