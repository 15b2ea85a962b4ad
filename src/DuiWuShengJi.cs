/*
 * Shows the level-up tips panel for the player's camp and, once it closes, picks the next guide
 * step. ShowInfo plays a sprite effect, instantiates the tips prefab as a child, fills its labels
 * from the config row for the current campLv and the player's info, and wires its close button to
 * CloseItem. CloseItem waits 0.2 seconds, hides this object, destroys the panel and runs
 * CheckGuide, which hands the callback from ShowInfo to any TipsGuide it opens.
 */
using UnityEngine;
using System.Collections;
using game.model;
using game.model.vo.HeroPlayer;
using System;
using game.facade.data;
using game.model.proxy;

public class DuiWuShengJi : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it is null before this object wakes and refers to whichever instance woke
	/// last.
	/// </summary>
	private static DuiWuShengJi dwsj;
	
	public static DuiWuShengJi Instance
	{
		get { return dwsj; }
	}
	
	void Awake()
	{
		dwsj = this;
	}

    Action callback;
	
	GameObject obj;

    int campLv;

	public void ShowInfo(Action callback)
    {
        SpriteEffectAnimation sprEffAni = new SpriteEffectAnimation(this.gameObject, "picture_11_shengji", 8, true);
        // Finds the effect by its clone name under this transform and moves it above the panel.
        transform.Find("picture_11_shengji(Clone)").localPosition = new Vector3(0, 80, -20);

        this.callback = callback;

        obj = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsDuiWushengji")); 

		SchoolInfoVO playerInf  = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        campLv = playerInf.campLv;
		ZhangMenData zmData  = ZhangMenConfigData.getSelf().getZhangMenData(campLv);	
		// Shows how many more disciples the new level allows: if diziNum is 12 at campLv and 10 at
		// campLv - 1, the label reads +2. This needs a config row for campLv - 1.
		obj.transform.Find("LabelRenShu").GetComponent<UILabel>().text = "[238e23]+" + (zmData.diziNum - ZhangMenConfigData.getSelf().getZhangMenData(campLv - 1).diziNum);
		obj.transform.Find("Labelduiwudengji").GetComponent<UILabel>().text = zmData.lv.ToString();
		obj.transform.Find("Labelweiwang").GetComponent<UILabel>().text = playerInf.campWeiWang + "/" + zmData.needExp;
		obj.transform.Find("Labelduiyuandengji").GetComponent<UILabel>().text = zmData.maxLv.ToString();
		obj.transform.Find("Labelqianghuadengji").GetComponent<UILabel>().text = zmData.maxStrLv.ToString();
		obj.transform.Find("Labeljin").GetComponent<UILabel>().text = zmData.rewardYuanBao.ToString();
		obj.transform.Find("Labelyin").GetComponent<UILabel>().text = zmData.reward2.ToString();
        UIButtonMessage BtHid = obj.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        BtHid.target = this.gameObject;
        BtHid.functionName = "CloseItem";
		
		if(obj != null)
		{            
			obj.transform.parent = transform;  
            obj.transform.localPosition = new Vector3(0,0,-5);
            obj.transform.localScale = Vector3.one;
			gameObject.SetActive(true);

            Debug_our.Log("显示 tips ======>>>"+this.gameObject.name);
		}
	}
	
	void CloseItem(GameObject target) 
	{
        StartCoroutine(delayChangePanel(0.2f));
	}
	
	IEnumerator delayChangePanel(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
        gameObject.SetActive(false);
        // obj is cleared after Destroy so that this field no longer refers to the destroyed panel.
        obj.transform.parent = null;
        Destroy(obj);
        obj = null;

        CheckGuide();

	}

    /// <summary>
    /// Checks guide steps in order, and most matches end with a return. Step 76 needs
    /// GetGuild("76") to be 0 and campLv at least 9. Step 36 (campLv at least 12) has no return, so
    /// the VIP-award and three-disciple checks still run after it and can open a second TipsGuide.
    /// </summary>
    void CheckGuide()
    {
        Debug_our.LogError("check level up panel ! " + GuideManager.NowIndex);
        if (DataManager.GetGuild("76")==0 && KindUtil.GetHeroInfo().campLv >= 9)
        {
            GuideManager.NowIndex = 76;

            TipsGuideControl Prefab = GUIManage.Instance.RequestFirstUI3("TipsGuide", null, new Vector3(0,0,-150), null, false, false,false).GetComponent<TipsGuideControl>();
            Prefab.setCallback(callback);
            return;
        }

        if (DataManager.GetGuild("36") == 0 && KindUtil.GetHeroInfo().campLv >= 12)
        {
            GuideManager.NowIndex = 36;

            TipsGuideControl Prefab = GUIManage.Instance.RequestFirstUI3("TipsGuide", null, new Vector3(0, 0, -150), null, false, false, false).GetComponent<TipsGuideControl>();
            Prefab.setCallback(callback);
        }

        if (ChecklevelUpCenter.Instance.checkTheLevel() == ChecklevelUpCenter.EnumLevelUpEventType.FirstVipAward)
        {
            GuideManager.NowIndex = 31;

            TipsGuideControl Prefab = GUIManage.Instance.RequestFirstUI3("TipsGuide", null, new Vector3(0, 0, -150), null, false, false, false).GetComponent<TipsGuideControl>();
            Prefab.setCallback(callback);
            return;
        }

        if(ChecklevelUpCenter.Instance.checkTheLevel() == ChecklevelUpCenter.EnumLevelUpEventType.CanShangZhenThreeDizi)
        {
            // Step 51 opens when it is already the current index or GetGuild returns 0 or 1 for
            // it.
            if (GuideManager.NowIndex == 51 || DataManager.GetGuild("51") == 0 || DataManager.GetGuild("51") == 1)
            {
                GuideManager.NowIndex = 51;

                TipsGuideControl Prefab = GUIManage.Instance.RequestFirstUI3("TipsGuide", null, new Vector3(0, 0, -150), null, false, false, false).GetComponent<TipsGuideControl>();
                Prefab.setCallback(callback);
            }
            return;
        }
    }
}
