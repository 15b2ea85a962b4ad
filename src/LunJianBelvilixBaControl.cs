using System.Collections;
using System.Collections.Generic;
using game.facade;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Arena champion rewards ("LunjianPaimingUI"): the rank rewards (type 1) and the level rewards
/// (type 2), each row with its condition, its reward, how many are left and a claim button. The
/// arena screen is hidden while it is shown.
/// </summary>
public class LunJianBelvilixBaControl : GUIControl
{
    private const int PAIMING = 1;
    private const int LEVEL = 2;

    protected override void Awake()
    {
        UIEventListener.Get(transform.Find("ButtonClose").gameObject).onClick = CloseAll;
    }

    protected override void InitData()
    {
    }

    /// <summary>
    /// v[0] maps the reward type to its BelvilixBaAward entries, in config order.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        gameObject.SetActive(true);
        Dictionary<int, ArrayList> awards = (Dictionary<int, ArrayList>)v[0];
        ShowAwards(PAIMING, awards.ContainsKey(PAIMING) ? awards[PAIMING] : new ArrayList());
        ShowAwards(LEVEL, awards.ContainsKey(LEVEL) ? awards[LEVEL] : new ArrayList());
    }

    private void ShowAwards(int type, ArrayList list)
    {
        Transform grid = transform.Find((type == PAIMING ? "PaiMing" : "Level") + "/DragPanel/Grid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        for (int i = 0; i < list.Count; i++)
        {
            BelvilixBaAward award = (BelvilixBaAward)list[i];
            // Rows of one type are keyed 1, 2, ... in config order, the order the server sends.
            BelvilixBaAwardData data = type == PAIMING ? LunJianBelvilixBaAwardConfigData.getSelf().getPaiMingBelvilixBaAward(i + 1) : LunJianBelvilixBaAwardConfigData.getSelf().getLevelBelvilixBaAward(i + 1);
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/BelvilixBaItem"))).transform;
            row.parent = grid;
            row.name = "BelvilixBaItem_" + (i + 1);
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            UITools.SetUILabel(row.Find("LabelCondition"), award.condition.ToString());
            UITools.SetUILabel(row.Find("LabelAward"), data.item);
            UITools.SetUILabel(row.Find("LabelLeft"), award.left + "/" + data.totalNum);
            // State 1 is claimable; anything else leaves the button shut.
            row.Find("GetButton").GetComponent<BoxCollider>().enabled = award.state == 1;
            row.Find("GetButton").gameObject.AddComponent<GUIItem>().GameProperty = new int[] { type, award.condition, award.state };
            UIEventListener.Get(row.Find("GetButton").gameObject).onClick = GetAward;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Claims the row's reward, then asks for the list again so the row shows its new state.
    /// </summary>
    private void GetAward(GameObject button)
    {
        int[] award = (int[])button.GetComponent<GUIItem>().GameProperty;
        if (award[2] != 1)
        {
            return;
        }
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_ZHENGBA_AWARD_C", new int[] { award[0], award[1] });
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_ZHENGBA_LIST_C");
    }

    /// <summary>
    /// The panel is kept, hidden and off GUIManage's stack, for the next list.
    /// </summary>
    private void CloseAll(GameObject go)
    {
        gameObject.SetActive(false);
        GUIManage.Instance.removeUIFromList(gameObject);
        LunJianControl.Instance.isShow(true);
    }
}
