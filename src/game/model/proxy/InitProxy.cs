/*
 * Constructing an InitProxy registers, with DataFacade, a new TxtsProxy built from two null
 * arguments.
 */
using game.facade.data;
using game.model.proxy.txts;

namespace game.model.proxy
{
    public class InitProxy
    {
        public InitProxy()
        {
            init();
        }

        protected void init()
        {
            DataFacade.GetInstance().RegisterProxy(new TxtsProxy(null, null));
        }
    }
}
