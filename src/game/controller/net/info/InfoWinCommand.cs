/*
 * On execute, reads the notification body into a local variable; the method does nothing further.
 */
using System;
using PureMVC.Interfaces;
using game.facade.net;
using game.facade;
using game.model.proxy;

namespace game.controller.net.info
{
	public class InfoWinCommand:GameBaseCommand
	{
		public InfoWinCommand():base()
		{
		}
		
		public override void execute (PureMVC.Interfaces.INotification notification)
		{
			Object msg = notification.Body;
		}
	}
}
