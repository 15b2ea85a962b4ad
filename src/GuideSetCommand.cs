/*
 * Reports a guide step by writing the body's "index" entry as one byte after the header. It uses
 * send on connection 2, so no response handler is attached.
 */
using com.game.net;
using game.controller;
using game.log;
using game.util;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

public class GuideSetCommand : NetBaseCommand
{
	public GuideSetCommand()
	{
	}

	public override void execute(INotification notification)
	{
        Dictionary dic = notification.Body as Dictionary;
        IByteBuffer msg = getByteBuffer();
        msg.writeByte(29);
		msg.writeByte(1);
        msg.writeByte(Convert.ToInt32( dic["index"]));
		this.getConnect().send(msg, 2u);
	}
}
