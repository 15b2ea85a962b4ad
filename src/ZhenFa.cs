using System.Collections.Generic;
using UnityEngine;
using game.facade.net;
using game.model.vo.HeroPlayer;

/// <summary>
/// Formation tab of the formation screen: the formations the player holds, the one in use marked,
/// each with a button to use it and one to level it up on the ZhenFaLvUp panel beside this one.
/// </summary>
public class ZhenFa : MonoBehaviour
{
    private static ZhenFa instance;

    public static ZhenFa Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    void OnEnable()
    {
        Show();
    }

    /// <summary>
    /// Draws the list again from the player data: the formation in use first, then by quality and
    /// level.
    /// </summary>
    public void Show()
    {
        instance = this;
        SchoolInfoVO school = KindUtil.GetHeroInfo();
        if (school == null || school.zhenFaList == null)
        {
            return;
        }
        List<ZhenFaInfoVO> list = new List<ZhenFaInfoVO>(school.zhenFaList.Values);
        list.Sort(delegate(ZhenFaInfoVO a, ZhenFaInfoVO b)
        {
            if ((a.zhenFaId == school.nowZhenFaId) != (b.zhenFaId == school.nowZhenFaId))
            {
                return a.zhenFaId == school.nowZhenFaId ? -1 : 1;
            }
            int quality = ZhenFaConfigData.getSelf().GetZhenFaData(b.orderId).pinZhi.CompareTo(ZhenFaConfigData.getSelf().GetZhenFaData(a.orderId).pinZhi);
            return quality != 0 ? quality : b.zhenFaLv.CompareTo(a.zhenFaLv);
        });
        Transform grid = transform.Find("DraggablePanel/UIGrid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        foreach (ZhenFaInfoVO vo in list)
        {
            ZhenFaData data = ZhenFaConfigData.getSelf().GetZhenFaData(vo.orderId);
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/ZhenFaItem"))).transform;
            row.parent = grid;
            row.name = "ZhenFaItem_" + vo.zhenFaId;
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            UITools.SetUILabel3(row.Find("LabelName"), data.name, data.pinZhi);
            UITools.SetUILabel(row.Find("LabelLevel"), vo.zhenFaLv + "/" + data.maxLv);
            UITools.SetUITexture(row.Find("Texture"), "Icons/icon/" + data.icon);
            row.Find("shiyong").gameObject.SetActive(vo.zhenFaId == school.nowZhenFaId);
            row.gameObject.AddComponent<GUIItem>().GameProperty = vo;
            UIEventListener.Get(row.Find("ButtonZhuangBei").gameObject).onClick = ZhuangBei;
            UIEventListener.Get(row.Find("ButtonLvUp").gameObject).onClick = LvUp;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// The formation in use changed.
    /// </summary>
    public void UpdateSelectZhenFa()
    {
        Show();
    }

    /// <summary>
    /// Puts the row's formation in use; the formation already in use sends nothing.
    /// </summary>
    private void ZhuangBei(GameObject button)
    {
        ZhenFaInfoVO vo = (ZhenFaInfoVO)button.transform.parent.GetComponent<GUIItem>().GameProperty;
        if (vo.zhenFaId == KindUtil.GetHeroInfo().nowZhenFaId)
        {
            return;
        }
        List<object> data = new List<object>();
        data.Add(vo.orderId);
        data.Add(vo.zhenFaId);
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZHENFA_ZHUANGBEI", data);
    }

    /// <summary>
    /// Swaps this tab for the level-up panel, unless the formation is at its top level.
    /// </summary>
    private void LvUp(GameObject button)
    {
        ZhenFaInfoVO vo = (ZhenFaInfoVO)button.transform.parent.GetComponent<GUIItem>().GameProperty;
        if (vo.zhenFaLv >= ZhenFaConfigData.getSelf().GetZhenFaData(vo.orderId).maxLv)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yidashangxian));
            return;
        }
        gameObject.SetActive(false);
        transform.parent.Find("Tab").gameObject.SetActive(false);
        Transform lvUp = transform.parent.Find("ZhenFaLvUp");
        lvUp.gameObject.SetActive(true);
        lvUp.GetComponent<ZhenFaLvUp>().Show(vo);
    }
}
