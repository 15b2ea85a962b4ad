/*
 * Updates the player's school stamina and energy figures from the server and tells the popup layer
 * to refresh everything.
 */
using com.game.net;
using game.log;
using com.game.net.game.controller.net.school;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;

namespace com.game.net.game.controller.net.school
{
	public class OpenSchoolInfoResponse :BaseResponse
	{
		public OpenSchoolInfoResponse ()
		{
		}
		
		
		public override void onFault (IByteBuffer data)
		{
			// A failure is only logged; the stored values and the loading state are left
			// untouched.
			Log.log("nils OpenSchoolInfoResponse error!!!!!!!!!!\n" + global::game.util.LanguageKit.getLanguageReponse(data));
		}
		
		public override void onSuccess (IByteBuffer data)
		{
			Log.log("nils OpenSchoolInfoResponse success");
			// The proxy's Data must be a SchoolInfoVO, or the cast throws. The object is changed
			// in place and then assigned back to the proxy.
			SchoolInfoVO s = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			// The four ints arrive in this fixed order: next and total stamina, then next and
			// total energy.
			s.nextTiLi = data.readInt();
			s.allTiLi = data.readInt();
			s.nextYuanQi = data.readInt();
			s.allYuanQi = data.readInt();
			Log.log(""+s.nextTiLi + "   " +s.allTiLi+"   " +s.nextYuanQi + "    "+ s.allYuanQi);
			DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data=s;
			PureMVC.Patterns.Facade.GetInstance(global::game.facade.GameFacade.POP_FACADE).SendNotification("SCHOOLINFO_FRUSH","all");
		}
	}
}
