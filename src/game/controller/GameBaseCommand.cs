/*
 * Base PureMVC command that looks up the shared facades by their GameFacade keys every time it is
 * constructed. It routes PureMVC's Execute to a lowercase execute hook that subclasses override.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.log;

namespace game.controller {
	public class GameBaseCommand:SimpleCommand {
		
		/// <summary>
		/// The constructor does not assign this, so it stays null unless a subclass sets it.
		/// </summary>
		protected IFacade appFacade;
		protected IFacade loadFacade;
		protected IFacade netFacade;
		protected IFacade debugFacade;
		protected IFacade loginFacade;
		protected IFacade roleselectFacade;
		protected IFacade rolecreateFacade;
		
		public GameBaseCommand():base() {
			loadFacade = Facade.GetInstance(GameFacade.LOAD_FACADE);
			netFacade = Facade.GetInstance(GameFacade.NET_FACADE);
			loginFacade = Facade.GetInstance(GameFacade.LOGIN_FACADE);
			debugFacade = game.facade.debug.DebugFacade.GetInstance();
			roleselectFacade = Facade.GetInstance(GameFacade.ROLESELECT_FACADE);
			rolecreateFacade = Facade.GetInstance(GameFacade.ROLECREATE_FACADE);
			
 		}
		
		/// <summary>
		/// A subclass that overrides Execute itself, as DebugCommand does, never reaches execute.
		/// </summary>
		public override void Execute(INotification notification) {
			execute(notification);
		}
		
		public virtual void execute(INotification notification) {
			
		}
		
		public void log(string msg)
		{
			Log.log(msg);
		}
		
		/// <summary>
		/// Writes each argument to System.Console with no separator between them, then passes an
		/// empty string to Log.log.
		/// </summary>
		public void trace(params object[] msg)
		{
			foreach(object m in msg)
			{
				System.Console.Write(m);
			}
			Log.log("");
		}
	}
}
