/*
 * Builds both tab lists from the player data returned by KindUtil.GetHeroInfo(), and rebuilds both
 * grids whenever a tab is shown or UpdateData runs. Each row carries its record in a GUIItem
 * component, which the click handlers read back. Disciple rows open the about screen through
 * GUIManage, their transfer button opens the DiZiChuanGongCtroler child, and soul-row buttons send
 * a recruit request. GetDiZi and DiZiChuanGongCtroler.UpdateData call back in to redraw after a
 * recruit or a transfer.
 */
using System.Collections.Generic;
using UnityEngine;
using game.facade.net;
using game.model.vo.HeroPlayer;

/// <summary>
/// Disciple list screen ("diziListUI") with two tabs: the disciples, each opening the disciple
/// screen or the cultivation transfer, and the souls, each recruiting its disciple once enough are
/// held.
/// </summary>
public class DiZiControl : GUIControl
{
    private static DiZiControl dzc;

    public static DiZiControl Instance
    {
        get
        {
            return dzc;
        }
    }

    protected override void Awake()
    {
        // dzc backs Instance, which DiZiChuanGongCtroler uses to redraw this list.
        dzc = this;
        UIEventListener.Get(transform.Find("Tab/DiZi").gameObject).onClick = Tab;
        UIEventListener.Get(transform.Find("Tab/HunPo").gameObject).onClick = Tab;
    }

    void OnDestroy()
    {
        if (dzc == this)
        {
            dzc = null;
        }
    }

    protected override void InitData()
    {
        // The screen always opens on the disciples tab.
        ShowTab(false);
    }

    /// <summary>
    /// "HunPo" opens the souls tab; anything else the disciples.
    /// </summary>
    public void InitAndData(object data)
    {
        // Equals is called on the literal, so null data gives false and opens the disciples tab.
        ShowTab("HunPo".Equals(data));
    }

    public override void UpdateData(params object[] v)
    {
        // Both grids are rebuilt even while one of the tabs is hidden.
        ShowDiZi();
        ShowHunPo();
    }

    private void Tab(GameObject tab)
    {
        // The tab is chosen by the clicked object's name.
        ShowTab(tab.name == "HunPo");
    }

    private void ShowTab(bool hunPo)
    {
        transform.Find("DiZiPanel").gameObject.SetActive(!hunPo);
        transform.Find("HunPoPanel").gameObject.SetActive(hunPo);
        UpdateData();
    }

    private static Transform ClearGrid(Transform grid)
    {
        // Removes rows backwards with DestroyImmediate so the grid is empty before new rows are
        // added and Reposition runs.
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        return grid;
    }

    private Transform AddRow(Transform grid, string prefab, string name)
    {
        Transform row = ((GameObject)Instantiate(Resources.Load(prefab))).transform;
        // After parenting, the local position and scale are reset so the row starts at the grid
        // origin at unit scale, until Reposition places it.
        row.parent = grid;
        row.name = name;
        row.localPosition = Vector3.zero;
        row.localScale = Vector3.one;
        return row;
    }

    /// <summary>
    /// Disciples on the team (loc above 0) first, then the substitutes (loc -2), then the rest; the
    /// higher quality first within each.
    /// </summary>
    private void ShowDiZi()
    {
        List<HeroPlayerInfoVO> heros = new List<HeroPlayerInfoVO>(KindUtil.GetHeroInfo().diZiList.Values);
        heros.Sort(delegate(HeroPlayerInfoVO hero1, HeroPlayerInfoVO hero2)
        {
            // Group numbers: loc 3 gives 0, loc -2 gives 1, and loc 0 or -1 gives 2, so the lower
            // group comes first.
            int group1 = hero1.loc > 0 ? 0 : (hero1.loc == -2 ? 1 : 2);
            int group2 = hero2.loc > 0 ? 0 : (hero2.loc == -2 ? 1 : 2);
            if (group1 != group2)
            {
                return group1.CompareTo(group2);
            }
            // The arguments are swapped to sort from high to low: qualities 5 and 3 give
            // 3.CompareTo(5) = -1, so the quality-5 hero comes first. List.Sort is not stable, so
            // heroes of equal quality in one group have no fixed order.
            return DiZiCofigData.getSelf().dataDic[hero2.showId].quality.CompareTo(DiZiCofigData.getSelf().dataDic[hero1.showId].quality);
        });
        Transform grid = ClearGrid(transform.Find("DiZiPanel/DraggablePanel/UIGrid"));
        foreach (HeroPlayerInfoVO hero in heros)
        {
            DiZiData data = DiZiCofigData.getSelf().dataDic[hero.showId];
            Transform row = AddRow(grid, "UI/element/diziListItem", "diziListItem_" + hero.showId);
            UITools.SetUILabel3(row.Find("name"), data.name, data.quality);
            UITools.SetUILabel(row.Find("level"), hero.lv + FountController.instance.getInfo(FountController.instance.Ji));
            UITools.SetUILabel(row.Find("shenjia"), hero.price.ToString());
            UITools.SetUITexture(row.Find("show"), "role/" + data.showId + "/" + data.showId + "_touxiang");
            // The badge is shown for team members and substitutes, and the label picks its text by
            // whether loc is -2.
            row.Find("chuzhan").gameObject.SetActive(hero.loc > 0 || hero.loc == -2);
            UITools.SetUILabel(row.Find("chuzhan/Label"), hero.loc == -2 ? FountController.instance.getInfo(FountController.instance.DiZiControl_yizhuwei) : FountController.instance.getInfo(FountController.instance.chuzhan));
            row.gameObject.AddComponent<GUIItem>().GameProperty = hero;
            UIEventListener.Get(row.gameObject).onClick = ShowDiZiAbout;
            // The transfer button gets its own GUIItem with the same hero, because its click
            // handler receives the button, not the row.
            row.Find("dizichuangongUI").gameObject.AddComponent<GUIItem>().GameProperty = hero;
            UIEventListener.Get(row.Find("dizichuangongUI").gameObject).onClick = ShowChuanGong;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void ShowDiZiAbout(GameObject row)
    {
        HeroPlayerInfoVO hero = (HeroPlayerInfoVO)row.GetComponent<GUIItem>().GameProperty;
        game.util.Dictionary data = new game.util.Dictionary();
        data["showId"] = hero.showId;
        // Only the showId is passed to the about screen.
        GUIManage.Instance.RequestFirstUI2("diziAboutUI", data);
    }

    private void ShowChuanGong(GameObject button)
    {
        HeroPlayerInfoVO hero = (HeroPlayerInfoVO)button.GetComponent<GUIItem>().GameProperty;
        // Show on the "ChuanGong" child activates that panel for this hero.
        transform.Find("ChuanGong").GetComponent<DiZiChuanGongCtroler>().Show(hero);
    }

    /// <summary>
    /// One row per soul kind; the soul's id is its disciple's id.
    /// </summary>
    private void ShowHunPo()
    {
        Transform grid = ClearGrid(transform.Find("HunPoPanel/DraggablePanel/UIGrid"));
        foreach (HunPoInfoVO hunpo in KindUtil.GetHeroInfo().hunPoList.Values)
        {
            DiZiData data = DiZiCofigData.getSelf().GetDiziData(hunpo.id);
            Transform row = AddRow(grid, "UI/element/hunpoListItem", "hunpoListItem_" + hunpo.id);
            UITools.SetUILabel3(row.Find("name"), data.name, data.quality);
            UITools.SetUITexture(row.Find("show"), "role/" + data.showId + "/" + data.showId + "_touxiang");
            // Shows held/needed, for example "7/10".
            UITools.SetUILabel(row.Find("num"), hunpo.num + "/" + data.getNeedHunPo);
            // Holding exactly the needed count is enough: 10 of 10 allows recruiting.
            bool canZhaoMu = hunpo.num >= data.getNeedHunPo;
            // When short, the label is the localized text followed by the needed count.
            UITools.SetUILabel(row.Find("state"), canZhaoMu ? FountController.instance.getInfo(FountController.instance.DiZiControl_kezhaomu) : FountController.instance.getInfo(FountController.instance.DiZiControl_dadao) + data.getNeedHunPo);
            row.Find("ButtonZhaoMu").gameObject.SetActive(canZhaoMu);
            // The record is the one read when the row was built; ZhaoMu checks its count again
            // before sending.
            row.Find("ButtonZhaoMu").gameObject.AddComponent<GUIItem>().GameProperty = hunpo;
            UIEventListener.Get(row.Find("ButtonZhaoMu").gameObject).onClick = ZhaoMu;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Recruits the soul's disciple; the server needs getNeedHunPo souls.
    /// </summary>
    private void ZhaoMu(GameObject button)
    {
        HunPoInfoVO hunpo = (HunPoInfoVO)button.GetComponent<GUIItem>().GameProperty;
        if (hunpo.num < DiZiCofigData.getSelf().GetDiziData(hunpo.id).getNeedHunPo)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.shiweihunpobuzu));
            return;
        }
        Loading.Instance.isLoading(true);
        // Only the soul's id is sent, and the loading indicator stays on until something else
        // hides it.
        NetFacade.GetInstance().SendNotification("DIZI_HUNPOZHAOMU", hunpo.id);
    }

    /// <summary>
    /// A disciple was recruited from souls: it is shown, and both lists are drawn again.
    /// </summary>
    public void GetDiZi(int id)
    {
        // The tips UI is requested first; the lines below then use TipsDiZi.instance.
        GUIManage.Instance.RequestFirstUI3("WuLinPu/TipsDiZi", null, new Vector3(0, 0, -50), null, false, false, false);
        DiZiData data = DiZiCofigData.getSelf().GetDiziData(id);
        SchoolInfoVO school = KindUtil.GetHeroInfo();
        // When the recruited disciple is already in the player's list, the tips also receive its
        // player record; otherwise they show only the config data.
        if (school.diZiList.ContainsKey(id))
        {
            TipsDiZi.instance.diZiTips(data, school.diZiList[id]);
        }
        else
        {
            TipsDiZi.instance.diZiTips(data);
        }
        UpdateData();
    }
}
