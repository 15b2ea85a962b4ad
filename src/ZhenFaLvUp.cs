using System.Collections.Generic;
using UnityEngine;
using game.facade.net;
using game.model.vo.HeroPlayer;

/// <summary>
/// Formation level-up panel beside the formation tab: the formations that can be fed to the chosen
/// one, ticked to be used up, and the result of the level-up. Panel "1" is the choice, panel "2"
/// the result.
/// </summary>
public class ZhenFaLvUp : MonoBehaviour
{
    private static ZhenFaLvUp instance;

    private ZhenFaInfoVO currentVO;

    /// <summary>
    /// Only ids of the formations ticked to be used up.
    /// </summary>
    private List<long> selected = new List<long>();

    public static ZhenFaLvUp Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        UIEventListener.Get(transform.Find("1/ButtonLvUp").gameObject).onClick = ZhenFaLevelUp;
        UIEventListener.Get(transform.Find("2/ButtonJiXu").gameObject).onClick = JiXu;
        UIEventListener.Get(transform.Find("ButtonReturn").gameObject).onClick = Return;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void Show(ZhenFaInfoVO vo)
    {
        instance = this;
        currentVO = vo;
        transform.Find("1").gameObject.SetActive(true);
        transform.Find("2").gameObject.SetActive(false);
        ShowList();
    }

    /// <summary>
    /// Lists every formation but the chosen one and the one in use, all unticked.
    /// </summary>
    private void ShowList()
    {
        selected.Clear();
        SchoolInfoVO school = KindUtil.GetHeroInfo();
        ZhenFaData data = ZhenFaConfigData.getSelf().GetZhenFaData(currentVO.orderId);
        UITools.SetUILabel3(transform.Find("LabelName"), data.name, data.pinZhi);
        UITools.SetUILabel(transform.Find("LabelLevel"), currentVO.zhenFaLv + "/" + data.maxLv);
        Transform grid = transform.Find("1/DraggablePanel/UIGrid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        foreach (ZhenFaInfoVO vo in school.zhenFaList.Values)
        {
            if (vo.zhenFaId == currentVO.zhenFaId || vo.zhenFaId == school.nowZhenFaId)
            {
                continue;
            }
            ZhenFaData itemData = ZhenFaConfigData.getSelf().GetZhenFaData(vo.orderId);
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/ZhenFaLvUpItem"))).transform;
            row.parent = grid;
            row.name = "ZhenFaLvUpItem_" + vo.zhenFaId;
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            UITools.SetUILabel3(row.Find("LabelName"), itemData.name, itemData.pinZhi);
            UITools.SetUILabel(row.Find("LabelLevel"), vo.zhenFaLv.ToString());
            row.Find("select").gameObject.SetActive(false);
            row.gameObject.AddComponent<GUIItem>().GameProperty = vo;
            UIEventListener.Get(row.gameObject).onClick = Select;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void Select(GameObject row)
    {
        ZhenFaInfoVO vo = (ZhenFaInfoVO)row.GetComponent<GUIItem>().GameProperty;
        if (!selected.Remove(vo.zhenFaId))
        {
            selected.Add(vo.zhenFaId);
        }
        row.transform.Find("select").gameObject.SetActive(selected.Contains(vo.zhenFaId));
    }

    /// <summary>
    /// Sends the chosen formation and the ticked ones as [id, only id] pairs; at least one must be
    /// ticked.
    /// </summary>
    private void ZhenFaLevelUp(GameObject go)
    {
        if (selected.Count == 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuanzexiaohaodezhenfa));
            return;
        }
        Dictionary<long, ZhenFaInfoVO> zhenFaList = KindUtil.GetHeroInfo().zhenFaList;
        List<object> destroys = new List<object>();
        foreach (long zhenFaId in selected)
        {
            List<object> pair = new List<object>();
            pair.Add(zhenFaList[zhenFaId].orderId);
            pair.Add(zhenFaId);
            destroys.Add(pair);
        }
        List<object> data = new List<object>();
        data.Add(currentVO.orderId);
        data.Add(currentVO.zhenFaId);
        data.Add(destroys);
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZHENFA_LEVELUP", data);
    }

    /// <summary>
    /// Shows the result panel; the formation's new level and the list come from the player data,
    /// which the formation bag pushes have updated.
    /// </summary>
    public void ZhenFaLevelCallBack(bool isSucceed)
    {
        transform.Find("1").gameObject.SetActive(false);
        transform.Find("2").gameObject.SetActive(true);
        Dictionary<long, ZhenFaInfoVO> zhenFaList = KindUtil.GetHeroInfo().zhenFaList;
        if (zhenFaList.ContainsKey(currentVO.zhenFaId))
        {
            currentVO = zhenFaList[currentVO.zhenFaId];
        }
        transform.Find("2/Sprite").GetComponent<UISprite>().spriteName = isSucceed ? "wuxue17" : "wuxue12";
        ShowList();
    }

    private void JiXu(GameObject go)
    {
        transform.Find("1").gameObject.SetActive(true);
        transform.Find("2").gameObject.SetActive(false);
    }

    private void Return(GameObject go)
    {
        gameObject.SetActive(false);
        transform.parent.Find("Tab").gameObject.SetActive(true);
        transform.parent.Find("ZhenFa").gameObject.SetActive(true);
        transform.parent.Find("ZhenFa").gameObject.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
    }
}
