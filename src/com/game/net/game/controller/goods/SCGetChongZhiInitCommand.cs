/*
 * Sends header byte 32 and CMD_M over connection 2 with no payload, and SCGetChongZhiInitResponse
 * handles the reply.
 */
using game.facade;
using game.util;
using PureMVC.Interfaces;
using com.game.net;
using com.game.net.game.controller.goods;

namespace com.game.net.game.controller.goods
{
	internal class SCGetChongZhiInitCommand : global::game.controller.NetBaseCommand
	{
       
		public SCGetChongZhiInitCommand()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(32);
			byteBuffer.writeByte(CMD_M);
			base.getConnect().sendBlock(byteBuffer, new SCGetChongZhiInitResponse(), 2U);
		}

		
		/// <summary>
		/// The second header byte. SCGetOrderNumCommand and SCValidateTheOrder send the same first
		/// byte 32, with CMD_M values 2 and 3.
		/// </summary>
		private int CMD_M = 1;
	}
}
