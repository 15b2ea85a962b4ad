/*
 * Parses the reply to the main XiuLian request into a XiuLianClient and posts it on
 * "XiuLian_Facade" under XiuLianCMD.XiuLian. A successful result first updates the player's school
 * data.
 */
using com.game.net;
using game.util;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;
using game.log;

namespace com.game.net.game.controller.XiuLian
{
    public class XiuLianRespone : BaseResponse
    {
        public XiuLianRespone()
            : base()
        {

        }

        public override void onFault(IByteBuffer data)
        {
            // On failure, the posted client has Result false, Beishu 1 and every other field at
            // its default.
            XiuLianClient xiulian = new XiuLianClient();
            xiulian.Result = false;

            PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLian, xiulian);
            LanguageData languageData = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(languageData);
        }
        public override void onSuccess(IByteBuffer data)
        {
            XiuLianClient xiulian = new XiuLianClient();
            xiulian.Result = data.readBoolean();
            xiulian.XiuLianID = data.readInt();

            // DiZiID and Beishu follow only when Result is true. Otherwise DiZiID stays 0 and
            // Beishu stays 1 from the constructor.
            if (xiulian.Result)
            {
                xiulian.DiZiID = data.readInt();
                xiulian.Beishu = data.readByte();
            }
            

            xiulian.ZhuangTai = false;


            if (xiulian.Result)
            {
                // The school record in the HERO_PLAYER_INFO proxy is updated before the
                // notification is posted.
                SchoolInfoVO schoolInfoVo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
                if (schoolInfoVo != null)
                {
                    schoolInfoVo.byteWriteForXiuLianShuXing(xiulian.DiZiID, xiulian.XiuLianID,xiulian.Beishu);  //更新弟子多倍修炼
                }
            }  


            PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLian, xiulian);
        }
    }
}
