/*
 * Reads the shared game status held by the GAME_STATUS_PROXY proxy of the DATA_FACADE facade and
 * reports whether any of five state conditions holds.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.model.proxy;
using game.net;
using game.model.gamestatus;
using com.game;
namespace game.view.checkstate
{
	public class CheckHeroState
	{
		public CheckHeroState()
		{
		}
		public static bool isSpecialState(){
			// Proxy.Data must hold a GameState, otherwise this cast throws InvalidCastException.
			Proxy proxy = (Proxy)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.GAME_STATUS_PROXY);
			GameState gs = (GameState)proxy.Data;
			bool result = false;
			// Any single match is enough; for example, a TRADE trade state with every other state
			// normal still returns true.
			if(gs.getSelfFightState() != SelfFightState.NOSELFFIGHT ||
			   gs.getTradeState() == TradeState.BAITAN ||
			   gs.getTradeState() == TradeState.TRADE ||
			   gs.getActState() == ActionState.DIE ||
			   gs.getActState() == ActionState.TIAOYUE){
				result = true;	
			}
			return result;		
		}		
		
	}
}
