/*
 * Reads a debug console command from an ArrayList body whose first item is the command word,
 * followed by that command's arguments in order. Network commands are forwarded to the net facade
 * as NetFacadeCMD notifications. Words with empty branches are accepted but do nothing, and any
 * other word is logged as an error.
 */
using System.Collections;
using PureMVC.Interfaces;
using game.facade.net;

namespace game.controller.debug
{
	public class DebugCommand:GameBaseCommand
	{
		public DebugCommand():base() {}
		
		public override void Execute(INotification notification) {

			int i = 0;
			// A body that is not an ArrayList throws InvalidCastException, and too few items make
			// the ArrayList indexer throw ArgumentOutOfRangeException.
			ArrayList list = (ArrayList)(notification.Body);
			string msg = (string)(list[i++]);
			game.util.Dictionary data = new game.util.Dictionary();
			
			if (msg == "/connect")
			{
				log("connect-----------");
				data["ip"] = list[i++];
				data["port"] = list[i++];
				netFacade.SendNotification(NetFacadeCMD.CONNNECT_C,data);
			}
			else if (msg == "/send")
			{
				// Example: the body ["/send", "12", "hi"] sends SEND_DEBUG_C with type "12" and
				// value "hi".
				string order = (string)(list[i++]);
				string value = (string)(list[i++]);
				log("send-----------");
				data["type"] = order;
				data["value"] = value;
				netFacade.SendNotification(NetFacadeCMD.SEND_DEBUG_C,data);
			}
			else if (msg == "/sendDC")
			{
				string index = (string)(list[i++]);
				string value = (string)(list[i++]);
				log("sendDC-----------");
				data["type"] = index;
				data["value"] = value;
				netFacade.SendNotification(NetFacadeCMD.SEND_DEBUG_DC_C,data);
			}
			else if (msg == "/close")
			{
				netFacade.SendNotification(NetFacadeCMD.CLOSE_C);
			}
			else if (msg == "/clear")
			{
			}
			else if (msg == "/addShower")
			{
			}
			else if (msg == "/moveShower")
			{
			}
			else if (msg == "/removeShower")
			{
			}
			else if (msg == "/log")
			{
				game.log.Log.log(list[i++].ToString());
			}
			else if (msg == "/skill")
			{
			}
			else if (msg == "/speed")
			{
				game.model.netip.LinkProxy.getSelf().doChongZhi();
			}
			else
			{
				log("error cmd "+msg);
			}
		}
	}
}
