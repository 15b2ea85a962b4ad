/*
 * Posts one bool on "XiuLian_Facade" under XiuLianCMD.XiuLianShuaXin: the server's flag on
 * success, or false on failure, followed by the localized error window.
 */
using com.game.net;
using game.util;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;
using game.log;

namespace com.game.net.game.controller.XiuLian
{
    public class XiuLianShuaXinRespone : BaseResponse
    {
        public XiuLianShuaXinRespone()
            : base()
        {

        }

        public override void onFault(IByteBuffer data)
        {
            PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLianShuaXin, false);
            LanguageData languageData = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(languageData);

        }
        public override void onSuccess(IByteBuffer data)
        {
            // The success reply is read as exactly one bool.
            PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLianShuaXin, data.readBoolean());
        }
    }
}
