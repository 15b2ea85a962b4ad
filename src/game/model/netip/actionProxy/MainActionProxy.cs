/*
 * Subclass whose VIP check fetches the hero player info from the data facade and stores it, then
 * still answers false. The cast throws if that proxy's Data is not a HeroPlayerInfoVO.
 */
using game.model.netip;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;

namespace game.model.netip.actionProxy
{

    public class MainActionProxy : BaseActionProxy
    {
        public MainActionProxy() {
        }

        public override bool isVipAction()
        {
            IProxy hpProxy = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.HERO_PLAYER_INFO);
            heroinfo = (HeroPlayerInfoVO)hpProxy.Data;

            return false;
        }

        private HeroPlayerInfoVO heroinfo;
    }
}
