/*
 * Forwards each call to the net facade as an INIT_NET_C notification and ignores the incoming
 * notification's contents.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.facade.net;

namespace game.controller.init
{
	public class InitCommand:SimpleCommand
	{
		public InitCommand()
		{
		}
		
		public override void Execute(INotification notification)
		{
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.INIT_NET_C);
		}
	}
}
