/*
 * Keyed singleton facade stored under DATA_FACADE ("11", the same key as FIRSTDISCIPLE_FACADE).
 * GetInstance creates it once, and its cast throws InvalidCastException if another type holds that
 * key first.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace game.facade.data {
	public class DataFacade:Facade
	{
		public DataFacade():base(GameFacade.DATA_FACADE) {}
		
		public static new DataFacade GetInstance() {
			if(!m_instanceMap.ContainsKey(GameFacade.DATA_FACADE)) {
				m_instanceMap[GameFacade.DATA_FACADE] = new DataFacade();
			}
			return (DataFacade)m_instanceMap[GameFacade.DATA_FACADE];
		}
		
		protected override void InitializeController() {
			base.InitializeController();
		}
	}
}
