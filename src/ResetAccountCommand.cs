/*
 * Sends the account reset request as the single opcode byte 37 and passes the success and failure
 * callbacks from the notification body to ResetAccountResponds.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

public class ResetAccountCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(37);
		Dictionary dictionary = (Dictionary)notification.Body;
		// Both casts run before sending, so an entry of another type throws InvalidCastException
		// and nothing is sent.
		Action action = (Action)dictionary["callbackSuccess"];
		Action action2 = (Action)dictionary["callbackFailure"];
		this.getConnect().sendBlock(byteBuffer, new ResetAccountResponds(action, action2), 2u);
	}
}
