using System.Collections.Generic;
using UnityEngine;
using game.facade;
using game.util;
using PureMVC.Patterns;
using com.game.common.game.model.vo.lveduo;

/// <summary>
/// Plunder screen ("lveduoUI"): the equipment, formation and skill fragments the player collects,
/// the pieces of the chosen one with their counts, a piece's raid targets and the combine button.
/// </summary>
public class lveduoControl : GUIControl
{
    private const int EQUIP = 0;
    private const int ZHENFA = 1;
    private const int SKILL = 2;

    private static lveduoControl instance;

    private LveDuoInfoVO infoVO;

    /// <summary>
    /// Which group of fragments is listed: EQUIP, ZHENFA or SKILL.
    /// </summary>
    private int currentGroup = EQUIP;

    private SuiPianItem currentItem;

    /// <summary>
    /// How many piece slots the last fragment shown used.
    /// </summary>
    private int shownPieces;

    public static lveduoControl Instance
    {
        get
        {
            return instance;
        }
    }

    protected override void Awake()
    {
        instance = this;
        UIEventListener.Get(transform.Find("Tab/Equip").gameObject).onClick = Tab;
        UIEventListener.Get(transform.Find("Tab/ZhenFa").gameObject).onClick = Tab;
        UIEventListener.Get(transform.Find("Tab/Skill").gameObject).onClick = Tab;
        UIEventListener.Get(transform.Find("ButtonPinHe").gameObject).onClick = HeCheng;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    protected override void InitData()
    {
    }

    /// <summary>
    /// Expects data["data"] to hold a LveDuoInfoVO.
    /// </summary>
    public void InitAndData(Dictionary data)
    {
        UpdateItem(data);
    }

    public override void UpdateData(params object[] v)
    {
        UpdateItem((Dictionary)v[0]);
    }

    /// <summary>
    /// Takes a new fragment list; the fragment shown before stays chosen while the list still holds
    /// it, otherwise the first one of the first group that has any is chosen.
    /// </summary>
    public void UpdateItem(Dictionary data)
    {
        infoVO = (LveDuoInfoVO)data["data"];
        int currentId = currentItem == null ? -1 : currentItem.SuiPianId;
        currentItem = null;
        if (GetGroup(currentGroup).ContainsKey(currentId))
        {
            currentItem = GetGroup(currentGroup)[currentId];
        }
        else
        {
            for (int group = EQUIP; group <= SKILL && currentItem == null; group++)
            {
                foreach (SuiPianItem item in GetGroup(group).Values)
                {
                    currentGroup = group;
                    currentItem = item;
                    break;
                }
            }
        }
        ShowList();
        ShowItem();
    }

    private Dictionary<int, SuiPianItem> GetGroup(int group)
    {
        switch (group)
        {
            case ZHENFA:
                return infoVO.ZhenFaItem;
            case SKILL:
                return infoVO.SkillItem;
            default:
                return infoVO.equipItem;
        }
    }

    /// <summary>
    /// The name and quality of the thing a fragment makes, from the table of its group.
    /// </summary>
    private void GetNameAndQuality(int group, int id, out string name, out int quality)
    {
        switch (group)
        {
            case ZHENFA:
                ZhenFaData zd = ZhenFaConfigData.getSelf().dataDic[id];
                name = zd.name;
                quality = zd.pinZhi;
                break;
            case SKILL:
                JiNengData wd = JiNengConfigData.getSelf().getWuXueData(id);
                name = wd.name;
                quality = wd.pingZhi;
                break;
            default:
                EquipData ed = EquipConfigData.getSelf().getEquipData(id);
                name = ed.name;
                quality = ed.pinZhi;
                break;
        }
    }

    private void Tab(GameObject tab)
    {
        int group = tab.name == "ZhenFa" ? ZHENFA : (tab.name == "Skill" ? SKILL : EQUIP);
        if (group == currentGroup)
        {
            return;
        }
        currentGroup = group;
        currentItem = null;
        foreach (SuiPianItem item in GetGroup(group).Values)
        {
            currentItem = item;
            break;
        }
        ShowList();
        ShowItem();
    }

    private void ShowList()
    {
        Transform grid = transform.Find("DragPanel/Grid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        foreach (SuiPianItem item in GetGroup(currentGroup).Values)
        {
            string name;
            int quality;
            GetNameAndQuality(currentGroup, item.SuiPianId, out name, out quality);
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/lveduoItem"))).transform;
            row.parent = grid;
            row.name = "lveduoItem_" + item.SuiPianId;
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            UITools.SetUILabel3(row.Find("Label"), name, quality);
            row.gameObject.AddComponent<GUIItem>().GameProperty = item;
            UIEventListener.Get(row.gameObject).onClick = SelectItem;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void SelectItem(GameObject row)
    {
        currentItem = (SuiPianItem)row.GetComponent<GUIItem>().GameProperty;
        ShowItem();
    }

    /// <summary>
    /// Shows the chosen fragment's pieces with their counts; the combine button is lit while the
    /// server says at least one can be made.
    /// </summary>
    private void ShowItem()
    {
        Transform info = transform.Find("Info");
        info.gameObject.SetActive(currentItem != null);
        transform.Find("ButtonPinHe/liang").gameObject.SetActive(currentItem != null && currentItem.enableCreateNumber > 0);
        for (int i = currentItem == null ? 0 : currentItem.HeChengNeedNumber; i < shownPieces; i++)
        {
            info.Find("slot" + i).gameObject.SetActive(false);
        }
        shownPieces = currentItem == null ? 0 : currentItem.HeChengNeedNumber;
        if (currentItem == null)
        {
            return;
        }
        string name;
        int quality;
        GetNameAndQuality(currentGroup, currentItem.SuiPianId, out name, out quality);
        UITools.SetUILabel3(info.Find("Name"), name, quality);
        for (int i = 0; i < currentItem.HeChengNeedNumber; i++)
        {
            Transform piece = info.Find("slot" + i);
            piece.gameObject.SetActive(true);
            UITools.SetUILabel(piece.Find("num"), currentItem.SuiPianNumber[i].ToString());
            UIEventListener.Get(piece.gameObject).onClick = LveDuo;
        }
    }

    /// <summary>
    /// Opens the list of players holding the clicked piece; that screen asks for them.
    /// </summary>
    private void LveDuo(GameObject piece)
    {
        Dictionary data = new Dictionary();
        data["type"] = currentItem.SuiPianType;
        data["id"] = currentItem.SuiPianId;
        // The slot's name "slot" + i gives the piece's index.
        data["index"] = System.Convert.ToInt32(piece.name.Substring(4));
        GUIManage.Instance.RequestFirstUI2("GetRolesListUI", data);
    }

    private void HeCheng(GameObject go)
    {
        if (currentItem == null || currentItem.enableCreateNumber <= 0)
        {
            return;
        }
        Dictionary data = new Dictionary();
        data["type"] = currentItem.SuiPianType;
        data["suipianID"] = currentItem.SuiPianId;
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_HECHENG", data);
    }

    /// <summary>
    /// Asks for the fragment list again; the reply comes back through UpdateItem.
    /// </summary>
    private void GetSuiPian()
    {
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
    }

    public void HeChengReslut(bool isSuccess)
    {
        if (isSuccess)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.hechengchenggong));
        }
        GetSuiPian();
    }

    /// <summary>
    /// A card was flipped after a raid; the counts may have changed.
    /// </summary>
    public void Refrush()
    {
        GetSuiPian();
    }

    /// <summary>
    /// Shows the raid's result dialog (its card flip or its try-again button) over this screen,
    /// which the targets' list hid.
    /// </summary>
    public void BattleReslut(Dictionary dic)
    {
        GUIManage.Instance.ShowRequestUI(gameObject);
        TanChuKuangControl.Instance.Show(TanChuKuangType.LveDuoInfo, dic);
    }
}
