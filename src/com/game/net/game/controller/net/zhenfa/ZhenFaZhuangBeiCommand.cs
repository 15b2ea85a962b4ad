/*
 * Sends a formation-equipment request. The body must be a List<object> whose first element is a
 * boxed int and whose second is a boxed long.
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
	public class ZhenFaZhuangBeiCommand:NetBaseCommand
	{
		public ZhenFaZhuangBeiCommand ()
		{
		}
		public override void execute (PureMVC.Interfaces.INotification notification)
		{
			List<object> tempdata =(List<object>) notification.Body ;
			IByteBuffer b = this.getByteBuffer();
			b.writeByte (15);
			b.writeByte (2);
			// Unboxing needs these exact types, so an int stored at index 1 throws
			// InvalidCastException before the request is sent.
			b.writeInt((int)tempdata[0]);
			b.writeLong((long)tempdata[1]);
			getConnect().sendBlock(b,new ZhenFaZhuangBeiResponse(),2u);
			Log.log("发送阵法装备 = "+tempdata[0]+"  "+tempdata[1]);
			
		}
	}
}
