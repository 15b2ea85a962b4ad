/*
 * Sends a challenge against a ranking-list player: index and id from the Dictionary body follow
 * bytes 12 and 3 as two ints, sent without a response object.
 */
using System;
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.util;
using PureMVC.Patterns;
using game.facade;
using game.facade.pop;

namespace com.game.net.game.controller.lunjian
{
	/// <summary>
	/// 挑战排行榜玩家时用到
	/// </summary>
	public class TiaoZhanCommand : global::game.controller.NetBaseCommand
	{
		public TiaoZhanCommand():base()
		{

		}
		
		public override void execute(INotification notification)
		{
			global::game.util.Dictionary map=(global::game.util.Dictionary)notification.Body;
			{
				IByteBuffer bytes = this.getByteBuffer();
				bytes.writeByte(12);
				bytes.writeByte(3);
				// Convert.ToInt32 accepts any convertible value, such as a long or a numeric
				// string, where a plain unbox would need an exact boxed int; index is written as a
				// full int here.
				bytes.writeInt(Convert.ToInt32(map["index"]));
				bytes.writeInt(Convert.ToInt32(map["id"]));
				
				this.getConnect().send(bytes);
			}
		}
	}

}
