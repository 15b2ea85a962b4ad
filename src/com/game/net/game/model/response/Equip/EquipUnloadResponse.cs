/*
 * Handles the reply after equipment is taken off, and reads the same layout as
 * ChangeZhuangBeiResponse. It rebuilds one disciple's equip list from the player's equipList
 * objects, then sends EQUIP_ZHUANGBEI on EQUIP_FACADE. On fault the reply's language message is
 * shown in a system window.
 */
namespace com.game.net.game.model.response.Equip
{
    using com.game.net;
    using global::game.facade.data;
    using global::game.log;
    using global::game.model.proxy;
    using global::game.model.vo.HeroPlayer;
    using global::game.util;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Collections.Generic;

    internal class EquipUnloadResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            LanguageData languageReponse = LanguageKit.getLanguageReponse(data);
            Log.log(new object[] { "返回装备技能信息错误:" });
            NoticeManager.sendSysWindow(languageReponse);
        }

        public override void onSuccess(IByteBuffer data)
        {
            SchoolInfoVO schoolInfo = (SchoolInfoVO) DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            Log.log(new object[] { "更新弟子装备" });
            // The read order is fixed: a long, the int key into diZiList, a signed byte count,
            // then an int and a long equipment id for each entry.
            long key = data.readLong();
            int index = data.readInt();
            // readByte is signed, so a count byte of 0x80 or more reads as negative and the loop
            // runs zero times.
            int equipCount = data.readByte();
            // Only a known disciple is changed. Its list is cleared first so the reply replaces it
            // entirely, and ids missing from equipList are dropped.
            if (schoolInfo.diZiList.ContainsKey(index))
            {
                schoolInfo.diZiList[index].equip.Clear();
                List<com.game.common.game.model.vo.equip.EquipVO2> list = new List<com.game.common.game.model.vo.equip.EquipVO2>();
                for (int i = 0; i < equipCount; i++)
                {
                    int num4 = data.readInt();
                    long equipId = data.readLong();
                    if (schoolInfo.equipList.ContainsKey(equipId))
                    {
                        schoolInfo.diZiList[index].equip.Add(schoolInfo.equipList[equipId]);
                    }
                }
            }
            INotifier notifier = Facade.GetInstance("EQUIP_FACADE");
            notifier.SendNotification("EQUIP_ZHUANGBEI");
        }
    }
}
