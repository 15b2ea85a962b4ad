/*
 * Forwards skill-related notifications to controllers and clears the loading indicator for every
 * notification it receives.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;
using game.model.vo.HeroPlayer;

public class WuXueMediator : Mediator 
{
	public WuXueMediator(string key)
	{
		m_mediatorName = key;
	}
	
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> notifications = new List<string>();
			
			notifications.Add("EQUIP_INIT");
			notifications.Add("WUXUE_ZHUANGBEI");
			notifications.Add("WUXUE_LEVEL");
			
            return notifications;
        }
    }

    public override void HandleNotification(INotification notification)
    {
		// This runs before the switch, so the indicator is cleared for every listed notification.
		Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
			case "EQUIP_INIT":
				if (WuXueControl.Instance != null)
				{
					WuXueControl.Instance.UpdateData(new object[] { notification.Body });
				}
				break;
			case "WUXUE_ZHUANGBEI":
				// Unlike EQUIP_INIT, this case and WUXUE_LEVEL expect their controller instance to
				// exist.
				DiZiAboutControl.Instance.UpdateDiZiSkills((List<HeroPlayerSkillVO>)notification.Body);
				break;
			case "WUXUE_LEVEL":
				Loading.Instance.isLoading(false);
				WuXueControl.Instance.WuXueLevelCallBack((bool)notification.Body);
				break;
        }
    }
}
