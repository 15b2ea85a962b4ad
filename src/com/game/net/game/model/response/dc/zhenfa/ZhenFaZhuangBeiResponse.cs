/*
 * Reply handler for equipping a formation. A failure is decoded into a localized message and shown
 * in a system window. A success only writes a log line and leaves the payload unread.
 */
using PureMVC.Patterns;
using com.game.util;
using com.game.net;
using game.model.proxy;
using game.util;
using game.log;
using game.model.vo.login;
using game.model.vo.HeroPlayer;

namespace com.game.net.game.model.response.dc.zhenfa
{
     public class ZhenFaZhuangBeiResponse : BaseResponse
     {
        public ZhenFaZhuangBeiResponse() : base()
        {

        }

        public override void onFault(IByteBuffer data)
        {
            LanguageData cmd = LanguageKit.getLanguageReponse(data);

            Log.log("进入游戏 error:");
            NoticeManager.sendSysWindow(cmd);
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.log("阵法装备返回");
        }
      
    }

}
