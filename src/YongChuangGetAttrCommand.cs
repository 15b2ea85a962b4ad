/*
 * Requests yongchuang attributes for an index: the header bytes 26 and 3, then the index as a
 * byte. It shows the loading indicator, which YongChuangGetAttrResponse hides on either outcome.
 */
using com.game.net;
using game.controller;
using game.facade;
using game.model;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;

public class YongChuangGetAttrCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		Dictionary dictionary = (Dictionary)notification.Body;
		IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(26);
		byteBuffer.writeByte(3);
		byteBuffer.writeByte((int)Convert.ToInt16(dictionary["index"]));
		this.getConnect().sendBlock(byteBuffer, new YongChuangGetAttrResponse(), 2u);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
	}
}
