/*
 * Logs the text of each notification body; a null body throws NullReferenceException.
 */
using PureMVC.Interfaces;
using game.log;
using game.util;

namespace game.controller.debug
{
	public class LogCommand:GameBaseCommand
	{
		public LogCommand():base() {}
		
		public override void execute(INotification notification) {
			Log.log(notification.Body.ToString());
		}
	}
}
