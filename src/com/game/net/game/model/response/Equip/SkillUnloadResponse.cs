/*
 * Parses a skill-unload reply into a new list of skill records and sends it on WUXUE_FACADE. It
 * sends the same notification as WuXueZhuangBeiResponse, so listeners receive both replies in the
 * same form. On fault the reply's language message is shown in a system window.
 */
namespace com.game.net.game.model.response.Equip
{
    using com.game.net;
    using global::game.model.vo.HeroPlayer;
    using global::game.util;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Collections.Generic;

    internal class SkillUnloadResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            LanguageData languageReponse = LanguageKit.getLanguageReponse(data);
            global::game.log.Log.log(new object[] { "返回装备技能信息错误:" });
            NoticeManager.sendSysWindow(languageReponse);
        }

        public override void onSuccess(IByteBuffer data)
        {
            global::game.log.Log.log(new object[] { "更新弟子装备" });
            // A signed count byte; each entry is parsed by bytesReadForDiZi, which must consume
            // exactly one record for the next read to line up.
            int num = data.readByte();
            List<HeroPlayerSkillVO> list = new List<HeroPlayerSkillVO>();
            for (int i = 0; i < num; i++)
            {
                HeroPlayerSkillVO item = new HeroPlayerSkillVO();
                item.bytesReadForDiZi(data);
                list.Add(item);
            }
            INotifier notifier = Facade.GetInstance("WUXUE_FACADE");
            notifier.SendNotification("WUXUE_ZHUANGBEI", list);
        }
    }
}
