/*
 * Sends a disciple position swap. The notification body must be a List<int> with at least two
 * elements: the first is sent as a byte, the second as an int.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using com.game.net;
using com.game.net.game.model.response.dc.zhenfa;
using game.controller;
using game.log;

namespace com.game.net.game.controller.net.zhenfa
{
	public class ZhenFaCommand:NetBaseCommand
	{
		public ZhenFaCommand ()
		{
		}
		public override void execute (PureMVC.Interfaces.INotification notification)
		{
			List<int> tempdata =(List<int>) notification.Body ;
			IByteBuffer b = this.getByteBuffer();
			b.writeByte (9);
			b.writeByte (3);
			// Fewer than two elements makes the indexer throw ArgumentOutOfRangeException before
			// anything is sent.
			b.writeByte(tempdata[0]);
			b.writeInt(tempdata[1]);
			getConnect().sendBlock(b,new ZhenFaResponse(),2u);
			Log.log("发送弟子换位请求 = "+tempdata[0]+"  "+tempdata[1]);
			
		}
	}
}
