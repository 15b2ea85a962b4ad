/*
 * Builds and shows a single pop-up tip panel for four kinds of item: equipment, skills, goods and
 * gems. Callers first register action buttons on the shared Instance with addLinistener, then call
 * ShowTips with a type and the item object. ShowTips fills the common panel or the suit panel from
 * config data and lays out one, two or three buttons from the registered list. A button press runs
 * its stored callback and then Close, which hides the panel, empties the button list and blanks
 * the common labels. The static Instance is set in Awake, so every static entry point needs that
 * component to have woken first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.model;
using game.model.vo;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;
using game.model.vo.goods;
using Attribute = com.game.common.game.model.vo.equip.Attribute;

/// <summary>
/// Singleton MonoBehaviour: the static members reach the one live panel through Instance, and the
/// button list plus the static currentEquip hold state between calls.
/// </summary>
public class Tips : MonoBehaviour
{
    /// <summary>
    /// Button group shown when exactly one button is registered; twoObj and threeObj play the same
    /// role for two and three buttons.
    /// </summary>
    public GameObject oneObj;
    public GameObject twoObj;
    public GameObject threeObj;
    /// <summary>
    /// Shared panel whose Title1-4, Value1-4, Desc, LabelName and Slot children are filled for
    /// non-suit tips and blanked again by Close.
    /// </summary>
    public GameObject commonObj;
    /// <summary>
    /// Second-level panels, each keyed by its GameObject name; Awake copies them into uiDic and
    /// then drops this array.
    /// </summary>
    public GameObject[] allTipsObj;
    /// <summary>
    /// Panel used instead of commonObj when the equipment belongs to a suit.
    /// </summary>
    public GameObject taozhuangObj;

    /// <summary>
    /// Backing field for Instance; it stays null until Awake runs.
    /// </summary>
    private static Tips tips;
    /// <summary>
    /// Equipment last passed to the equipment tip; it is reset to null on every equipment call and
    /// stays null when the argument is not an EquipVO2.
    /// </summary>
    public static EquipVO2 currentEquip;

    /// <summary>
    /// Name-to-panel map used by ChangeTips to show one second-level panel and hide the others;
    /// names must be unique because Dictionary.Add throws on a duplicate key.
    /// </summary>
    Dictionary<string, GameObject> uiDic = new Dictionary<string, GameObject>();

    /// <summary>
    /// Name of the panel left active in Awake; later it holds whatever name ChangeTips last
    /// received, including null or empty.
    /// </summary>
    public String defaultTips = "ZhuangBei";    
    /// <summary>
    /// Returns the live button list itself rather than a copy, so changes made through it change
    /// what the next tip lays out.
    /// </summary>
    public List<ButtonInfo> GetButtonInfos { get { return list; } }

    public static Tips Instance
    {
        get
        {
            return tips;
        }
    }

    /// <summary>
    /// Attaches the panel under the GUI root, places it 100 units toward the camera on z, and sets
    /// unit scale so the UI keeps its authored size.
    /// </summary>
    void Awake()
    {
        transform.parent = GUIManage.Instance.transform;
        transform.localPosition = -Vector3.forward * 100;
        transform.localScale = Vector3.one;
        // Keeps only the text before the first '(' in the object name, so a name such as
        // "Tips(Clone)" becomes "Tips"; a name without '(' is kept whole.
        this.name = this.name.Split('(')[0];
        tips = this;
        // Hides every panel except the one named by defaultTips and registers each one by name; a
        // panel with a duplicate name makes Add throw and stops the loop.
        for (int i = 0; i < allTipsObj.Length; i++)
        {
            if (!defaultTips.Equals(allTipsObj[i].name))
            {
                allTipsObj[i].SetActive(false);
            }
            uiDic.Add(allTipsObj[i].name, allTipsObj[i]);
        }

        // The array is no longer needed once uiDic holds the references.
        allTipsObj = null;
        // Close starts the panel hidden with an empty button list and blank common labels, so the
        // first ShowTips begins from a known state.
        Close();
    }

    /// <summary>
    /// 根据tips大类型来改变specificTips中的第二级tips
    /// </summary>
    /// <param name="uiName"></param>
    public void ChangeTips(string uiName)
    {
        // A null or empty name skips the toggle loop, so panel visibility stays as it was, yet the
        // name is still stored in defaultTips below.
        if (uiName != null && !uiName.Equals(string.Empty))
        {
            // Exactly one panel ends up active when uiName matches a key; with no match, every
            // panel is hidden.
            foreach (KeyValuePair<string, GameObject> pair in uiDic)
            {
                if (pair.Key != uiName)
                {
                    pair.Value.SetActive(false);
                }
                else
                {
                    pair.Value.SetActive(true);
                }
            }
        }
        defaultTips = uiName;
    }

    /// <summary>
    /// 传入tips大类型，调用相应方法
    /// </summary>
    /// <param name="tipsBigType"></param>
    public static void ShowTips(TipsBigType tipsBigType, params object[] v)
    {
        // Any TipsBigType value other than these four cases does nothing, and the panel stays in
        // its current state.
        switch (tipsBigType)
        {
            case TipsBigType.ZhuangBie:
                ZhuangBeiTips(v);
                break;
            case TipsBigType.WuGong:
                SkillTips(v);
                break;
            case TipsBigType.WuPin:
                GoodsTips(v);
                break;
            case TipsBigType.BaoShi:
                BaoShiTips(v);
                break;
        }
    }

    /// <summary>
    /// Chooses the standard layout when the equipment config has suitID -1 and the suit layout
    /// otherwise; both read evo.listBasic[0], so the equipment needs at least one basic attribute.
    /// </summary>
    private static void ZhuangBeiTips(params object[] v)
    {
        // Cleared first so that a call with a wrong or missing argument leaves no stale equipment
        // behind.
        currentEquip = null ;
        if (v.Length > 0 && v[0] is EquipVO2)
        {
            EquipVO2 evo = (EquipVO2)v[0];
            currentEquip = evo;
            EquipData ed = EquipConfigData.getSelf().getEquipData(evo.equipId);

            if (ed.suitID == -1)
            {      // 标准装备
                // The loading indicator is switched on for the standard layout and switched off
                // after its fields are set.
                Loading.Instance.isLoading(true);

                // Buttons must already be registered, because InitButton picks the group from the
                // current list count.
                InitButton();

                // SetCommonInfo fills name, icon, frame, quality and description, and shows
                // commonObj while hiding taozhuangObj, before the rows below are written.
                SetCommonInfo(v);
                Transform tr = Instance.commonObj.transform;
                UITools.SetUILabel(tr.FindChild("FenLei/Label"), EquipControl.GetEquipType(ed.ztype));
                UITools.SetUILabel(tr.FindChild("Title2"), FountController.instance.getInfo(FountController.instance.dengji) + ":");
                UITools.SetUILabel(tr.FindChild("Value2"), evo.lv + FountController.instance.getInfo(FountController.instance.Ji));
                UITools.SetUILabel(tr.FindChild("Title1"), UITools.GetEquipAttributeInfo(evo.listBasic[0].typeAttr).show);
                // The basic attribute value is rounded to an int with a "+" prefix, so 12.6 is
                // shown as "+13".
                UITools.SetUILabel(tr.FindChild("Value1"), "+" + Mathf.RoundToInt(Convert.ToSingle(evo.listBasic[0].valueAttr)));
                UITools.SetUILabel(tr.FindChild("Title3"), FountController.instance.getInfo(FountController.instance.fushuxing) + ":");
                // Value3 and Value4 start with a placeholder text, so a slot with no appended
                // attribute keeps it rather than a stale value.
                UITools.SetUILabel(tr.FindChild("Value3"), FountController.instance.getInfo(FountController.instance.Wu));
                UITools.SetUILabel(tr.FindChild("Value4"), FountController.instance.getInfo(FountController.instance.Wu));
                // Appended attributes fill Value3 upward: index 0 goes to Value3, index 1 to
                // Value4. Percentage attributes are multiplied by 100 with a "%" suffix, so 0.25
                // shows as "25%"; other values are shown as stored.
                for (int i = 0; i < evo.listAppend.Count; i++)
                {
                    Attribute att1 = evo.listAppend[i];
                    ShuXingJianSuoData sxData = UITools.GetEquipAttributeInfo(att1.typeAttr);
                    string s = sxData.show + "+" + (sxData.isPer ? Convert.ToSingle(att1.valueAttr) * 100 + "%" : att1.valueAttr);
                    UITools.SetUILabel(tr.FindChild("Value" + (3 + i)), s);
                }

                Transform tf = Instance.transform.FindChild("ZhuangBei");
                SetPinJi(tf.FindChild("PinJi"), evo.smaQuality);
                // Growth is rounded to two decimals before display, so 1.234 is shown as 1.23.
                UITools.SetUILabel(tf.FindChild("Label1"), FountController.instance.getInfo(FountController.instance.chushi) + evo.chushi + " " + FountController.instance.getInfo(FountController.instance.chengzhang) + Math.Round(Convert.ToSingle(evo.chengzhang),2));
                Transform value2 = tf.FindChild("Value");
                // The worth value comes from the config base value, the equipment level and a
                // factor of 1.
                int shenjia = UITools.GetShenJia(ed.shenJia, evo.lv, 1);
                UITools.SetUILabel(value2, shenjia + "");
                UITools.SetUILabel6(tf.FindChild("StarLv"), evo.starLv);
                // The panel is activated before ChangeTips, and ChangeTips then leaves only the
                // ZhuangBei second-level panel visible.
                Instance.gameObject.SetActive(true);
                Instance.ChangeTips("ZhuangBei");
                Loading.Instance.isLoading(false);
                // When the guide is at step 70, it points at Button2 of the three-button group,
                // which is visible only if three buttons were registered.
                if (GuideManager.NowIndex == 70)
                {
                    GuideManager.Instance.showGuide(70, Instance.threeObj.transform.Find("Button2").gameObject, new Vector2(168.0646f, 29.20236f), Vector3.zero);
                }
            }
            else
            {     // 套装
                // The suit layout reads the registered buttons directly and does not call
                // InitButton, so it places them in the One/Two/Three groups under the suit panel.
                Transform tf = Instance.taozhuangObj.transform;
                List<ButtonInfo> list = Instance.GetButtonInfos;
                Transform trOneGroup = tf.transform.FindChild("One");
                Transform trTwoGroup = tf.transform.FindChild("Two");
                Transform trThreeGroup = tf.transform.FindChild("Three");

                // Only counts of 1, 2 and 3 are handled; any other count leaves the suit button
                // groups as they were.
                switch (list.Count)
                {
                    case 1:
                        trOneGroup.gameObject.SetActive(true);
                        trTwoGroup.gameObject.SetActive(false);
                        trThreeGroup.gameObject.SetActive(false);
                        Transform trOneGroupButton1 = trOneGroup.Find("Button");
                        SetButton(trOneGroupButton1, list[0]);
                        break;
                    case 2:
                        trOneGroup.gameObject.SetActive(false);
                        trTwoGroup.gameObject.SetActive(true);
                        trThreeGroup.gameObject.SetActive(false);
                        for (int i = 0; i < list.Count; i++)
                        {
                            Transform trTwoGroupButton = trTwoGroup.Find("Button" + (i + 1));
                            SetButton(trTwoGroupButton, list[i]);
                        }
                        break;
                    case 3:
                        trOneGroup.gameObject.SetActive(false);
                        trTwoGroup.gameObject.SetActive(false);
                        trThreeGroup.gameObject.SetActive(true);
                        for (int i = 0; i < list.Count; i++)
                        {
                            Transform trThreeGroupButton = trThreeGroup.Find("Button" + (i + 1));
                            SetButton(trThreeGroupButton, list[i]);
                        }
                        break;
                }

                // Hides every direct child of the tip except those named "Box" and "taozhuang", so
                // that only the frame and the suit panel remain visible.
                for (int i = 0; i < Instance.transform.childCount; i++)
                {
                    Transform trChild = Instance.transform.GetChild(i);
                    if (trChild.name != "Box" && trChild.name != "taozhuang")
                    {
                        trChild.gameObject.SetActive(false);
                    }
                }

                // The suit panel is shown explicitly; SetCommon, used by the other tips, is the
                // place that hides it again.
                tf.gameObject.SetActive(true);

                UITools.SetUILabel3(tf.FindChild("LabelName"), ed.name, ed.pinZhi);
                // The suit layout fills its own name, icon, frames and description here, because
                // SetCommonInfo is not called on this path.
                UITools.SetUITexture(tf.FindChild("Slot/Texture"), "Icons/icon/" + ed.icon);
                UITools.SetUISprite6(tf.FindChild("Slot/taozhuang/kuang"), ed.pinZhi);
                UITools.SetUISprite2(tf.FindChild("Slot/PinJi"), ed.pinZhi);
                UITools.SetUILabel(tf.FindChild("Desc"), ed.desc);
                UITools.SetUILabel(tf.FindChild("FenLei/Label"), EquipControl.GetEquipType(ed.ztype));
                SetPinJi(tf.FindChild("PinJi"), evo.smaQuality);
                UITools.SetUILabel6(tf.FindChild("StarLv"), evo.starLv);
                UITools.SetUILabel(tf.FindChild("Label1"), FountController.instance.getInfo(FountController.instance.chushi) + evo.chushi + " " + FountController.instance.getInfo(FountController.instance.chengzhang) + Math.Round(Convert.ToSingle(evo.chengzhang), 2));
                Transform value2 = tf.FindChild("Value");
                int shenjia = UITools.GetShenJia(ed.shenJia, evo.lv, 1);
                UITools.SetUILabel(value2, shenjia + "");
                UITools.SetUILabel(tf.FindChild("Value2"), evo.lv + FountController.instance.getInfo(FountController.instance.Ji) );
                UITools.SetUILabel(tf.FindChild("Title1"), UITools.GetEquipAttributeInfo(evo.listBasic[0].typeAttr).show);
                UITools.SetUILabel(tf.FindChild("Value1"), "+" + Mathf.RoundToInt(Convert.ToSingle(evo.listBasic[0].valueAttr)));
                UITools.SetUILabel(tf.FindChild("Value3"), FountController.instance.getInfo(FountController.instance.Wu));
                UITools.SetUILabel(tf.FindChild("Value4"), FountController.instance.getInfo(FountController.instance.Wu));
                // Same appended-attribute rule as the standard layout, written to the suit panel's
                // Value3 and up.
                for (int i = 0; i < evo.listAppend.Count; i++)
                {
                    Attribute att1 = evo.listAppend[i];
                    ShuXingJianSuoData sxData = UITools.GetEquipAttributeInfo(att1.typeAttr);
                    string s = sxData.show + "+" + (sxData.isPer ? Convert.ToSingle(att1.valueAttr) * 100 + "%" : att1.valueAttr);
                    UITools.SetUILabel(tf.FindChild("Value" + (3 + i)), s);
                }

                // Rows Taozhuang1 to Taozhuang11 are all hidden first, so only the rows filled
                // below show; the suit panel needs all eleven children, or FindChild returns null
                // here.
                for (int i = 0; i < 11; i++)
                {
                    tf.FindChild("Taozhuang" + (i + 1)).gameObject.SetActive(false);
                }

                // Row 1 holds the suit name and row 2 the owned count; the suit's member pieces
                // take rows 3 upward and the bonus lines take rows 8 upward.
                SuitData suitdata = SuitConfigData.getSelf().getSuitData(ed.suitID);
                tf.FindChild("Taozhuang1").gameObject.SetActive(true);
                tf.FindChild("Taozhuang2").gameObject.SetActive(true);
                UITools.SetUILabel3(tf.FindChild("Taozhuang1"), suitdata.name, suitdata.quality);

                int equipCount = suitdata.number;
                // The suit config lists member equipment ids joined with ';', and each one must
                // parse as an int for Convert.ToInt32.
                string[] equipIdArr = suitdata.contain.Split(';');
                int jihuo = 0;
                for (int i = 0; i < equipIdArr.Length; i++)
                {
                    EquipData e = EquipConfigData.getSelf().getEquipData(Convert.ToInt32(equipIdArr[i]));
                    tf.FindChild("Taozhuang" + (3 + i)).gameObject.SetActive(true);
                    // Each piece found by KindUtil.isHaveEquip adds to jihuo and gets the first
                    // color tag; pieces not found get the second. With three of five pieces found,
                    // jihuo is 3.
                    if (KindUtil.isHaveEquip(e.id, evo.name))
                    {
                        jihuo++;
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + (3 + i)), "[1d8400]" + e.name);
                    }
                    else
                    {
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + (3 + i)), "[696969]" + e.name);
                    }
                }

                // Shows owned over total, such as "(3/5)"; the total comes from suitdata.number,
                // not from the length of the id list.
                UITools.SetUILabel3(tf.FindChild("Taozhuang2"), "(" + jihuo + "/" + equipCount + ")", suitdata.quality);

                // Bonus tiers need 2, 3, 4 and 5 pieces, in the order gain_disc1 to gain_disc4. A
                // tier gets the first color tag once jihuo reaches its threshold and the second
                // tag otherwise. With 0 or 1 piece, every tier gets the second tag. A jihuo above
                // 5 matches no branch, and no bonus row is shown.
                if (jihuo <= 1)
                {
                    // Rows are numbered from 8 and count goes up only for a bonus that is present,
                    // so skipping a "-1" bonus moves the next one up; with gain_disc1 "-1",
                    // gain_disc2 is written to row 8.
                    int count = 8;
                    if (!suitdata.gain_disc1.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]2" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc1);
                        count++;
                    }
                    if (!suitdata.gain_disc2.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]3" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc2);
                        count++;
                    }
                    if (!suitdata.gain_disc3.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]4" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc3);
                        count++;
                    }
                    // Only the fourth bonus text is trimmed at its end before the "-1" test and
                    // before display.
                    if (!suitdata.gain_disc4.TrimEnd().Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]5" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc4.TrimEnd());
                    }
                }
                else if (jihuo == 2)
                {
                    int count = 8;
                    if (!suitdata.gain_disc1.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]2" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc1);
                        count++;
                    }
                    if (!suitdata.gain_disc2.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]3" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc2);
                        count++;
                    }
                    if (!suitdata.gain_disc3.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]4" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc3);
                        count++;
                    }
                    if (!suitdata.gain_disc4.TrimEnd().Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]5" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc4.TrimEnd());
                    }
                }
                else if (jihuo == 3)
                {
                    int count = 8;
                    if (!suitdata.gain_disc1.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]2" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc1);
                        count++;
                    }
                    if (!suitdata.gain_disc2.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]3" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc2);
                        count++;
                    }
                    if (!suitdata.gain_disc3.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]4" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc3);
                        count++;
                    }
                    if (!suitdata.gain_disc4.TrimEnd().Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]5" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc4.TrimEnd());
                    }
                }
                else if (jihuo == 4)
                {
                    int count = 8;
                    if (!suitdata.gain_disc1.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]2" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc1);
                        count++;
                    }
                    if (!suitdata.gain_disc2.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]3" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc2);
                        count++;
                    }
                    if (!suitdata.gain_disc3.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]4" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc3);
                        count++;
                    }
                    if (!suitdata.gain_disc4.TrimEnd().Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[696969]5" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc4.TrimEnd());
                    }
                }
                else if (jihuo == 5)
                {
                    int count = 8;
                    if (!suitdata.gain_disc1.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]2" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc1);
                        count++;
                    }
                    if (!suitdata.gain_disc2.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]3" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc2);
                        count++;
                    }
                    if (!suitdata.gain_disc3.Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]4" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc3);
                        count++;
                    }
                    if (!suitdata.gain_disc4.TrimEnd().Equals("-1"))
                    {
                        tf.FindChild("Taozhuang" + count).gameObject.SetActive(true);
                        UITools.SetUILabel(tf.FindChild("Taozhuang" + count), "[1d8400]5" + FountController.instance.getInfo(FountController.instance.jian) + ":" + suitdata.gain_disc4.TrimEnd());
                    }
                }
                

                // The suit path does not call ChangeTips, so defaultTips and the second-level
                // panels keep the visibility set by the child loop above.
                Instance.gameObject.SetActive(true);
                // On this path the guide targets Button2 of the suit panel's Three group.
                if (GuideManager.NowIndex == 70)
                {
                    GuideManager.Instance.showGuide(70, trThreeGroup.transform.Find("Button2").gameObject, new Vector2(168.0646f, 29.20236f), Vector3.zero);
                }
            }
        }
    }

    /// <summary>
    /// Fills the common panel for a skill. Skill type 4 uses its own value rows and hides the
    /// progress area; the other types show a bar that compares two attributes.
    /// </summary>
    private static void SkillTips(params object[] v)
    {
        // Arguments other than a HeroPlayerSkillVO are ignored, and the panel is left untouched.
        if (v.Length > 0 && v[0] is HeroPlayerSkillVO)
        {
            InitButton();
            SetCommonInfo(v);

            HeroPlayerSkillVO hpsv = (HeroPlayerSkillVO)v[0];
            JiNengData wxData = JiNengConfigData.getSelf().getWuXueData(hpsv.orderId);
            Transform tf = Instance.commonObj.transform;
            UITools.SetUILabel(tf.FindChild("FenLei/Label"), UITools.GetSkillType(wxData.leiXing1));
            // 身法时判断是否有增益，没有设置为数值
            if( wxData.leiXing1 == 4)
            {
                if( wxData.shangHaiXiShuStr.Equals("-1"))
                {
                    string[] shuxing = wxData.shuXingJiaCheng.Split(':');
                    ShuXingJianSuoData shuXingData = ShuXingJianSuoConfigData.getSelf().data[shuxing[0]];
                    UITools.SetUILabel(tf.FindChild("Title1"), shuXingData.show);
                    UITools.SetUILabel(tf.FindChild("Value1"), "+" + UITools.GetShenJia(shuxing[1], hpsv.lv, (shuXingData.isPer ? 100 : 1)) + (shuXingData.isPer  ? "%" : string.Empty));
                }
                Transform jinduTransform = Instance.transform.FindChild("Skill");
                // Hides everything in the Skill panel except its "Back" child, so only the
                // background is visible for this type.
                for( int i = 0; i < jinduTransform.childCount; i ++ )
                {
                    Transform t = jinduTransform.GetChild(i);
                    if( t.name != "Back" )
                    {
                        t.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Other types show their sub-type name and the damage coefficient, scaled by level
                // with factor 1.
                UITools.SetUILabel(tf.FindChild("Title1"), WuXueControl.GetWuXueType(wxData.leiXing2));
                UITools.SetUILabel(tf.FindChild("Value1"), UITools.GetShenJia(wxData.shangHaiXiShuStr, hpsv.lv, 1) + string.Empty);
            }
            UITools.SetUILabel(tf.FindChild("Title2"), FountController.instance.getInfo(FountController.instance.dengji));
            UITools.SetUILabel(tf.FindChild("Value2"), hpsv.lv + FountController.instance.getInfo(FountController.instance.Ji));
            UITools.SetUILabel(tf.FindChild("Title3"), FountController.instance.getInfo(FountController.instance.shenjia));
            // The leading spaces pad the worth value inside its label.
            UITools.SetUILabel(tf.FindChild("Value3"), "         " + UITools.GetShenJia(wxData.shenJia, hpsv.lv, 1));
            UITools.SetUILabel(tf.FindChild("Title4"), FountController.instance.getInfo(FountController.instance.zhanzhenqi) + ":");
            UITools.SetUILabel(tf.FindChild("Value4"), wxData.zhenQiZhanYong + string.Empty);

            string uiName = "Skill";
            // 身法时 不显示进度条
            if( wxData.leiXing1 != 4 )
            {
                Transform trSkillShenjia = Instance.transform.FindChild("Skill");
                for (int i = 0; i < trSkillShenjia.childCount; i++)
                {
                    Transform tr = trSkillShenjia.GetChild(i);
                    tr.gameObject.SetActive(true);
                }
                Transform trJinduTiaoForeGround = trSkillShenjia.FindChild("Progress Bar");
                // A weight of exactly 10 on any one attribute gives a full bar with a single
                // attribute label and an empty second label.
                if (wxData.shenFa == 10 || wxData.waiGong == 10 || wxData.neiGong == 10)
                {
                    UITools.SetUILabel(trSkillShenjia.FindChild("att1"), GetSkillType(wxData.leiXing1));
                    UITools.SetUILabel(trSkillShenjia.FindChild("att2"), string.Empty);
                    trJinduTiaoForeGround.FindChild("Foreground").GetComponent<UISprite>().spriteName = "skill_" + wxData.leiXing1;
                    trJinduTiaoForeGround.GetComponent<UISlider>().sliderValue = 1;
                    string skillStr = FountController.instance.getInfo(FountController.instance.shizhanyunyongshicheng) + GetSkillType(wxData.leiXing1);
                    UITools.SetUILabel(trSkillShenjia.FindChild("Label"), skillStr);
                }
                else
                {
                    string att1 = string.Empty;
                    string att2 = string.Empty;
                    // Picks which two attributes the bar compares. Type 1 uses speed or jingqi
                    // against liliang. Type 2 with shenFa > 0 uses speed against jingqi; without
                    // it, jingqi against liliang. Type 3 uses speed against jingqi or liliang,
                    // depending on neiGong. Any other type leaves both strings empty.
                    switch (wxData.leiXing1)
                    {
                        case 1: att1 = (wxData.shenFa > 0) ? FountController.instance.getInfo(FountController.instance.sudu) : FountController.instance.getInfo(FountController.instance.jingqi);
                            att2 = FountController.instance.getInfo(FountController.instance.liliang);
                            break;
                        case 2: att1 = (wxData.shenFa > 0) ? FountController.instance.getInfo(FountController.instance.sudu) : FountController.instance.getInfo(FountController.instance.jingqi);
                            if (att1.Equals(FountController.instance.getInfo(FountController.instance.jingqi)))
                            {
                                att2 = FountController.instance.getInfo(FountController.instance.liliang);
                            }
                            else
                            {
                                att2 = FountController.instance.getInfo(FountController.instance.jingqi);
                            }
                            break;
                        case 3: att1 = FountController.instance.getInfo(FountController.instance.sudu);
                            att2 = (wxData.neiGong > 0) ? FountController.instance.getInfo(FountController.instance.jingqi) : FountController.instance.getInfo(FountController.instance.liliang);
                            break;
                    }
                    UITools.SetUILabel(trSkillShenjia.FindChild("att1"), att1);
                    UITools.SetUILabel(trSkillShenjia.FindChild("att2"), att2);
                    // 获取前景、背景精度条的变色部分
                    trJinduTiaoForeGround.FindChild("Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att1);
                    trJinduTiaoForeGround.FindChild("Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att2);

                    // The bar fill is the first attribute's weight divided by 10, so a waiGong of
                    // 6 gives 0.6; text that matches no attribute gives 1.
                    trJinduTiaoForeGround.GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(att1, wxData);

                    // The label strings together the two weights from GetSkillReleaseScale, each
                    // followed by its unit text and attribute name.
                    string skillStr = FountController.instance.getInfo(FountController.instance.shizhanyunyong) +
                            GetSkillReleaseScale(att1, wxData) + FountController.instance.getInfo(FountController.instance.cheng) + att1
                            + GetSkillReleaseScale(att2, wxData) + FountController.instance.getInfo(FountController.instance.cheng) + att2;
                    UITools.SetUILabel(trSkillShenjia.FindChild("Label"), skillStr);
                }
            }
            
            Instance.gameObject.SetActive(true);
            // Leaves only the "Skill" second-level panel active.
            Instance.ChangeTips(uiName);
        }
    }

    // 物品tips
    private static void GoodsTips(params object[] v)
    {
        Debug_our.LogError("<<<<<<>>>>>>>>>111111111111<<<<" + v.Length);
        if (v.Length > 0 && v[0] is GoodsVO)
        {
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            InitButton();
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            SetCommonInfo(v);

            GoodsVO gvo = (GoodsVO)v[0];

            GoodsData gd = GoodsConfigData.getSelf().getGoodsData(gvo.id);

            Transform tf = Instance.commonObj.transform;
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            UITools.SetUILabel(tf.FindChild("FenLei/Label"), FountController.instance.getInfo(FountController.instance.DaoJu));
            UITools.SetUILabel(tf.FindChild("Title2"), string.Empty);
            UITools.SetUILabel(tf.FindChild("Value2"), string.Empty);
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            UITools.SetUILabel(tf.FindChild("Title1"), FountController.instance.getInfo(FountController.instance.yongyou) + ":");
            // With exactly two arguments, the second is shown as the owned count; with one
            // argument or with three or more, the count comes from the bag.
            if (v.Length == 2)
            {
                UITools.SetUILabel(tf.FindChild("Value1"), v[1].ToString());
            }
            else
            {
                UITools.SetUILabel(tf.FindChild("Value1"), KindUtil.GetBagGoodsNum(gvo.id).ToString());
            }
            UITools.SetUILabel(tf.FindChild("Title3"), string.Empty);
            UITools.SetUILabel(tf.FindChild("Value3"), string.Empty);
            UITools.SetUILabel(tf.FindChild("Title4"), string.Empty);
            UITools.SetUILabel(tf.FindChild("Value4"), string.Empty);

            // The long description goes to the Goods panel's own label, outside the common panel.
            UITools.SetUILabel(Instance.transform.FindChild("Goods/Label"), gd.gaiShu);
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            Instance.gameObject.SetActive(true);
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            Instance.ChangeTips("Goods");
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
        }
    }

    /// <summary>
    /// Shows a gem using the same Goods layout as goods items, with its count from gem storage.
    /// </summary>
    private static void BaoShiTips(params object[] v)
    {
        Debug_our.LogError("<<<<<<>>>>>>>>>111111111111<<<<" + v.Length);
        if (v.Length > 0 && v[0] is BaoShiData)
        {
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            InitButton();
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            SetCommonInfo(v);

            BaoShiData bsd = (BaoShiData)v[0];

            Transform tf = Instance.commonObj.transform;
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            UITools.SetUILabel(tf.FindChild("FenLei/Label"), FountController.instance.getInfo(FountController.instance.DaoJu));
            UITools.SetUILabel(tf.FindChild("Title2"), string.Empty);
            UITools.SetUILabel(tf.FindChild("Value2"), string.Empty);
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            UITools.SetUILabel(tf.FindChild("Title1"), FountController.instance.getInfo(FountController.instance.yongyou) + ":");
            // The same two-argument rule as goods: a second argument replaces the stored gem
            // count.
            if (v.Length == 2)
            {
                UITools.SetUILabel(tf.FindChild("Value1"), v[1].ToString());
            }
            else
            {
                UITools.SetUILabel(tf.FindChild("Value1"), KindUtil.GetBaoShiNum(bsd.id).ToString());
            }

            UITools.SetUILabel(tf.FindChild("Title3"), string.Empty);
            UITools.SetUILabel(tf.FindChild("Value3"), string.Empty);
            UITools.SetUILabel(tf.FindChild("Title4"), string.Empty);
            UITools.SetUILabel(tf.FindChild("Value4"), string.Empty);

            // The gem's attribute text and description are joined with spaces, the same text
            // SetCommonInfo writes to the common Desc label.
            UITools.SetUILabel(Instance.transform.FindChild("Goods/Label"), bsd.shuxing + "   " + bsd.desc.ToString() );
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            Instance.gameObject.SetActive(true);
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
            Instance.ChangeTips("Goods");
            Debug_our.LogError("<<<<<<>>>>>>>>>111111111111");
        }
    }

    /// <summary>
    /// 设置通用tips面板内容
    /// </summary>
    /// <param name="v"></param>
    private static void SetCommonInfo(params object[] v)
    {
        if (v[0] is EquipVO2)
        {
            EquipVO2 evo = (EquipVO2)v[0];
            EquipData ed = EquipConfigData.getSelf().getEquipData(evo.equipId);
            SetCommon(ed.name, ed.pinZhi, "Icons/icon/" + ed.icon, ed.desc);
            Transform tf = Instance.commonObj.transform;
            Instance.transform.FindChild("SkillShenJia").gameObject.SetActive(false);
        }
        else if (v[0] is HeroPlayerSkillVO)
        {
            HeroPlayerSkillVO hpsv = (HeroPlayerSkillVO)v[0];
            JiNengData wxData = JiNengConfigData.getSelf().getWuXueData(hpsv.orderId);
            SetCommon(wxData.name, wxData.pingZhi, "Icons/icon/" + wxData.tuBiao, wxData.miaoShu);
            Transform tf = Instance.commonObj.transform;
            Instance.transform.FindChild("SkillShenJia").gameObject.SetActive(true);
        }
        else if (v[0] is GoodsVO)
        {
            GoodsVO gvo = (GoodsVO)v[0];
            GoodsData gd = GoodsConfigData.getSelf().getGoodsData(gvo.id);
            SetCommon(gd.name, gd.quality, "Icons/icon/" + gd.icon2, gd.description);
            Transform tf = Instance.commonObj.transform;
            Instance.transform.FindChild("SkillShenJia").gameObject.SetActive(false);
        }
        else if (v[0] is BaoShiData)
        {
            BaoShiData bsd = (BaoShiData)v[0];
            // For gems, classPath fills the name and grade fills the quality.
            SetCommon(bsd.classPath, bsd.grade, "Icons/icon/" + bsd.icon, bsd.shuxing + "  " + bsd.desc.ToString());
            Transform tf = Instance.commonObj.transform;
            Instance.transform.FindChild("SkillShenJia").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Switches from the suit panel to the common panel and fills its header. The name color index
    /// is pinZhi / 3 + 1 with integer division, so pinZhi 5 gives 2 and pinZhi 0 gives 1.
    /// </summary>
    private static void SetCommon( string name, int pinZhi, string texturePath, string desc)
    {
        Instance.taozhuangObj.SetActive(false);
        Instance.commonObj.SetActive(true);

        Transform tf = Instance.commonObj.transform;
        UITools.SetUILabel3(tf.FindChild("LabelName"), name, pinZhi / 3 + 1);
        UITools.SetUITexture(tf.FindChild("Slot/Texture"), texturePath);
        // The frame sprite name is "kuang" followed by the raw pinZhi, unlike the name color,
        // which uses the divided value.
        SetTextureBianKuang(tf.FindChild("Slot/Kuang"),pinZhi);
        tf.FindChild("Slot/PinJi").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(pinZhi);
        UITools.SetUILabel(tf.FindChild("Desc"), desc);
    }

    /// <summary>
    /// 根据addLinistener的数量初始化按钮分组
    /// </summary>
    private static void InitButton()
    {
        // Counts of 0 or above 3 match no case, and all three button groups keep their previous
        // visibility.
        switch (Instance.GetButtonInfos.Count)
        {
            case 1:
                SetButtonGroup1(Instance.GetButtonInfos);
                Instance.oneObj.SetActive(true);
                Instance.twoObj.SetActive(false);
                Instance.threeObj.SetActive(false);
                break;
            case 2:
                SetButtonGroup2(Instance.GetButtonInfos);
                Instance.oneObj.SetActive(false);
                Instance.twoObj.SetActive(true);
                Instance.threeObj.SetActive(false);
                break;
            case 3:
                SetButtonGroup3(Instance.GetButtonInfos);
                Instance.oneObj.SetActive(false);
                Instance.twoObj.SetActive(false);
                Instance.threeObj.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Only the first entry is used; its single button child is named "Button".
    /// </summary>
    private static void SetButtonGroup1(List<ButtonInfo> list)
    {
        Transform trOneGroupButton1 = Instance.oneObj.transform.FindChild("Button");
        SetButton(trOneGroupButton1, list[0]);
    }

    /// <summary>
    /// Buttons are looked up as Button1, Button2 in list order, so the second registered action
    /// lands on Button2.
    /// </summary>
    private static void SetButtonGroup2(List<ButtonInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Transform trTwoGroupButton = Instance.twoObj.transform.FindChild("Button" + (i + 1));
            SetButton(trTwoGroupButton, list[i]);
        }

    }
    /// <summary>
    /// The three-button group uses Button1 to Button3 in list order.
    /// </summary>
    private static void SetButtonGroup3(List<ButtonInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Transform trThreeGroupButton = Instance.threeObj.transform.FindChild("Button" + (i + 1));
            SetButton(trThreeGroupButton, list[i]);
        }
    }

    /// <summary>
    /// Stores the ButtonInfo on the button's GUIItem and routes the click message to MyClick on the
    /// tip object; MyClick reads the same GUIItem back.
    /// </summary>
    private static void SetButton(Transform transButton, ButtonInfo bi)
    {
        transButton.GetComponent<GUIItem>().GameProperty = bi;
        UITools.SetUILabel(transButton.FindChild("Label"), bi.name);
        UIButtonMessage btnMessage = transButton.GetComponent<UIButtonMessage>();
        btnMessage.target = Instance.gameObject;
        btnMessage.functionName = "MyClick";
    }

    /// <summary>
    /// Runs the pressed button's callback with its stored arguments, then closes the tip. A button
    /// with no stored info or no callback still closes it.
    /// </summary>
    private void MyClick(GameObject gameObj)
    {
        GUIItem gi = gameObj.GetComponent<GUIItem>();
        if (gi.GameProperty != null)
        {
            ButtonInfo bi = (ButtonInfo)gi.GameProperty;
            if (bi.cb != null)
            {
                // The stored array is passed as the whole params array, so a button registered
                // without arguments gets a null array.
                bi.cb(bi.v);
            }
        }
        // Close runs after the callback returns, so anything the callback set up on this panel is
        // also hidden and cleared.
        Close();
    }

    /// <summary>
    /// Resets the panel for the next show: it hides it, drops all registered buttons, and blanks
    /// Title1-4, Value1-4 and Desc on the common panel. Suit rows are not reset here.
    /// </summary>
    public void Close()
    {
        this.gameObject.SetActive(false);
        this.list.Clear();
        // i runs from 1 to 4, matching the Title1 to Title4 and Value1 to Value4 children.
        for (int i = 1; i < 5; i++)
        {
            UITools.SetUILabel(commonObj.transform.FindChild("Title" + i), string.Empty);
            UITools.SetUILabel(commonObj.transform.FindChild("Value" + i), string.Empty);
        }
        UITools.SetUILabel(commonObj.transform.FindChild("Desc"), string.Empty);
    }

    #region 自适应按钮数量、回调函数相关

    /// <summary>
    /// Buttons registered for the next tip, in the order they will be placed; Close clears it.
    /// </summary>
    List<ButtonInfo> list = new List<ButtonInfo>();
    /// <summary>
    /// Callback type for a tip button; it receives the arguments stored with the button.
    /// </summary>
    public delegate void CallBack(params object[] v);

    /// <summary>
    /// One registered button: its label text, its callback and the arguments for that callback.
    /// </summary>
    public class ButtonInfo
    {
        public string name;
        public CallBack cb;
        public object[] v;
    }

    /// <summary>
    /// Must be called before ShowTips, because the layout reads the list count at show time; at
    /// most three entries are laid out.
    /// </summary>
    public void addLinistener(string buttonName, object[] v = null, CallBack cb = null)
    {
        ButtonInfo bi = new ButtonInfo();
        bi.name = buttonName;
        bi.v = v;
        bi.cb = cb;
        list.Add(bi);
    }
    #endregion

    /// <summary>
    /// The frame sprite name is "kuang" followed by the quality number.
    /// </summary>
    private static void SetTextureBianKuang( Transform trans, int pinZhi )
    {
        trans.GetComponent<UISprite>().spriteName = "kuang" + pinZhi;
    }
    
    /// <summary>
    /// The sprite name is "dp" followed by the quality number.
    /// </summary>
    private static void SetPinZhi(Transform trans, int pinZhi)
    {
        trans.GetComponent<UISprite>().spriteName = "dp" + pinZhi;
    }

    /// <summary>
    /// Uses sprite "xp" followed by the value, then resizes the widget to that sprite's native
    /// pixel size.
    /// </summary>
    private static void SetPinJi(Transform trans, int pinji)
    {
        trans.GetComponent<UISprite>().spriteName = "xp" + pinji;
        trans.GetComponent<UISprite>().MakePixelPerfect();
    }

    /// <summary>
    /// Maps type 1, 2 or 3 to its localized attribute name; any other value gives an empty string.
    /// </summary>
    private static string GetSkillType(int type)
    {
        string typeStr = string.Empty;
        switch (type)
        {
            case 1: typeStr = FountController.instance.getInfo(FountController.instance.liliang);
                break;
            case 2: typeStr = FountController.instance.getInfo(FountController.instance.jingqi);
                break;
            case 3: typeStr = FountController.instance.getInfo(FountController.instance.sudu);
                break;
        }
        return typeStr;
    }

    // 利用类型名称获得类型
    private static int GetSkillType(string typeStr)
    {
        int type = 1;
        if( typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang))
        {
            type = 1;
        }
        else if( typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi))
        {
            type = 2;
        }
        else if( typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu))
        {
            type = 3;
        }
        return type;
    }

    /// <summary>
    /// Returns the matching attribute weight formatted by GetBigInt (liliang uses waiGong, jingqi
    /// uses neiGong, speed uses shenFa), or an empty string when the text matches none.
    /// </summary>
    private static string GetSkillReleaseScale(string typeStr, JiNengData jnd)
    {
        string scale = string.Empty;
         if( typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang))
        {
            scale = UITools.GetBigInt(jnd.waiGong);
        }
        else if( typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi))
        {
            scale = UITools.GetBigInt(jnd.neiGong);
        }
        else if( typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu))
        {
            scale = UITools.GetBigInt(jnd.shenFa);
        }
        return scale;
    }

    /// <summary>
    /// Returns the matching weight divided by 10 as the slider value, so a shenFa of 3 gives 0.3;
    /// unmatched text gives 1.
    /// </summary>
    private static float GetSkillReleaseItem(string typeStr, JiNengData jnd)
    {
        float item = 1;
        if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_liliang))
        {
            item = jnd.waiGong / (float)10;
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_jingqi))
        {
            item = jnd.neiGong / (float)10;
        }
        else if (typeStr == FountController.GetSelf().getInfo(FountController.GetSelf().DiZiInfoPanel_sudu))
        {
            item = jnd.shenFa / (float)10;
        }
        return item;
    }
}
