/*
 * Requests a yongchuang ranking page: the header bytes 26 and 4, then the index as one byte. It
 * shows the loading indicator until YongChuangPaiHangGetResponse hides it.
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

public class YongChuangPaiHangGetCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		Dictionary dictionary = (Dictionary)notification.Body;
		IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(26);
		byteBuffer.writeByte(4);
		byteBuffer.writeByte((int)Convert.ToInt16(dictionary["index"]));
		this.getConnect().sendBlock(byteBuffer, new YongChuangPaiHangGetResponse(), 2u);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
	}
}
