/*
 * Handles the reply to a claim request. On fault it shows a system window built from the buffer's
 * language data and sends ZhuShouLingQu with a null body. On success it reads an id and a success
 * flag into a ZhuShouInfoVO and updates the cached hero player info according to the VO's type. It
 * then sends ZhuShouLingQu with that object, so the two outcomes differ only in the body.
 */
using com.game.net;
using game.facade.data;
using game.facade;
using game.log;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using game.model.proxy;
using com.game.common.game.ZhuShou;
using game.util;
using game.model.vo.HeroPlayer;

namespace com.game.net.game.controller.ZhuShou
{
    public class ZhuShouRespone : BaseResponse
    {
        public ZhuShouRespone()
        {
        }

        public override void onFault(IByteBuffer data)
        {
            Log.log("===================================助手连接失败 :");

            LanguageData ld = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(ld);

            INotifier notifier = Facade.GetInstance("ZhuShou_FACADE");
            notifier.SendNotification("ZhuShouLingQu", null);
        }

        public override void onSuccess(IByteBuffer data)
        {
            ZhuShouInfoVO shu = new ZhuShouInfoVO() ;
            shu.id = data.readInt();
            shu.lingQuChengGong = data.readBoolean();
            // type is not read from the buffer here; the switch below uses whatever value it holds
            // after init.
            shu.init("ZhuShouLingQu");
            Log.log("================================助手领取返回成功 : id:" + shu.id + " rate:" + shu.rate + " lingQuChengGong:" + shu.lingQuChengGong);

            // The proxy's Data must be a SchoolInfoVO, or this cast throws.
            SchoolInfoVO info = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            switch (shu.type)
            {
                case 1:
                    // For type 1, a successful claim removes the entry and a failed one leaves it;
                    // ids that are not present are ignored.
                    if (info.chengJiuInfos.ContainsKey(shu.id))
                    {
                        Log.log("================================成就领取返回成功 : id:" + shu.id + " rate:" + shu.rate + " lingQuChengGong:" + shu.lingQuChengGong);
                        if (shu.lingQuChengGong)
                        {
                            info.chengJiuInfos.Remove(shu.id);
                        }
                    }
                    break;
                case 2:
                    if (info.meiRiRenWuInfoVOs.ContainsKey(shu.id))
                    {
                        Log.log("================================助手领取返回成功 : id:" + shu.id + " rate:" + shu.rate + " lingQuChengGong:" + shu.lingQuChengGong);
                        // For type 2, the entry is kept, the flag is copied onto it and, on
                        // success, zhuangTai is set to 3. Other types change nothing locally.
                        info.meiRiRenWuInfoVOs[shu.id].lingQuChengGong = shu.lingQuChengGong;
                        if (shu.lingQuChengGong)
                        {
                            info.meiRiRenWuInfoVOs[shu.id].zhuangTai = 3;
                        }
                    }
                    break;
                default:
                    break;
            }
           
            //返回信息
            INotifier notifier = Facade.GetInstance("ZhuShou_FACADE");
            notifier.SendNotification("ZhuShouLingQu", (object)shu);
        }
    }
}
