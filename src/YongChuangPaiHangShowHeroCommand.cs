/*
 * Asks for the heroes of a ranking entry: the header bytes 26 and 5, then the index as a full int,
 * unlike the byte index of the other yongchuang requests. It also shows the loading indicator.
 */
using com.game.net;
using game.controller;
using game.facade;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;

public class YongChuangPaiHangShowHeroCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		Dictionary dictionary = (Dictionary)notification.Body;
		IByteBuffer byteBuffer = this.getByteBuffer();
		byteBuffer.writeByte(26);
		byteBuffer.writeByte(5);
		byteBuffer.writeInt(Convert.ToInt32(dictionary["index"]));
		this.getConnect().sendBlock(byteBuffer, new YongChuangPaiHangShowHeroResponse(), 2u);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
	}
}
