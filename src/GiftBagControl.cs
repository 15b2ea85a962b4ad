using System;
using UnityEngine;

/// <summary>
/// The gift bag popup (on the GiftBag layer GUIManage builds): the contents of a gift, given as
/// "goodsId_count" pairs separated by ';', one reward slot each, and a button that closes it.
/// AddInfoData sets what to show, show opens it.
/// </summary>
public class GiftBagControl : MonoBehaviour
{
    public static GiftBagControl Instance = null;

    private string buttonText = string.Empty;
    private string awards = string.Empty;
    private string title = null;
    private Action buttonAction = null;

    private Transform panel;

    void Awake()
    {
        Instance = this;
    }

    public void AddInfoData(string buttonText, string awards)
    {
        AddInfoData(buttonText, awards, null, null);
    }

    /// <summary>
    /// title, when given, replaces the panel's own; buttonAction runs after the button closes it.
    /// </summary>
    public void AddInfoData(string buttonText, string awards, string title, Action buttonAction)
    {
        this.buttonText = buttonText;
        this.awards = awards;
        this.title = title;
        this.buttonAction = buttonAction;
    }

    public void show()
    {
        if (panel != null)
        {
            Destroy(panel.gameObject);
        }
        panel = (Instantiate(Resources.Load("UI/Tips/TipsGiftBag")) as GameObject).transform;
        panel.parent = transform;
        panel.localPosition = Vector3.zero;
        panel.localScale = Vector3.one;
        if (title != null)
        {
            UITools.SetUILabel(panel.Find("LabelTitle"), title);
        }
        UITools.SetUILabel(panel.Find("Button/Label"), buttonText);
        UIEventListener.Get(panel.Find("Button").gameObject).onClick = OnClickButton;
        UIEventListener.Get(panel.Find("ButtonClose").gameObject).onClick = OnClickClose;

        Transform grid = panel.Find("Grid");
        string[] pairs = awards.Split(';');
        for (int i = 0; i < pairs.Length; i++)
        {
            string[] pair = pairs[i].Split('_');
            if (pair.Length < 2)
            {
                continue;
            }
            Transform slot = (Instantiate(Resources.Load("UI/element/GiftBagItem")) as GameObject).transform;
            slot.name = "slot" + i;
            slot.parent = grid;
            slot.localPosition = Vector3.zero;
            slot.localScale = Vector3.one;
            UITools.setSoltHelper(slot, slot.Find("name"), slot.Find("pinzhi"), UITools.GetQuality1, slot.Find("Texture"),
                slot.Find("num"), Convert.ToInt32(pair[1]), Convert.ToInt32(pair[0]), slot.Find("hunpo"));
        }
        grid.GetComponent<UIGrid>().repositionNow = true;
        gameObject.SetActive(true);
    }

    private void OnClickButton(GameObject go)
    {
        Hide();
        if (buttonAction != null)
        {
            buttonAction();
        }
    }

    private void OnClickClose(GameObject go)
    {
        Hide();
    }

    private void Hide()
    {
        gameObject.SetActive(false);
        if (panel != null)
        {
            Destroy(panel.gameObject);
            panel = null;
        }
    }
}
