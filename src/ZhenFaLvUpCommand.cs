/*
 * Builds a request that starts with header bytes 15 and 1 from the notification body, then sends
 * it with a ZhenFaLvUpResponse handler.
 */
using PureMVC.Interfaces;
using game.controller;
using System.Collections.Generic;
using com.game.net;

public class ZhenFaLvUpCommand : NetBaseCommand
{

	public ZhenFaLvUpCommand() : base()
	{

	}

	public override void execute(INotification notification)
	{
		IByteBuffer b = this.getByteBuffer();
		
		b.writeByte(15);
		b.writeByte(1);

		// The body must be [int, long, list of [int, long] pairs]; a boxed value of any other type
		// throws InvalidCastException when unboxed.
		List<object> data = (List<object>)notification.Body;
		int pos = (int)data[0];
		long destroyJiangid = (long)data[1];
		List<object> datas = (List<object>)data[2];
		int len = datas.Count;

		b.writeInt(pos);
		b.writeLong(destroyJiangid);
		b.writeByte(len);

		for (int i = 0; i < len; i++)
		{
			List<object> itemdata = (List<object>)datas[i];
			b.writeInt((int)itemdata[0]);
			b.writeLong((long)itemdata[1]);
		}

		getConnect().sendBlock(b, new ZhenFaLvUpResponse(), 2);
	}
}
