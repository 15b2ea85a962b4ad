/*
 * Handles LveDuoFacade replies: Get_SuiPianInfo either opens the lveduoUI panel or updates it in
 * place, while the other three names go straight to their controllers. Whether
 * lveduoControl.Instance exists decides between first open and update, and a first open is gated
 * by the hero's campLv against a limit from ClientSpecialLimintCenter. The loading indicator is
 * cleared before any branch runs.
 */
using System;
using System.Collections.Generic;
using com.game;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.model.vo.HeroPlayer.IBattlePlayer;
using IBattlePlayer = game.model.vo.HeroPlayer.IBattlePlayer.IBattlePlayer;
using game.util;
using com.game.common.game.model.vo.lveduo;
using LveDuoModule = LveDuoFacade;
public class LveDuoMediator : Mediator
{
    public LveDuoMediator(string key)
        : base(key, null)
    {
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> interests = new List<string>();
            interests.Add(LveDuoModule.Get_SuiPianInfo);
            interests.Add(LveDuoModule.Get_LveDuoRoleslist);
            interests.Add(LveDuoModule.SuiPian_HeCheng);
            interests.Add(LveDuoModule.FanPaiZi); 	

            return interests;
        } 
    }


    public override void HandleNotification(INotification notification)
    {
        Loading.Instance.isLoading(false);

        switch (notification.Name)
        { 
            //碎片信息
            case LveDuoModule.Get_SuiPianInfo: 
                LveDuoInfoVO infoVO = (LveDuoInfoVO)notification.Body;
                // A null instance means the panel is not open yet; then an info whose equipNumber,
                // SkillNumber and ZhenFaNumber are all zero only shows a message and opens
                // nothing.
                if (lveduoControl.Instance == null)
                {
                    if (infoVO.equipNumber == 0 && infoVO.SkillNumber == 0 && infoVO.ZhenFaNumber == 0)
                    {
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.wukelveduosuipian));
                    }
                    else
                    {
                        Dictionary aa = new Dictionary();
                        aa["data"] = infoVO;
                        // Below the limit the message is built as text, limit, text; with a limit
                        // of 20 and campLv 15, the number 20 appears between the two pieces and no
                        // panel opens.
                        if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.LveDuoLevelID))
                        {
                            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xiaoyu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.LveDuoLevelID) + FountController.instance.getInfo(FountController.instance.bunengjinru));
                        }
                        else if (ZhuShouController.instance != null && ZhuShouController.instance.isEnable)
                        {
                            ZhuShouController.instance.toLveDuo(aa);
                        }
                        else
                        {
                            GUIManage.Instance.RequestFirstUI("lveduoUI", aa);
                        }
                    }
                }
                else
                {
                    // The open panel gets the same one-key dictionary, with the info under data,
                    // that the opening path builds.
                    Dictionary aa = new Dictionary();
                    aa["data"] = infoVO;
                    lveduoControl.Instance.UpdateItem(aa);
                }
                break;
            //掠夺目标的列表权限
            case LveDuoModule.Get_LveDuoRoleslist:
                GetRolesListControl.Instance.UpdateData(new object[] { notification.Body });
                break;
            //碎片合成
            case LveDuoModule.SuiPian_HeCheng:
                lveduoControl.Instance.HeChengReslut((Boolean)notification.Body);
                break;
            //翻牌子
            case LveDuoModule.FanPaiZi:  
                lveduoControl.Instance.Refrush();
                break;

        }
    }
}
