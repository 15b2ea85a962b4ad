/*
 * Lists the daily gift entries and handles claiming one. InitAndData or UpdateData stores the
 * KaifulibaoInfoVO and calls ShowLibao, which rebuilds the grid from a prefab per entry. ShowLibao
 * fills up to three item slots per entry, the first four hero items across all entries into the
 * "Roles" previews and the "Picture" summary, and a button whose data holds the entry's date and
 * transform. OnLuaMessage stores those two values, sends "GET_KAIFULIBAOAWARD" and shows loading.
 * UpdateAward then marks the matching entry HAS_GET, opens the tips popup and hides loading.
 * Closing the popup through HideTips greys the stored button to its claimed look.
 */
using UnityEngine;
using game.util;
using game.facade;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;


public class KaifulibaoControl : GUIControl
{

    private int selectIndex;
    private GameObject currentSlot;
    private KaifulibaoInfoVO kaifulibaoInfoVO;

    /// <summary>
    /// Set in Awake, so Instance is null before the first Awake, and the most recently awakened
    /// control replaces any earlier one.
    /// </summary>
    private static KaifulibaoControl kaifulibao;

    /// <summary>
    /// Holds the date of the entry being claimed; UpdateAward and ShowTips find the entry by
    /// comparing each date to it.
    /// </summary>
    private int currentId;
    /// <summary>
    /// The button of the entry being claimed; HideTips switches it to HAS_GET and clears it, so it
    /// is updated only once.
    /// </summary>
    private Transform currentButton;
    private GameObject tips;

    public KaifulibaoControl()
    {

    }
    public static KaifulibaoControl Instance
    {
        get
        {
            return kaifulibao;
        }
    }
    void Awake()
    {
        kaifulibao = this;
        // InitData and HideTips use tips, so they depend on Awake having run first.
        tips = transform.Find("Tips").gameObject;
    }
    void OnEnable()
    {

    }
    protected override void InitData()
    {
        HideTips();
    }
    public void InitAndData(Dictionary data)
    {
        HideTips();
        // The dictionary must hold a KaifulibaoInfoVO under "vo"; a missing key or a different
        // type throws.
        UpdateData((KaifulibaoInfoVO)data["vo"]);
    }
    public override void UpdateData(params object[] v)
    {
        kaifulibaoInfoVO = (KaifulibaoInfoVO)v[0];
        ShowLibao();
    }

    /// <summary>
    /// Reads the same "id" and "button" keys that ShowLibao puts in each button's data. The entry's
    /// state changes only later, in UpdateAward.
    /// </summary>
    private void OnLuaMessage(Dictionary data)
    {
        currentId = (int)data["id"];
        currentButton = (Transform)data["button"];
        
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_KAIFULIBAOAWARD");
        Loading.Instance.isLoading(true);
    }

    /// <summary>
    /// If no entry has date equal to currentId, no state changes and no tips open, but loading is
    /// still turned off.
    /// </summary>
    public void UpdateAward()
    {
        for (int i = 0; i < kaifulibaoInfoVO.kaifulibaoInfo.Count; i++)
        {
            if (kaifulibaoInfoVO.kaifulibaoInfo[i].date == currentId)
            {
                kaifulibaoInfoVO.kaifulibaoInfo[i].state = KaifulibaoVo.LibaoState.HAS_GET;
                ShowTips();
                break;
            }
        }
        Loading.Instance.isLoading(false);
    }

    private void ShowTips()
    {
        tips.SetActive(true);
        for (int i = 0; i < kaifulibaoInfoVO.kaifulibaoInfo.Count; i++)
        {
            if (kaifulibaoInfoVO.kaifulibaoInfo[i].date == currentId)
            {
                for (int j = 0; j < 3; j++)
                {
                    Transform slot = tips.transform.Find("Slot" + (j + 1).ToString());
                    // Slots past the entry's item count are hidden; with two items, Slot3 is
                    // deactivated.
                    if (j < kaifulibaoInfoVO.kaifulibaoInfo[i].libaoItems.Count)
                    {
                        int id = kaifulibaoInfoVO.kaifulibaoInfo[i].libaoItems[j].itemId;
                        int num = kaifulibaoInfoVO.kaifulibaoInfo[i].libaoItems[j].itemNum;
                        ShowSlot(slot, id, num);
                    }
                    else
                    {
                        slot.gameObject.SetActive(false);
                    }
                }
                break;
            }
        }
    }

    private void HideTips()
    {
        // Assigning onClick replaces any earlier handler, so repeated calls leave one handler per
        // button. Both buttons route back here.
        UIEventListener.Get(tips.transform.Find("CloseButton").gameObject).onClick = OnHideTips;
        UIEventListener.Get(tips.transform.Find("GetButton").gameObject).onClick = OnHideTips;
        tips.SetActive(false);
        // Null on the first call from InitData. After a claim it holds the claimed button, which
        // turns HAS_GET whichever popup button is pressed.
        if (currentButton != null)
        {
            RefreshButtonState(KaifulibaoVo.LibaoState.HAS_GET, currentButton);
            currentButton = null;
        }
    }

    private void OnHideTips(GameObject go)
    {

        HideTips();
    }

    public void ShowLibao()
    {
        Transform grid = transform.Find("DragPanel/Grid");
        // DestroyImmediate lowers childCount right away; a deferred Destroy would keep the loop
        // from ever ending.
        while (grid.childCount > 0)
        {
            DestroyImmediate(grid.GetChild(0).gameObject);
        }
        // Counts hero items across all entries. It selects Role1..Role4 and decides whether the
        // "、" separator is added.
        int count = 0;
        string levelDesString = string.Empty;
        string nameLabel = string.Empty;
        for (int i = 0; i < kaifulibaoInfoVO.kaifulibaoInfo.Count; i++)
        {
            GameObject libaoTemp = (GameObject)Instantiate(Resources.Load("UI/Kaifulibao/DailyLibao"));
            Transform libao = libaoTemp.transform;
            libao.parent = grid;
            libao.localPosition = new Vector3(0, 0, -10f);
            libao.localRotation = Quaternion.identity;
            libao.localScale = new Vector3(1, 1, 1);

            libao.Find("TitleLabel").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.di)
                + kaifulibaoInfoVO.kaifulibaoInfo[i].date.ToString()+FountController.instance.getInfo(FountController.instance.tianhuode);

            for (int j = 0; j < 3; j++)
            {
                Transform slot = libaoTemp.transform.Find("Slot" + (j + 1).ToString());
                if (j < kaifulibaoInfoVO.kaifulibaoInfo[i].libaoItems.Count)
                {
                    int id = kaifulibaoInfoVO.kaifulibaoInfo[i].libaoItems[j].itemId;
                    int num = kaifulibaoInfoVO.kaifulibaoInfo[i].libaoItems[j].itemNum;
                    ShowSlot(slot, id, num);
                    // Items with ids from 10000 up to but not including 100000 are looked up as
                    // heroes and previewed; other ids only fill their slot.
                    if (id < 100000 && id >= 10000)
                    {
                        count++;
                        // From the fifth hero on, the preview is skipped and the slot loop goes
                        // on, so later rows, buttons, picture labels and Reposition still run.
                        if (count > 4)
                        {
                            continue;
                        }
                        DiZiData data = DiZiCofigData.getSelf().GetDiziData(id);
                        if (data != null)
                        {
                            // Labels use the entry position i + 1 rather than its date. Example:
                            // heroes in entries 0 and 2 give levelDesString "1、3".
                            transform.Find("Roles/Role" + count + "/Label").GetComponent<UILabel>().text =FountController.instance.getInfo(FountController.instance.di) +
                                (i + 1)+FountController.instance.getInfo(FountController.instance.tian);
                            transform.Find("Roles/Role" + count + "/NameLabel").GetComponent<UILabel>().text = data.name;
                            // The label's y scale shrinks as the name grows: a 4-character name
                            // gives 100 / 4 = 25.
                            transform.Find("Roles/Role" + count + "/NameLabel").localScale = new Vector3(36, 100f / data.name.Length, 1);
                            UITexture t = transform.Find("Roles/Role" + count + "/Texture").GetComponent<UITexture>();
                            t.mainTexture = (Texture2D)Resources.Load("role/" + data.showId + "/" + data.showId + "_shenti");
                            t.MakePixelPerfect();
                            levelDesString += (count == 1 ? (i + 1).ToString() : "、" + (i + 1));
                            nameLabel += (count == 1 ? data.name : "、" + data.name);
                        }
                    }
                }
                else
                {
                    slot.gameObject.SetActive(false);
                }
            }

            // The prefab's GetButton must already carry a UIButtonMessage, since this looks one up
            // and does not add it.
            UIButtonMessage btn = libao.Find("GetButton").gameObject.GetComponent<UIButtonMessage>();
            btn.target = gameObject;
            Dictionary dict = new Dictionary();
            dict.Add("id", kaifulibaoInfoVO.kaifulibaoInfo[i].date);
            dict.Add("button", btn.transform);
            btn.data = dict;
            RefreshButtonState(kaifulibaoInfoVO.kaifulibaoInfo[i].state, btn.transform);
        }

        transform.Find("Picture/NumLabel").GetComponent<UILabel>().text = levelDesString;
        transform.Find("Picture/NameLabel").GetComponent<UILabel>().text = nameLabel;
        // The x scale shares 660 across the whole joined string, so an 11-character nameLabel
        // gives 60 per character.
        transform.Find("Picture/NameLabel").localScale = new Vector3(660F / nameLabel.Length, 54.15F, 1);
        
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Only NO_GET also greys every child widget. HAS_GET and NO_GET both disable the
    /// collider, and CAN_GET never re-enables it.
    /// </summary>
    private void RefreshButtonState(KaifulibaoVo.LibaoState state, Transform button)
    {
        switch (state)
        {
            // Leaves the collider as it is, so a button disabled by an earlier NO_GET or HAS_GET
            // call stays unclickable.
            case KaifulibaoVo.LibaoState.CAN_GET:
                button.Find("GetSprite").GetComponent<UISprite>().enabled = true;
                button.Find("HasGetSprite").GetComponent<UISprite>().enabled = false;
                button.Find("BG").GetComponent<UISprite>().enabled = true;
                break;
            case KaifulibaoVo.LibaoState.NO_GET:
            case KaifulibaoVo.LibaoState.HAS_GET:
                if (button.GetComponent<BoxCollider>() != null)
                {
                    button.GetComponent<BoxCollider>().enabled = false;
                }
                UIWidget[] widgets = button.GetComponentsInChildren<UIWidget>();
                if (state == KaifulibaoVo.LibaoState.HAS_GET)
                {
                    button.Find("GetSprite").GetComponent<UISprite>().enabled = false;
                    button.Find("HasGetSprite").GetComponent<UISprite>().enabled = true;
                    button.Find("BG").GetComponent<UISprite>().enabled = false;
                }
                else
                {
                    button.Find("GetSprite").GetComponent<UISprite>().enabled = true;
                    button.Find("HasGetSprite").GetComponent<UISprite>().enabled = false;
                    button.Find("BG").GetComponent<UISprite>().enabled = true;
                    foreach (UIWidget w in widgets)
                    {
                        w.color = new Color(0.36f, 0.36f, 0.36f);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Shared by ShowLibao and ShowTips. It looks up the five child parts by name and passes them,
    /// with the id and count, to UITools.setSoltHelper.
    /// </summary>
    public static void ShowSlot(Transform slot1, int id, int num)
    {
        Transform NameLabel = slot1.Find("NameLabel");
        Transform pinzhi = slot1.Find("pinzhi");
        Transform show = slot1.Find("show");
        Transform NumLabel = slot1.Find("NumLabel");
        Transform hunpo = slot1.Find("hunpo");

        UITools.setSoltHelper(slot1, NameLabel, pinzhi, UITools.GetQuality1, show, NumLabel, num, id, hunpo);


    }

    private static void SetUISprite(Transform trans, int quality)
    {
        string spriteName = string.Empty;
        // Quality 0 and 1 map to one sprite; values outside 0..4 leave the name empty.
        switch (quality)
        {
            case 0:
            case 1: spriteName = "17"; ; break;
            case 2: spriteName = "19"; break;
            case 3: spriteName = "18"; break;
            case 4: spriteName = "16"; break;
        }
        trans.GetComponent<UISprite>().spriteName = spriteName;
    }

}
