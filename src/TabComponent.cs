/*
 * Pairs each child tab button with a sibling panel of the same name under this object's parent,
 * and shows only the panel named by currentUIName. ChangeUI switches panels on a tab click and
 * sends Show to the panel it opens. Some tabs first check the hero's camp level against a limit.
 * One tab requests data over PureMVC instead of switching, and one also refreshes
 * ManoeuverControl.
 */
using UnityEngine;
using System.Collections.Generic;

public class TabComponent : MonoBehaviour {
    Dictionary<string, Transform> uiDic = new Dictionary<string , Transform>();
    /// <summary>
    /// Must be set before Start, which calls Equals on it. It names the tab and panel shown first.
    /// </summary>
    public string currentUIName = null;

	// Use this for initialization
	void Start () {
        int count = transform.childCount;// 5个tab按钮
        for (int i = 0; i < count; i++)
        {
            string name = transform.GetChild(i).name;// XiaoHuoBan
            
            // Buttons without a matching sibling panel are not registered, and duplicate child
            // names make Add throw.
            Transform _trans = transform.parent.FindChild(name);//FindChild(n) ->UPanel->XiaoHuoBan

            if (_trans != null)
            {//加入字典
                uiDic.Add(name, _trans);
                if (currentUIName.Equals(name))
                {
                    uiDic[name].gameObject.SetActive(true);
                    // The starting tab's checkbox is ticked so the button state matches the shown
                    // panel.
                    transform.FindChild(name).GetComponent<UICheckbox>().StartsChechedUI(true);
                }
                else
                {
                    uiDic[name].gameObject.SetActive(false);
                }
            }
        }

	}
    private void ChangeUI(GameObject gameObj)
    {
        // Clicking the current tab does nothing. Clicking an unregistered button falls through to
        // the last branch.
        if (!currentUIName.Equals(gameObj.name) && uiDic.ContainsKey(gameObj.name))
        {
            /* 小伙伴 */
            if (gameObj.name == "XiaoHuoBan")
            {
                // This branch changes only currentUIName and shows the loading indicator; it
                // neither hides the old panel nor shows the new one.
                currentUIName = gameObj.name;
                //发送数据
                PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("GET_XIAOHUOBANDATA");
                //发送加载条开始
                Loading.Instance.isLoading(true);
            }
            else if (gameObj.name == "DizhiJingmeiqianghuaUI" && !DiZiAboutControl.Instance.isOther)
            {
                // The level gates apply only while isOther is false; otherwise these tabs fall
                // through to the plain switch at the end. Below the limit the tab stays unchanged,
                // and the message shows the required level between two text pieces.
                if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingMaiQiangHuaLevelID))
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yourLevel) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JingMaiQiangHuaLevelID) + FountController.instance.getInfo(FountController.instance.EnterQiangHua));
                    return;
                }
                else
                {
                    // The old panel is hidden before currentUIName moves, because uiDic is looked
                    // up by the old name.
                    uiDic[currentUIName].gameObject.SetActive(false);
                    currentUIName = gameObj.name;
                    uiDic[gameObj.name].gameObject.SetActive(true);
                    uiDic[gameObj.name].gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (gameObj.name == "DiZiXiuLianUI" && !DiZiAboutControl.Instance.isOther)
            {
                if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DiziXiLianLevelID))
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yourLevel) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DiziXiLianLevelID) + FountController.instance.getInfo(FountController.instance.EnterXiuLian));
                    return;
                }
                else
                {
                    uiDic[currentUIName].gameObject.SetActive(false);
                    currentUIName = gameObj.name;
                    uiDic[gameObj.name].gameObject.SetActive(true);
                    uiDic[gameObj.name].gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (gameObj.name == "DiZiJinJie" && !DiZiAboutControl.Instance.isOther)
            {
                if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JinJieID))
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yourLevel) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.JinJieID) + FountController.instance.getInfo(FountController.instance.EnterJinJie));
                    return;
                }
                else
                {
                    uiDic[currentUIName].gameObject.SetActive(false);
                    currentUIName = gameObj.name;
                    uiDic[gameObj.name].gameObject.SetActive(true);
                    uiDic[gameObj.name].gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (gameObj.name == "Weishou")
            {
                uiDic[currentUIName].gameObject.SetActive(false);
                currentUIName = gameObj.name;
                uiDic[gameObj.name].gameObject.SetActive(true);
                uiDic[gameObj.name].gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
                // After the Weishou panel is shown, ManoeuverControl is also asked to refresh.
                ManoeuverControl.Instance.xiazhenRight();
                ManoeuverControl.Instance.updatemianplan();
            }
            else
            {
                uiDic[currentUIName].gameObject.SetActive(false);
                currentUIName = gameObj.name;
                uiDic[gameObj.name].gameObject.SetActive(true);
                uiDic[gameObj.name].gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if(!uiDic.ContainsKey(gameObj.name))
        {
            // An unregistered button sends OnClick back to the current tab's button, which must be
            // a direct child named currentUIName.
            transform.FindChild(currentUIName).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }
}
