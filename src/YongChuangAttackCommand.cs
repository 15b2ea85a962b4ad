/*
 * Sends a request with main command 26 and sub-command 2 that carries the body's "id" as a 16-bit
 * value, passes the same dictionary to YongChuangAttackResponse and shows loading.
 */
using System;
using game.controller;
using UnityEngine;
using com.game.net;
using game.util;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.log;
using PureMVC.Patterns;
using game.model;
using game.facade;

public class YongChuangAttackCommand : NetBaseCommand
{
	public override void execute(INotification notification) {
		Dictionary dic = (Dictionary)notification.Body;
		
	    IByteBuffer swb = getByteBuffer();
		swb.writeByte(26);
		swb.writeByte(2);

        // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767.
        swb.writeShort(System.Convert.ToInt16(dic["id"]));
		
		getConnect().sendBlock(swb, new YongChuangAttackResponse(dic), 2u);
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
	}
}
