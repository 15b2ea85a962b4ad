/*
 * Sends a bug report to the server as the opcode byte 38 followed by the report text as a UTF
 * string, then runs the caller's callback.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

public class BugMessageCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(38);
		Dictionary dictionary = (Dictionary)notification.Body;
		byteBuffer.writeUTF((string)dictionary["data"]);
		// No response object is registered, so callBack runs as soon as send returns.
		this.getConnect().send(byteBuffer, 2u);
		((Action)dictionary["callBack"]).Invoke();
	}
}
