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
            SchoolInfoVO VO = (SchoolInfoVO) DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            Log.log(new object[] { "更新弟子装备" });
            long key = data.readLong();
            int index = data.readInt();
            int num2 = data.readByte();
            if (VO.diZiList.ContainsKey(index))
            {
                VO.diZiList[index].equip.Clear();
                List<com.game.common.game.model.vo.equip.EquipVO2> list = new List<com.game.common.game.model.vo.equip.EquipVO2>();
                for (int i = 0; i < num2; i++)
                {
                    int num4 = data.readInt();
                    long num5 = data.readLong();
                    if (VO.equipList.ContainsKey(num5))
                    {
                        VO.diZiList[index].equip.Add(VO.equipList[num5]);
                    }
                }
            }
            INotifier notifier = Facade.GetInstance("EQUIP_FACADE");
            notifier.SendNotification("EQUIP_ZHUANGBEI");
        }
    }
}
