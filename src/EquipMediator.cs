/*
 * Routes results published under EquipFacade names to the screens that show them: EQUIP_INIT and
 * EQUIP_SELL go to EquipControl, EQUIP_ZHUANGBEI goes to DiZiAboutControl, and EQUIP_LEVEL,
 * EQUIP_CHONGZHU and the BAOSHI names go to ForgeControl or BaoShiHeCheng. PureMVC reads
 * ListNotificationInterests when the mediator is registered and then delivers only those names to
 * HandleNotification. Maps carried by the BAOSHI notifications are also kept in static
 * dictionaries on ForgeControl, keyed by only_equipId or baoshi_id, so the newest copy per id is
 * available to the forge UI. Each handled notification first clears the loading indicator, then
 * uses the body in the form that name carries.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade.data;
using game.util;
using game.model.proxy;
using game.model.vo;
using game.model.vo.HeroPlayer.IBattlePlayer;
using IBattlePlayer = game.model.vo.HeroPlayer.IBattlePlayer.IBattlePlayer;
using game.model.vo.HeroPlayer;
using EquipModule = com.game.common.game.facade.equip.EquipFacade;
using com.game.common.game.model.vo.equip;
using UnityEngine;

public class EquipMediator : Mediator
{

    /// <summary>
    /// Passes null as the view component; the mediator reaches the UI through static singleton
    /// controllers instead of a held view.
    /// </summary>
    public EquipMediator(string key)
        : base(key, null)
    {
    }

    /// <summary>
    /// A fresh list is built on each access; a name left out here never reaches HandleNotification.
    /// </summary>
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> interests = new List<string>();
            interests.Add(EquipModule.EQUIP_INIT);
            interests.Add(EquipModule.EQUIP_ZHUANGBEI);
            interests.Add(EquipModule.EQUIP_LEVEL);
            interests.Add(EquipModule.EQUIP_SELL);
            interests.Add(EquipModule.EQUIP_CHONGZHU);
            interests.Add(EquipModule.EQUIP_SHENGXING);
            interests.Add(EquipModule.EQUIP_BAOSHI);
            interests.Add(EquipModule.EQUIP_BAOSHI_DAKONG);
            interests.Add(EquipModule.EQUIP_BAOSHI_HECHENG);
            interests.Add(EquipModule.EQUIP_BAOSHI_HECHENG_SUO);
            interests.Add(EquipModule.EQUIP_BAOSHI_RANGQIAN);
            interests.Add(EquipModule.EQUIP_BAOSHI_ZHAICHU);    
            return interests;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        // The loading indicator is turned off before the switch, so it is cleared for every listed
        // notification whatever the branch then does.
        Loading.Instance.isLoading(false);

        switch (notification.Name)
        {
            case EquipModule.EQUIP_INIT:
                // UpdateData receives the raw body as the single element of an object array.
                EquipControl.Instance.UpdateData(new object[] { notification.Body });
                break;
            case EquipModule.EQUIP_ZHUANGBEI:
                DiZiAboutControl.Instance.UpdateDiZiEquip();
                break;
            case EquipModule.EQUIP_LEVEL:
                // Nothing happens when the forge screen has no instance. The child named ShengXing
                // decides the target: while it is active the EquipVO2 body refreshes that panel
                // and a FountController message shows; otherwise ForgeEffect plays and
                // UpdateUIQiangHua refreshes.
                if (ForgeControl.Instance != null)
                {
                    EquipVO2 equip = (EquipVO2)notification.Body;
                    if (ForgeControl.Instance.gameObject.transform.Find("ShengXing").gameObject.activeSelf)
                    {
                        ForgeControl.Instance.UpdateUIShengXing(equip);
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shengxingchenggong));
                    }
                    else
                    {
                        ForgeControl.Instance.ForgeEffect(equip);
                        ForgeControl.Instance.UpdateUIQiangHua(equip);
                    }
                }
                break;
            case EquipModule.EQUIP_SELL:
                // The message and Resposition run only while EquipControl has an instance;
                // otherwise this reply only clears the loading indicator.
                if (EquipControl.Instance != null)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chushouchenggong));
                    EquipControl.Instance.Resposition();
                }
                break;
            case EquipModule.EQUIP_CHONGZHU:
                if (ForgeControl.Instance != null)
                {
                    // The body here is only an id unboxed as long, so a boxed int would throw
                    // InvalidCastException; the item comes from the hero's equipList and the forge
                    // view stays unchanged when the id is absent.
                    long equipId = (long)notification.Body;
                    if (KindUtil.GetHeroInfo().equipList.ContainsKey(equipId))
                    {
                        EquipVO2 equip = KindUtil.GetHeroInfo().equipList[equipId];
                        ForgeControl.Instance.UpdateUIChongZhu(equip);
                    }
                }
                break;
            case EquipModule.EQUIP_SHENGXING:
                break;

            //挖洞
            case EquipModule.EQUIP_BAOSHI_DAKONG:
                zhuangbeikongmapVO value1 = new zhuangbeikongmapVO();
                value1 = (zhuangbeikongmapVO)notification.Body;
                if (ForgeControl.Instance != null)
                {
                    // Falls back to a blank EquipVO2 when equipList has no entry for only_equipId,
                    // so UpdateUIBaoShiRangQian still receives a non-null item.
                    EquipVO2 MyEquipVo = new EquipVO2();
                    if (KindUtil.GetHeroInfo().equipList.ContainsKey(value1.only_equipId))
                    {
                        MyEquipVo = KindUtil.GetHeroInfo().equipList[value1.only_equipId];
                    }
                    // Keeps only the newest zhuangbeikongmapVO per only_equipId, replacing any
                    // earlier entry.
                    if (ForgeControl.zhuangbeikongmapinfoVOs.ContainsKey(value1.only_equipId))
                    {
                        ForgeControl.zhuangbeikongmapinfoVOs[value1.only_equipId] = value1;
                    }
                    else
                    {
                        ForgeControl.zhuangbeikongmapinfoVOs.Add(value1.only_equipId, value1);
                    }
                    ForgeControl.Instance.UpdateUIBaoShiRangQian(MyEquipVo, value1);
                    Debug.Log("Fuck !!!!!!!!");
                }
                // Refresh_DK is static, so it is set even when the forge instance is null.
                ForgeControl.Refresh_DK = true;
                ForgeControl.Instance.CloseDaKongTipsUI();
                break;
            //宝石镶嵌 
            case EquipModule.EQUIP_BAOSHI:
                if (ForgeControl.Instance != null)
                {
                    zhuangbeikongmapVO zhuangbei = (zhuangbeikongmapVO)notification.Body;
                    EquipVO2 MyEquipVo = new EquipVO2();
                    Debug.Log("@@@@@ 装備孔映射表装备ID  :  " + zhuangbei.only_equipId);
                    // Searches EquipControl.fullEquip linearly rather than equipList; if several
                    // entries share the id the last match wins, and with none the blank EquipVO2
                    // remains.
                    for (int i = 0; i < EquipControl.fullEquip.Count; i++)
                    {
                        if (EquipControl.fullEquip[i].onlyId == zhuangbei.only_equipId)
                        {
                            MyEquipVo = EquipControl.fullEquip[i];
                            Debug.Log("！！！找到啦！！找到了装备：" + MyEquipVo.onlyId);
                        }
                    }
                    if (ForgeControl.zhuangbeikongmapinfoVOs.ContainsKey(zhuangbei.only_equipId))
                    {
                        ForgeControl.zhuangbeikongmapinfoVOs[zhuangbei.only_equipId] = zhuangbei;
                    }
                    else
                    {
                        ForgeControl.zhuangbeikongmapinfoVOs.Add(zhuangbei.only_equipId, zhuangbei);
                    }
                    // Reads kongstateList from index 1 through kong_length, so the list must hold
                    // at least kong_length + 1 entries; with kong_length 3 it logs indices 1, 2
                    // and 3.
                    for (int i = 1; i <= zhuangbei.kong_length; i++)
                    {
                        Debug.Log("zbkvo 是否開孔 ： " + zhuangbei.kongstateList[i]);
                    }
                }
                break;
            //宝石合成
            case EquipModule.EQUIP_BAOSHI_HECHENG:
                baoshimapVO value = (baoshimapVO)notification.Body;
                Debug.Log("vo : " + value.baoshi_id);
                Debug.LogError("RQ ; " + ForgeControl.RQ);
                SchoolInfoVO hero = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
                // Stores the baoshimapVO by baoshi_id in ForgeControl.current_baoshimapinfoVOs,
                // overwriting an entry for the same id; this branch checks no forge instance.
                if (ForgeControl.current_baoshimapinfoVOs.ContainsKey(value.baoshi_id))
                {
                    ForgeControl.current_baoshimapinfoVOs[value.baoshi_id] = value;
                    Debug.Log("vo 覆盖掉current_baoshimapinfoVOs啦!!!");
                }
                else
                {
                    ForgeControl.current_baoshimapinfoVOs.Add(value.baoshi_id, value);
                    Debug.Log("vo 加进去啦current_baoshimapinfoVOs啦!!!");
                }
                break;
            case EquipModule.EQUIP_BAOSHI_HECHENG_SUO:
                // The body is a boxed bool; SuoChangeHeChengUI gets it first, then it picks one of
                // two FountController messages.
                Boolean flag = (Boolean)notification.Body;
                BaoShiHeCheng.Instance.SuoChangeHeChengUI(flag);
                if (flag)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.hechengchenggong));
                }
                else
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.baoshihechengshibai));
                }
                break;
            //镶嵌 
            case EquipModule.EQUIP_BAOSHI_RANGQIAN:
                // Both outcomes store the flag in ForgeControl.ranqian_flag and then call
                // OnClickBaoShi, in that order; only the message differs.
                Boolean rangqianFlag = (Boolean)notification.Body;

                if (rangqianFlag)
                {
                    ForgeControl.ranqian_flag = rangqianFlag;
                    ForgeControl.Instance.OnClickBaoShi();
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.rangqianchenggong));
                }
                else
                {
                    ForgeControl.ranqian_flag = rangqianFlag;
                    ForgeControl.Instance.OnClickBaoShi();
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.rangqianshibai));
                }
                break;
            //摘除 
            case EquipModule.EQUIP_BAOSHI_ZHAICHU:
                Boolean flagg = (Boolean)notification.Body;
                // Only a true flag refreshes through OnClickBaoShi; false just shows its message.
                if (flagg)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.zhaichuchenggong));
                    ForgeControl.Instance.OnClickBaoShi(); 
                }
                else
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.zhaichushibai));
                }
                break;
        }
    }
}
