/*
 * Sends header byte 32 and CMD_M, then the int SP_Id and num from the dictionary, over connection
 * 2, and SCGetOrderNumResponse handles the reply.
 */
using game.facade;
using game.util;
using PureMVC.Interfaces;
using com.game.net;
using com.game.net.game.controller.goods;

namespace com.game.net.game.controller.goods
{
	internal class SCGetOrderNumCommand : global::game.controller.NetBaseCommand
	{
      
		public SCGetOrderNumCommand()
		{
		}

		
		public override void execute(global::PureMVC.Interfaces.INotification notification)
		{
			global::game.util.Dictionary dictionary = (global::game.util.Dictionary)notification.Body;
			IByteBuffer byteBuffer = this.getByteBuffer();
			byteBuffer.writeByte(32);
			byteBuffer.writeByte(CMD_M);
			byteBuffer.writeInt((int)dictionary["SP_Id"]);
			byteBuffer.writeInt((int)dictionary["num"]);
			base.getConnect().sendBlock(byteBuffer, new SCGetOrderNumResponse(), 2U);
		}

		
		/// <summary>
		/// The second header byte for this request. Sibling commands send first byte 32 with 1 and
		/// 3.
		/// </summary>
		private int CMD_M = 2;
	}
}
