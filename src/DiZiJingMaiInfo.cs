using System.Collections.Generic;
using UnityEngine;
using game.facade;
using game.util;
using game.model.vo.jingmai;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;

/// <summary>
/// Meridian tab of the disciple screen: the disciple's twelve acupoints, and the disciples and souls
/// that can be fed to the chosen one. Feeding levels it up; resetting gives back what was fed. Both
/// replies come back as DIZI_JINGMAI_FRUSH, to CallBackForChongZhi.
/// </summary>
public class DiZiJingMaiInfo : MonoBehaviour
{
    private const int XUEWEI_COUNT = 12;

    private HeroPlayerInfoVO currentHero;

    /// <summary>
    /// The chosen acupoint, 0 to 11.
    /// </summary>
    private int targetLoc;

    /// <summary>
    /// Disciples picked to be fed.
    /// </summary>
    private List<HeroPlayerInfoVO> diziList = new List<HeroPlayerInfoVO>();

    /// <summary>
    /// Soul id to the number of those souls picked to be fed.
    /// </summary>
    private Dictionary<int, int> hunpoList = new Dictionary<int, int>();

    void Awake()
    {
        UIEventListener.Get(transform.Find("ButtonShengJi").gameObject).onClick = ShengJi;
        UIEventListener.Get(transform.Find("ButtonChongZhi").gameObject).onClick = ChongZhi;
        for (int i = 0; i < XUEWEI_COUNT; i++)
        {
            UIEventListener.Get(transform.Find("XueWei/" + i).gameObject).onClick = SelectXueWei;
        }
    }

    /// <summary>
    /// The tab strip (TabComponent) sends Show when it opens this tab.
    /// </summary>
    public void Show()
    {
        DiZiAboutControl.Instance.Tab(gameObject);
    }

    public void ChangeRole(HeroPlayerInfoVO hero)
    {
        currentHero = hero;
        targetLoc = 0;
        ShowAll();
    }

    /// <summary>
    /// A level-up or reset went through: the disciple is read again from the player data, which the
    /// meridian push has updated, and the picks are cleared.
    /// </summary>
    public void CallBackForChongZhi()
    {
        SchoolInfoVO school = KindUtil.GetHeroInfo();
        if (school.diZiList.ContainsKey(currentHero.showId))
        {
            currentHero = school.diZiList[currentHero.showId];
        }
        ShowAll();
    }

    private void ShowAll()
    {
        diziList.Clear();
        hunpoList.Clear();
        ShowXueWei();
        ShowCost();
    }

    private void ShowXueWei()
    {
        for (int i = 0; i < XUEWEI_COUNT; i++)
        {
            Transform slot = transform.Find("XueWei/" + i);
            slot.Find("select").gameObject.SetActive(i == targetLoc);
            JingMaiInfoVO jingmai = currentHero.jingmai != null && currentHero.jingmai.ContainsKey(i) ? currentHero.jingmai[i] : null;
            // An acupoint the server has not sent is not open yet.
            slot.Find("lock").gameObject.SetActive(jingmai == null);
            if (jingmai == null)
            {
                UITools.SetUILabel(slot.Find("name"), string.Empty);
                UITools.SetUILabel(slot.Find("level"), string.Empty);
                continue;
            }
            XueWeiData data = XueWeiConfigData.getSelf().dataDic[jingmai.id];
            UITools.SetUILabel3(slot.Find("name"), data.name, data.pinZhi);
            UITools.SetUILabel(slot.Find("level"), jingmai.lv + FountController.instance.getInfo(FountController.instance.Ji));
            if (i == targetLoc)
            {
                UITools.SetUILabel(transform.Find("LabelName"), FountController.instance.getInfo(FountController.instance.DiZiJingMaiInfo_jingmai) + data.name);
                UITools.SetUILabel(transform.Find("LabelDesc"), data.desc1);
                UITools.SetUILabel(transform.Find("LabelExp"), jingmai.exp + "/" + data.shengjiExp);
            }
        }
    }

    /// <summary>
    /// Lists what can be fed: the disciples off the team and the souls held, with what is picked.
    /// </summary>
    private void ShowCost()
    {
        Transform grid = transform.Find("DraggablePanel/UIGrid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        foreach (HeroPlayerInfoVO hero in KindUtil.GetHeroInfo().diZiList.Values)
        {
            // Disciples on the team or standing by, and this one, are not fed.
            if (hero.showId == currentHero.showId || hero.loc > 0 || hero.loc == -2)
            {
                continue;
            }
            DiZiData data = DiZiCofigData.getSelf().dataDic[hero.showId];
            Transform row = AddRow(grid, "dizi_" + hero.showId, data, diziList.Contains(hero) ? 1 : 0);
            row.gameObject.AddComponent<GUIItem>().GameProperty = hero;
            UIEventListener.Get(row.gameObject).onClick = SelectDiZi;
        }
        foreach (HunPoInfoVO hunpo in KindUtil.GetHeroInfo().hunPoList.Values)
        {
            DiZiData data = DiZiCofigData.getSelf().GetDiziData(hunpo.id);
            Transform row = AddRow(grid, "hunpo_" + hunpo.id, data, hunpoList.ContainsKey(hunpo.id) ? hunpoList[hunpo.id] : 0);
            UITools.SetUILabel(row.Find("num"), (hunpoList.ContainsKey(hunpo.id) ? hunpoList[hunpo.id] : 0) + "/" + hunpo.num);
            row.gameObject.AddComponent<GUIItem>().GameProperty = hunpo;
            UIEventListener.Get(row.gameObject).onClick = SelectHunPo;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private Transform AddRow(Transform grid, string name, DiZiData data, int picked)
    {
        Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/jingmaiCostItem"))).transform;
        row.parent = grid;
        row.name = name;
        row.localPosition = Vector3.zero;
        row.localScale = Vector3.one;
        UITools.SetUILabel3(row.Find("name"), data.name, data.quality);
        UITools.SetUITexture(row.Find("show"), "role/" + data.showId + "/" + data.showId + "_touxiang");
        row.Find("select").gameObject.SetActive(picked > 0);
        return row;
    }

    private void SelectXueWei(GameObject slot)
    {
        targetLoc = System.Convert.ToInt32(slot.name);
        ShowXueWei();
    }

    /// <summary>
    /// A disciple is picked or unpicked.
    /// </summary>
    private void SelectDiZi(GameObject row)
    {
        HeroPlayerInfoVO hero = (HeroPlayerInfoVO)row.GetComponent<GUIItem>().GameProperty;
        if (!diziList.Remove(hero))
        {
            diziList.Add(hero);
        }
        row.transform.Find("select").gameObject.SetActive(diziList.Contains(hero));
    }

    /// <summary>
    /// Each click picks one more of the souls, up to the number held; past that it starts again at
    /// none.
    /// </summary>
    private void SelectHunPo(GameObject row)
    {
        HunPoInfoVO hunpo = (HunPoInfoVO)row.GetComponent<GUIItem>().GameProperty;
        int picked = (hunpoList.ContainsKey(hunpo.id) ? hunpoList[hunpo.id] : 0) + 1;
        if (picked > hunpo.num)
        {
            hunpoList.Remove(hunpo.id);
            picked = 0;
        }
        else
        {
            hunpoList[hunpo.id] = picked;
        }
        UITools.SetUILabel(row.transform.Find("num"), picked + "/" + hunpo.num);
        row.transform.Find("select").gameObject.SetActive(picked > 0);
    }

    private bool XueWeiOpen()
    {
        return currentHero.jingmai != null && currentHero.jingmai.ContainsKey(targetLoc);
    }

    private void ShengJi(GameObject go)
    {
        if (!XueWeiOpen())
        {
            return;
        }
        if (diziList.Count == 0 && hunpoList.Count == 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuanzexiaohaoderenshu));
            return;
        }
        Dictionary data = new Dictionary();
        data["target"] = currentHero;
        data["diziList"] = new List<HeroPlayerInfoVO>(diziList);
        data["hunpoList"] = new Dictionary<int, int>(hunpoList);
        data["targetLoc"] = targetLoc;
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("JINGMAI_SHENGJI", data);
    }

    /// <summary>
    /// Asks first; the confirm button calls ChongZhiFunction.
    /// </summary>
    private void ChongZhi(GameObject go)
    {
        if (!XueWeiOpen())
        {
            return;
        }
        Dictionary data = new Dictionary();
        data["cont"] = FountController.instance.getInfo(FountController.instance.DiZiJingMaiInfo_chongzhixuewei);
        data["target"] = gameObject;
        data["functionName"] = "ChongZhiFunction";
        TanChuKuangControl.Instance.Show(TanChuKuangType.XiTongTiShi, data);
    }

    private void ChongZhiFunction()
    {
        TanChuKuangControl.Instance.Close();
        Dictionary data = new Dictionary();
        data["target"] = currentHero;
        data["targetLoc"] = targetLoc;
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("JINGMAI_CHONGZHI", data);
    }
}
