/*
 * Provides the single networking facade stored under GameFacade.NET_FACADE. When its controller is
 * initialised, it registers NetInitCommand for NetFacadeCMD.INIT_NET_C.
 */
using PureMVC.Patterns;
using game.facade.net;
using PureMVC.Interfaces;
using game.controller.net;
using PureMVC.Core;

namespace game.facade.net
{
    public class NetFacade : Facade
    {
        public NetFacade()
            : base(GameFacade.NET_FACADE)
        {
        }

        /// <summary>
        /// Creates the facade on the first call and stores it in the shared instance map under
        /// NET_FACADE, so later calls return that same object.
        /// </summary>
        public static NetFacade GetInstance()
        {
            if (!m_instanceMap.ContainsKey(GameFacade.NET_FACADE))
            {
                m_instanceMap[GameFacade.NET_FACADE] = new NetFacade();
            }
	
		    return m_instanceMap[GameFacade.NET_FACADE] as NetFacade;
        }

        override protected void InitializeController()
	    {
		    // The base setup runs first so the controller exists before the command is registered
		    // on it.
		    base.InitializeController();	
		    RegisterCommand( NetFacadeCMD.INIT_NET_C, new NetInitCommand() );
	    }
    }
}
