/*
 * Builds a scrollable list of the hero's other unnamed pieces of equipment that share the equipId
 * of the piece passed to InitAndData, and lets the player mark or unmark each one. InitAndData
 * must run first: it sets the static instance and evo, filters and sorts the candidates, and fills
 * four slots per row before SetDrag lays the rows out. Each slot keeps its EquipVO2 on its GUIItem
 * so that Select and UnSelect, called by name from the slot buttons, can add or remove its onlyId
 * in ForgeControl's shared equipList. Select caps that list by the star-cost data for the next
 * star level of evo.
 */
using UnityEngine;
using HeroPlayer = game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;
using game.util;
using System;
using com.game.common.game.model.vo;
using System.Collections.Generic;
using game.model.vo;

public class equipSelectControl : GUIControl {
    /// <summary>
    /// Equipment the list was opened for. It is set in InitAndData, and Select reads its starLv to
    /// find the selection cap.
    /// </summary>
    private EquipVO2 evo;

    /// <summary>
    /// Assigned only in InitAndData, so Instance returns null until that call has run.
    /// </summary>
    private static equipSelectControl instance;

    public equipSelectControl() {
    }

    public static equipSelectControl Instance {
        get {
            return instance;
        }
    }

    /// <summary>
    /// Sorts in descending order: higher pinZhi first, then higher smaQuality, then higher equipId.
    /// </summary>
    static Comparison<EquipVO2> pu = delegate(EquipVO2 equip1, EquipVO2 equip2)
    {
        EquipData equipData1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);//属性
        EquipData equipData2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);//属性

        if (equipData2.pinZhi.CompareTo(equipData1.pinZhi) == 0)
        {
            if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
            {
                return equip2.equipId.CompareTo(equip1.equipId);
            }
            else
            {
                return equip2.smaQuality.CompareTo(equip1.smaQuality);
            }
        }
        return equipData2.pinZhi.CompareTo(equipData1.pinZhi);
        
    };

    protected override void InitData() {
    }

    public override void UpdateData(params object[] v) {
    }

    public void InitAndData(game.util.Dictionary d) {
        instance = this;
        // The dictionary must hold an EquipVO2 under "data", or the cast throws.
        this.evo = (EquipVO2)d["data"];
        Transform transform = base.transform.Find("DraggablePanel/UIGrid");
        HeroPlayer.SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
        List<EquipVO2> list = new List<EquipVO2>();
        foreach (EquipVO2 current in heroInfo.equipList.Values)
        {
            // Keeps pieces with the same equipId and an empty name, and drops the piece being
            // viewed by matching its onlyId.
            if (current.equipId == this.evo.equipId && (string.Empty==current.name) &&current.onlyId != this.evo.onlyId)
            {
                list.Add(current);
            }
        }
        // Same descending order as pu. Because of the filter above, every candidate has the same
        // equipId, so ties on pinZhi and smaQuality return 0.
        list.Sort(delegate(EquipVO2 equip1, EquipVO2 equip2)
        {
            EquipData equipData1 = EquipConfigData.getSelf().getEquipData(equip1.equipId);//属性
            EquipData equipData2 = EquipConfigData.getSelf().getEquipData(equip2.equipId);//属性
            if (equipData2.pinZhi.CompareTo(equipData1.pinZhi) == 0)
            {
                if (equip2.smaQuality.CompareTo(equip1.smaQuality) == 0)
                {
                    return equip2.equipId.CompareTo(equip1.equipId);
                }
                else
                {
                    return equip2.smaQuality.CompareTo(equip1.smaQuality);
                }
            }
            return equipData2.pinZhi.CompareTo(equipData1.pinZhi);
        });
        for (int i = 0; i < list.Count; i++)
        {
            // Integer division runs before the float cast, so CeilToInt has nothing to round. For
            // example, i = 5 gives row 1, and i = 3 gives row 0.
            Transform transform2 = transform.Find("EquipListitem_" + Mathf.CeilToInt((float)(i / 4)));
            if (transform2 == null) {
                // A missing row is built from the prefab, parented under the grid, and named so
                // that later indexes reuse it and SortByName can order it.
                transform2 = ((GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("UI/Equip/EquipListitem"))).transform;
                transform2.parent = transform;
                transform2.localPosition = -Vector3.forward;
                transform2.localScale = Vector3.one;
                transform2.name = "EquipListitem_" + Mathf.CeilToInt((float)(i / 4));
            }
            // Each row prefab holds slots suffixed 0 to 3. For example, i = 5 goes to slot
            // EquipAboutUI_1 of row 1.
            Transform transform3 = transform2.Find("EquipAboutUI_" + i % 4);
            SetItem(list[i], transform3);
        }
        SetDrag();
    }

    private void SetItem(EquipVO2 vo, Transform child) {
        EquipData equipData = EquipConfigData.getSelf().getEquipData(vo.equipId);
        // Select and UnSelect read this value back through the button's parent's parent.
        child.GetComponent<GUIItem>().GameProperty = vo;
        ((Component)child.Find("BgTexture")).gameObject.SetActive(false);
        Transform obj = child.Find("info");
        obj.gameObject.SetActive(true);
        obj.FindChild("forgePanel").gameObject.SetActive(false);
        
        // Restores the marked state from the shared list, so a rebuilt list still shows earlier
        // choices.
        if (ForgeControl.Instance.equipList.Contains(vo.onlyId)) {
            UITools.SetUILabel(obj.Find("LabelEquip"), FountController.instance.getInfo(FountController.instance.yixuanze));
            obj.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(true);
            obj.FindChild("ButtonSelect").gameObject.SetActive(false);
            obj.FindChild("ButtonUnSelect").gameObject.SetActive(true);
        }
        else {
            UITools.SetUILabel(obj.Find("LabelEquip"), string.Empty);
            obj.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
            obj.FindChild("ButtonSelect").gameObject.SetActive(true);
            obj.FindChild("ButtonUnSelect").gameObject.SetActive(false);
        }
        UIButtonMessage uIButtonMessage3 = obj.FindChild("ButtonSelect").GetComponent<UIButtonMessage>();
        // The button messages target this object by function name, which is how the private Select
        // and UnSelect handlers get called.
        uIButtonMessage3.target = base.gameObject;
        uIButtonMessage3.functionName = "Select";
        uIButtonMessage3 = obj.FindChild("ButtonUnSelect").GetComponent<UIButtonMessage>();
        uIButtonMessage3.target = base.gameObject;
        uIButtonMessage3.functionName = "UnSelect";
        obj.FindChild("Box").gameObject.SetActive(false);
        obj.FindChild("equipCao/ButtonFind").gameObject.SetActive(false);
        UITools.SetUILabel3(obj.FindChild("LabelName"), equipData.name, equipData.pinZhi);
        UITools.SetUILabel(obj.FindChild("LabelLevel"), vo.lv + FountController.instance.getInfo(FountController.instance.Ji));
        UITools.SetUISprite2(obj.FindChild("Sprite (20)"), equipData.pinZhi);
        UITools.SetUISprite3(obj.FindChild("Sprite (zhuangbei015)"), vo.smaQuality);
        UITools.SetUILabel6(obj.FindChild("StarLv"), vo.starLv);
        UITools.SetUITexture(obj.FindChild("equipCao/Texture"), "Icons/icon/" + equipData.icon);
        // A suitID other than -1 shows the set frame, and the plain quality frame is hidden.
        // Otherwise the plain frame is shown.
        if (equipData.suitID != -1) {
            UITools.SetUISprite6(obj.FindChild("equipCao/taozhuang/kuang"), equipData.pinZhi);
            obj.FindChild("equipCao/taozhuang").gameObject.SetActive(true);
            obj.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(false);
        }
        else {
            UITools.SetUISprite(obj.FindChild("equipCao/Sprite (MPXX0039)"), equipData.pinZhi);
            obj.FindChild("equipCao/taozhuang").gameObject.SetActive(false);
            obj.FindChild("equipCao/Sprite (MPXX0039)").gameObject.SetActive(true);
        }
        // Shows only the first basic attribute, so listBasic must hold at least one entry.
        UITools.SetUILabel(obj.FindChild("LabelType"), UITools.GetEquipAttributeInfo(vo.listBasic[0].typeAttr).show);
        UITools.SetUILabel(obj.FindChild("LabelNumber1"), Mathf.RoundToInt(Convert.ToSingle(vo.listBasic[0].valueAttr)).ToString());
        UITools.SetUILabel(obj.FindChild("LabelNumber2"), UITools.GetShenJia(equipData.shenJia, vo.lv, 1).ToString());
        SetEquipType(obj.FindChild("equipCao/Sprite (zhuangbei009)"), equipData.ztype);
    }

    /// <summary>
    /// Maps the zType code to a sprite name. Types 2, 3 and 5 share one sprite, and any unlisted
    /// code sets an empty sprite name.
    /// </summary>
    public static void SetEquipType(Transform trans, int zType) {
        string spriteName = string.Empty;
        switch (zType) {
            case 1:
                spriteName = "zhuangbei010";
                break;
            case 2:
            case 3:
            case 5:
                spriteName = "68";
                break;
            case 4:
                spriteName = "zhuangbei009";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = spriteName;
    }

    private void SetDrag() {
        Transform transform = base.transform.Find("DraggablePanel/UIGrid");
        UIGrid component = transform.GetComponent<UIGrid>();
        SpringPanel component2 = transform.parent.GetComponent<SpringPanel>();
        // Stops any running spring motion on the panel before it is moved, so the motion does not
        // override the new position.
        if (component2 != null && component2.enabled) {
            component2.enabled = false;
        }
        UIGrid component3 = transform.GetComponent<UIGrid>();
        UIPanel component4 = component3.transform.parent.GetComponent<UIPanel>();
        Vector3 localPosition = component4.transform.localPosition;
        // The panel moves left by 2.67 and its clip centre moves right by the same amount.
        component4.transform.localPosition = new Vector3(-2.67f, localPosition.y, localPosition.z);
        Vector4 clipRange = component4.clipRange;
        component4.clipRange = new Vector4(2.67f, clipRange.y, clipRange.z, clipRange.w);
        // Rows are ordered by their numeric suffix, not by hierarchy or string order, before
        // Reposition lays them out.
        component.sortByCustom = new UIGrid.SortByCustom(this.sort);
        transform.GetComponent<UIGrid>().Reposition();
    }
    /// <summary>
    /// Compares the integer after the first '_' in each name, so "EquipListitem_10" sorts after
    /// "EquipListitem_9". A name without '_' counts as -1. A non-numeric part makes Convert.ToInt32
    /// throw.
    /// </summary>
    private int SortByName(Transform a, Transform b) {
        string name = a.name;
        string[] array = name.Split(new char[]
        {
            '_'
        });
        int num = -1;
        if (array != null && array.Length > 1) {
            num = Convert.ToInt32(array[1]);
        }
        string name2 = b.name;
        string[] array2 = name2.Split(new char[]
        {
            '_'
        });
        int value = -1;
        if (array2 != null && array2.Length > 1) {
            value = Convert.ToInt32(array2[1]);
        }
        return num.CompareTo(value);
    }
    /// <summary>
    /// Sorts the list passed in, in place, and returns that same list.
    /// </summary>
    private List<Transform> sort(ref List<Transform> tranforms) {
        tranforms.Sort(SortByName);
        return tranforms;
    }
    private void Select(GameObject obj) {
        // The cap is EquipCost_Num from the cost data for one star above evo's current starLv.
        XingCostData xingCostData = XingCostConfigData.getSelf().getXingCostData(evo.starLv + 1);
        // With the cap at 3 and three pieces already chosen, a fourth Select shows a message and
        // changes nothing.
        if (ForgeControl.Instance.equipList.Count >= xingCostData.EquipCost_Num)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xuanzedashangxian));
            return;
        }
        // The button sits under "info", which sits under the slot holding the GUIItem, hence
        // parent.parent.
        EquipVO2 equipVo = (EquipVO2)obj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        ForgeControl.Instance.equipList.Add(equipVo.onlyId);
        UITools.SetUILabel(obj.transform.parent.transform.Find("LabelEquip"), FountController.instance.getInfo(FountController.instance.yixuanze));
        obj.transform.parent.transform.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(true);
        obj.transform.parent.transform.FindChild("ButtonSelect").gameObject.SetActive(false);
        obj.transform.parent.transform.FindChild("ButtonUnSelect").gameObject.SetActive(true);
    }

    /// <summary>
    /// Unlike Select, this applies no cap check. It removes the onlyId and swaps the row back to
    /// its unmarked look.
    /// </summary>
    private void UnSelect(GameObject obj)
    {
        EquipVO2 equipVo = (EquipVO2)obj.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        ForgeControl.Instance.equipList.Remove(equipVo.onlyId);
        UITools.SetUILabel(obj.transform.parent.transform.Find("LabelEquip"), string.Empty);
        obj.transform.parent.transform.FindChild("Sprite (zhuangbei016)").gameObject.SetActive(false);
        obj.transform.parent.transform.FindChild("ButtonSelect").gameObject.SetActive(true);
        obj.transform.parent.transform.FindChild("ButtonUnSelect").gameObject.SetActive(false);

    }
}
