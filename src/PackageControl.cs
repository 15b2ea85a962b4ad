using System.Collections.Generic;
using UnityEngine;
using game.facade.net;
using game.model.vo.goods;

/// <summary>
/// The bag screen ("packageUI"): asks the server for the whole bag when it opens and lists the
/// goods, one row per bag slot, keeping the list current with the goods pushes.
/// </summary>
public class PackageControl : GUIControl
{
    private static PackageControl instance;

    /// <summary>
    /// The goods shown, keyed by bag slot (loc) as the player data keys them.
    /// </summary>
    private Dictionary<int, GoodsVO> goods = new Dictionary<int, GoodsVO>();

    /// <summary>
    /// The goods id to select when the list is drawn; -1 selects nothing.
    /// </summary>
    private int selectId = -1;

    public static PackageControl Instance
    {
        get
        {
            return instance;
        }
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
        instance = this;
        goods.Clear();
        foreach (GoodsVO vo in KindUtil.GetHeroInfo().goodsList.Values)
        {
            goods[vo.loc] = vo;
        }
        ShowGoods();
        // A null body asks for the whole bag; the reply arrives as "13" on the bag facade.
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ROLEBAG_C");
    }

    /// <summary>
    /// Opens the bag with the goods of this id selected.
    /// </summary>
    public void InitAndData(object wupinId)
    {
        selectId = (int)wupinId;
        InitData();
    }

    /// <summary>
    /// v[0] is either a dictionary of goods (the whole bag, or goods just gained) or a single goods
    /// record whose count changed; a count of zero or less takes it out of the bag.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        if (v[0] is Dictionary<int, GoodsVO>)
        {
            foreach (GoodsVO vo in ((Dictionary<int, GoodsVO>)v[0]).Values)
            {
                goods[vo.loc] = vo;
            }
        }
        else if (v[0] is GoodsVO)
        {
            GoodsVO vo = (GoodsVO)v[0];
            if (vo.num <= 0)
            {
                goods.Remove(vo.loc);
            }
            else
            {
                goods[vo.loc] = vo;
            }
        }
        ShowGoods();
    }

    private void ShowGoods()
    {
        Transform grid = transform.Find("DraggablePanel/UIGrid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        List<int> locs = new List<int>(goods.Keys);
        locs.Sort();
        GameObject selected = null;
        foreach (int loc in locs)
        {
            GoodsVO vo = goods[loc];
            GoodsData data = GoodsConfigData.getSelf().getGoodsData(vo.id);
            Transform item = ((GameObject)Instantiate(Resources.Load("UI/element/PackageItem"))).transform;
            item.parent = grid;
            item.name = "PackageItem_" + loc;
            item.localPosition = Vector3.zero;
            item.localScale = Vector3.one;
            UITools.SetUILabel3(item.Find("LabelName"), data.name, data.quality);
            UITools.SetUILabel(item.Find("LabelNum"), vo.num.ToString());
            UITools.SetUISprite(item.Find("pinzhi"), data.quality);
            UITools.SetUITexture(item.Find("Texture"), "Icons/icon/" + data.icon2);
            item.gameObject.AddComponent<GUIItem>().GameProperty = vo;
            UIEventListener.Get(item.gameObject).onClick = Select;
            if (vo.id == selectId && selected == null)
            {
                selected = item.gameObject;
            }
        }
        grid.GetComponent<UIGrid>().Reposition();
        if (selected != null)
        {
            Select(selected);
        }
        else
        {
            UITools.SetUILabel(transform.Find("Info/LabelName"), string.Empty);
            UITools.SetUILabel(transform.Find("Info/LabelDesc"), string.Empty);
        }
    }

    /// <summary>
    /// Shows the clicked goods' name and description in the info area.
    /// </summary>
    private void Select(GameObject item)
    {
        GoodsVO vo = (GoodsVO)item.GetComponent<GUIItem>().GameProperty;
        selectId = vo.id;
        GoodsData data = GoodsConfigData.getSelf().getGoodsData(vo.id);
        UITools.SetUILabel3(transform.Find("Info/LabelName"), data.name, data.quality);
        UITools.SetUILabel(transform.Find("Info/LabelDesc"), data.description);
    }
}
