/*
 * Reports the item request result on "XiuLian_Facade" under XiuLianCMD.XiuLianDaoJu as one bool:
 * the server's flag on success, or false on failure.
 */
using com.game.net;
using game.util;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;
using game.log;

namespace com.game.net.game.controller.XiuLian
{
    public class XiuLianDaoJuRespone : BaseResponse
    {
        public XiuLianDaoJuRespone()
            : base()
        {

        }

        public override void onFault(IByteBuffer data)
        {
             
            // false is posted before the error window is shown, so listeners get a result either
            // way.
            PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLianDaoJu,false);
            LanguageData languageData = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(languageData);
        }
        public override void onSuccess(IByteBuffer data)
        {
           
            PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLianDaoJu,data.readBoolean());
        }
    }
}
