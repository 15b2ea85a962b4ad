/*
 * Keyed singleton facade stored under DEBUG_FACADE that maps DebugFacadeCMD.DEBUG_C to
 * DebugCommand and LOG_C to LogCommand. GetInstance creates it once and casts the stored entry,
 * which throws InvalidCastException if another type already holds that key.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.controller.debug;

namespace game.facade.debug {
	public class DebugFacade:Facade {
		
		public DebugFacade():base(GameFacade.DEBUG_FACADE) {}
		
		public static new DebugFacade GetInstance() {
			if(!m_instanceMap.ContainsKey(GameFacade.DEBUG_FACADE)) {
				m_instanceMap[GameFacade.DEBUG_FACADE] = new DebugFacade();
			}
			return (DebugFacade)m_instanceMap[GameFacade.DEBUG_FACADE];
		}
		
		protected override void InitializeController() {
			base.InitializeController();
			
			RegisterCommand(DebugFacadeCMD.DEBUG_C,new DebugCommand());
			RegisterCommand(DebugFacadeCMD.LOG_C,new LogCommand());
		}
	}
}
