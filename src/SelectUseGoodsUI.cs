/*
 * Builds a panel of selectable goods rows, tracks which goods are picked, and hands the picked set
 * to a callback when OK runs. Each row is a UseGoodsUIItem cloned from the SelectUseGoodsUIItem
 * prefab into DraggablePanel/Grid. A row's selection callback adds or removes its goods in two
 * dictionaries keyed by id. A row's shortage callback opens a WuPinBuZu prompt whose button leads
 * to the store. SelectUseGoodsData is a separate helper that checks the hero's owned count for one
 * goods entry and reports a selection through its own two delegates.
 */
using UnityEngine;
using System.Collections.Generic;
using game.model.vo.goods;

public class SelectUseGoodsData
{
    public SelectUseGoodsDelegate selectUseGoodsDelegate;
    public GoodsBuZuDelegate goodsBuZuDelegate;
    GoodsData goodsData;
    GoodsVO goodsVO;
    bool isUse = false;

    public SelectUseGoodsData(GoodsData goodsData)
    {
        this.goodsData = goodsData;
    }

    public void UpdateData()
    {
    }

    /// <summary>
    /// Re-reads the hero's inventory on every call and caches the result in goodsVO. Owning at
    /// least one counts as usable.
    /// </summary>
    public bool goodsIsUser()
    {
        goodsVO = KindUtil.GetHeroInfo().getGoodsByGoodsId(goodsData.id);
        if (goodsVO != null && goodsVO.num > 0)
        {
            isUse = true;
            return true;
        }
        else
        {
            isUse = false;
            return false;
        }
    }

    /// <summary>
    /// Queries the inventory only when nothing is cached yet. Otherwise it returns the cached num,
    /// or 0 when the goods is not owned.
    /// </summary>
    public int getGoodsNum()
    {
        if (goodsVO == null)
        {
            goodsIsUser();
        }

        if (goodsVO != null)
        {
            return goodsVO.num;
        }
        return 0;
    }

    /// <summary>
    /// Deselecting does nothing. Selecting rechecks ownership and reports it to
    /// selectUseGoodsDelegate first. When nothing is owned, goodsBuZuDelegate fires after the
    /// report with use false.
    /// </summary>
    public void selectGoods(bool selectBool)
    {
        if (selectBool)
        {
            isUse = goodsIsUser();
            useGoodsDelegate(isUse, goodsData, goodsVO);
            if (!isUse)
            {
                goodsBuZu(goodsData);
            }
        }
    }

    /// <summary>
    /// Both private wrappers skip the call when their delegate is null.
    /// </summary>
    private void useGoodsDelegate(bool isuse, GoodsData goodsdata, GoodsVO goodsvo)
    {
        if (selectUseGoodsDelegate != null)
        {
            selectUseGoodsDelegate(isuse, goodsdata, goodsvo);
        }
    }

    private void goodsBuZu(GoodsData goodsdata)
    {
        if (goodsBuZuDelegate != null)
        {
            goodsBuZuDelegate(goodsdata);
        }
    }

    public delegate void SelectUseGoodsDelegate(bool use, GoodsData goodsData, GoodsVO goodsVO);
    public delegate void GoodsBuZuDelegate(GoodsData goodsData);
}

public class SelectUseGoodsUI : MonoBehaviour
{
    List<SelectUseGoodsData> selectUseGoodsDatas = new List<SelectUseGoodsData>();

    public UseGoodsDelegate useGoodsDelegate;

    /// <summary>
    /// These two dictionaries hold the current selection keyed by id. OkFunction passes them on
    /// unchanged.
    /// </summary>
    Dictionary<int, GoodsVO> goodsVODic = new Dictionary<int, GoodsVO>();
    Dictionary<int, GoodsData> goodsDataDic = new Dictionary<int, GoodsData>();

    public GoodsType goodsType;

    void OnEnable()
    {
        
    }

    void InitData()
    {
       
    }

    void InitAndData(object data)
    {
       
    }

    /// <summary>
    /// Null or empty input, or a prefab that fails to load, logs an error and builds nothing. The
    /// prefab's collider is turned off for a single item and on otherwise. Rows are named
    /// SelectUseGoodsUIItem1, 2 and so on, and calling this again adds new rows rather than reusing
    /// old ones.
    /// </summary>
    public void InitData(Dictionary<int, GoodsData> goodsDataDic)
    {
        if (goodsDataDic == null || goodsDataDic.Count == 0)
        {
            Debug_our.LogError("dddddddddddddd  00000000000000000");
            return;
        }
        if (Resources.Load("UI/Tips/SelectUseGoodsUIItem") == null)
        {
            Debug_our.LogError("dddddddddddddd  1111111111");
            return;
        }
        GameObject GO = Resources.Load("UI/Tips/SelectUseGoodsUIItem") as GameObject;
        if (goodsDataDic.Count == 1)
        {
            GO.GetComponent<Collider>().enabled = false;
        }
        else
        {
            GO.GetComponent<Collider>().enabled = true;
        }

        int i = 0;
        Transform goodsPanel = transform.FindChild("DraggablePanel/Grid");
        foreach (KeyValuePair<int, GoodsData> item in goodsDataDic)
        {
            i++;
            Transform ss  = ((Instantiate(GO) as GameObject)).transform;
            // Each row receives this panel's goodsType, so goodsType must be set before InitData.
            // InitUI depends on it too.
            ss.GetComponent<UseGoodsUIItem>().InitData(item.Value, goodsType);
            ss.GetComponent<UseGoodsUIItem>().selectUseGoodsItemDelegate = new UseGoodsUIItem.SelectUseGoodsDelegate(selectUseGoodsItemDelegate);
            ss.GetComponent<UseGoodsUIItem>().goodsBuZuDelegate = new UseGoodsUIItem.GoodsBuZuDelegate(goodsBuZuDelegate);
            GUIManage.Instance.NowUIPanel(ss, Vector3.zero, "SelectUseGoodsUIItem" + i, goodsPanel);
        }

        InitUI();
    }

    /// <summary>
    /// Builds a single row through NowUIPanelStr with its collider turned off, and wires the same
    /// two callbacks as the dictionary overload.
    /// </summary>
    public void InitData(GoodsData goodsData)
    {
        Transform goodsPanel = transform.FindChild("DraggablePanel/Grid");
        Transform go = GUIManage.Instance.NowUIPanelStr("UI/Tips/SelectUseGoodsUIItem", Vector3.zero," SelectUseGoodsUIItem0", goodsPanel);
        Debug_our.LogError("dddddddddddddd  00000000000000000");
        if (go != null)
        {
            go.GetComponent<Collider>().enabled = false;
        }
        go.GetComponent<UseGoodsUIItem>().InitData(goodsData, goodsType);
        go.GetComponent<UseGoodsUIItem>().selectUseGoodsItemDelegate = new UseGoodsUIItem.SelectUseGoodsDelegate(selectUseGoodsItemDelegate);
        go.GetComponent<UseGoodsUIItem>().goodsBuZuDelegate = new UseGoodsUIItem.GoodsBuZuDelegate(goodsBuZuDelegate);
        
        InitUI();
    }

    /// <summary>
    /// With use true, the goods is added to both dictionaries and duplicates are ignored; with use
    /// false, it is removed. A null goodsVO leaves goodsVODic untouched, while goodsData is still
    /// added or removed.
    /// </summary>
    private void selectUseGoodsItemDelegate(bool use, GoodsData goodsData, GoodsVO goodsVO)
    {
        if (use)
        {
            if (goodsVO != null && !goodsVODic.ContainsKey(goodsVO.id))
            {
                goodsVODic.Add(goodsVO.id, goodsVO);
            }
            if (goodsData != null && !goodsDataDic.ContainsKey(goodsData.id))
            {
                goodsDataDic.Add(goodsData.id, goodsData);
            }
        }
        else
        {
            if (goodsVO != null && goodsVODic.ContainsKey(goodsVO.id))
            {
                goodsVODic.Remove(goodsVO.id);
            }
            if (goodsData != null && goodsDataDic.ContainsKey(goodsData.id))
            {
                goodsDataDic.Remove(goodsData.id);
            }
        }
    }

    private void goodsBuZuDelegate(GoodsData goodsData)
    {
        // The prompt is placed 20 below this panel's local z and named WuPinBuZu, so goodsBuZu can
        // find it by name later. Its button calls goodsBuZu on this object.
        Transform trans = GUIManage.Instance.NowUIAddChildStr("UI/Tips/WuPinBuZu", new Vector3(0, 0, transform.localPosition.z - 20), "WuPinBuZu");
        trans.GetComponent<WuPinBuZu>().InitData(FountController.instance.getInfo(FountController.instance.wupinbuzu), FountController.instance.getInfo(FountController.instance.wupinbuzuqianwangshangcheng), gameObject, "goodsBuZu", null, FountController.instance.getInfo(FountController.instance.qianwangshangcheng));
    }

    void goodsBuZu(GameObject go)
    {
        //////////////////////////////打开此界面需要关闭原界面
        UITools.destroyGameObject(gameObject);
        // The prompt is destroyed after this panel and the request UI is hidden before the store
        // UI opens as StorePanel.
        UITools.destroyGameObject(GameObject.Find("WuPinBuZu"));
        GUIManage.Instance.HideRequestUI(null);

        GUIManage.Instance.NowUIAddChildStr("UI/StoreUI", Vector3.zero, string.Empty, "StorePanel");
    }

    public void UpdateData()
    {
    }

    /// <summary>
    /// Only XiuLian sets the title and OK captions; any other type keeps the prefab's text.
    /// </summary>
    public void InitUI()
    {
        switch (goodsType)
        {
            case GoodsType.XiuLian:
                UITools.SetUILabel(transform.FindChild("Font/LabelTitle"), FountController.instance.getInfo(FountController.instance.xiulianxuanxiang));
                UITools.SetUILabel(transform.FindChild("Font/OkLabel"), FountController.instance.getInfo(FountController.instance.kaishixiulian));
                break;
        }
    }

    private void OkFunction(GameObject go)
    {
        // Advances the guide when it is at index 110 and the stored value for 110 is 0.
        if (GuideManager.NowIndex == 110 && DataManager.GetGuild("110") == 0)
        {
            GuideManager.Instance.GuildClickFun();
        }
        if (useGoodsDelegate != null)
        {
            // With no delegate set, the selection is discarded when the panel is destroyed.
            useGoodsDelegate(goodsDataDic, goodsVODic, goodsType);
        }
        UITools.destroyGameObject(gameObject);
    }

    public void UpdateUI()
    {
        switch (goodsType)
        {
            case GoodsType.XiuLian:
                break;
        }
    }

    public delegate void UseGoodsDelegate(Dictionary<int, GoodsData> goodsDataDic, Dictionary<int, GoodsVO> goodsVODic, GoodsType goodsType);
}
