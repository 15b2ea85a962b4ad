/*
 * Fills the prize slots and labels from the open reply, turns a button click into a draw request
 * on the net facade, and marks the won slots when a draw reply arrives through one of the public
 * callbacks. The open reply is kept in info and the slot items in items, and every handler reads
 * them, so OpenThePanel must run before any draw button is pressed or any callback arrives. The
 * free-draw count inside info is the only state the callbacks change.
 */
using System.Collections.Generic;
using UnityEngine;
using game.facade;
using game.util;

/// <summary>
/// Lucky-draw panel of the adventure screen: the prize slots, the free draws left, the free,
/// single and tenfold draws, and the list of other players' wins. While it is shown the popup layer
/// holds back system messages.
/// </summary>
public class ChoujiangPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and again in OpenThePanel. It is cleared only by the OnDestroy of the panel it
    /// points to, so destroying an older panel never clears a newer one.
    /// </summary>
    private static ChoujiangPanel instance;

    private ChouJiangOpenResponseInfo info;

    /// <summary>
    /// Prize slot position to its item, from the open reply.
    /// </summary>
    private Dictionary<int, ChouJiangItem> items = new Dictionary<int, ChouJiangItem>();

    public static ChoujiangPanel Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        // All three buttons share one handler, and ChouJiang tells them apart by GameObject name,
        // so renaming a button in the prefab changes which draw it sends.
        UIEventListener.Get(transform.Find("ButtonFree").gameObject).onClick = ChouJiang;
        UIEventListener.Get(transform.Find("ButtonOne").gameObject).onClick = ChouJiang;
        UIEventListener.Get(transform.Find("ButtonTen").gameObject).onClick = ChouJiang;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void OpenThePanel(ChouJiangOpenResponseInfo response)
    {
        instance = this;
        info = response;
        // Emptied first so that slots from an earlier reply are not left in ShowResult's loop.
        items.Clear();
        foreach (ChouJiangItem item in info.ChouJiangItems)
        {
            items[item.PositionId] = item;
            // Slots are found by name: position 3 needs a child "Items/item3". A position with no
            // such child gives a null slot, and the Find calls on it then throw.
            Transform slot = transform.Find("Items/item" + item.PositionId);
            UITools.setSoltHelper(slot, slot.Find("name"), slot.Find("pinzhi"), UITools.GetQuality1, slot.Find("Texture"), slot.Find("num"), item.Number, item.GoodsId, slot.Find("hunpo"));
            // Hides any selection mark left by a previous draw.
            slot.Find("select").gameObject.SetActive(false);
        }
        UITools.SetUILabel(transform.Find("ButtonOne/cost"), info.OneTimeCost.ToString());
        ShowFreeTime();
        ShowPersons(info.ChouJiangPersons);
    }

    private void ShowFreeTime()
    {
        // The label is the localized prefix followed by current/max; with 2 of 3 free draws left
        // it ends in "2/3".
        UITools.SetUILabel(transform.Find("LabelFree"), FountController.instance.getInfo(FountController.instance.ChoujiangPanel_mianfeicishu) + info.currentFreeTime + "/" + info.MaxFreeTime);
        // At zero the free button is hidden, and ChouJiang repeats the same check before sending.
        transform.Find("ButtonFree").gameObject.SetActive(info.currentFreeTime > 0);
    }

    private void ShowPersons(List<ChouJiangPerson> persons)
    {
        // Each person adds one line: name, localized word, goods name from GoodsConfigData, then
        // "x" and the count, for example "x5". An empty list clears the label.
        string text = string.Empty;
        foreach (ChouJiangPerson person in persons)
        {
            text += person.name + FountController.instance.getInfo(FountController.instance.ChoujiangPanel_huode) + GoodsConfigData.getSelf().getGoodsData(person.GoodsId).name + "x" + person.Number + "\n";
        }
        UITools.SetUILabel(transform.Find("LabelBrocast"), text);
    }

    /// <summary>
    /// The button's name picks the draw. A single draw needs its cost in yuanbao.
    /// </summary>
    private void ChouJiang(GameObject button)
    {
        Dictionary d = new Dictionary();
        // ButtonTen and any other name fall to the default case and send a tenfold draw.
        switch (button.name)
        {
            case "ButtonFree":
                // Returns silently, with no message, when no free draws are left.
                if (info.currentFreeTime <= 0)
                {
                    return;
                }
                d["type"] = QyChouJiangType.FreeChouJiang;
                break;
            case "ButtonOne":
                // Yuanbao equal to the cost is enough.
                if (KindUtil.GetHeroInfo().yuanBao < info.OneTimeCost)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ChoujiangPanel_jinbibuzu));
                    return;
                }
                d["type"] = QyChouJiangType.OneTimeChouJiang;
                break;
            default:
                d["type"] = QyChouJiangType.TenTimeChouJiang;
                break;
        }
        // The request goes to GameFacade's NET_FACADE with the draw kind under "type". Nothing on
        // the panel changes until a callback arrives.
        GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_CHOUJIANG", d);
    }

    /// <summary>
    /// Marks the won slots and names their prizes; a failed draw shows the failure message.
    /// </summary>
    private void ShowResult(bool isSuccess, List<int> positions)
    {
        // Every known slot's mark is set in one pass, which also clears the marks of the previous
        // draw. The marks are set before the success check, so a failed reply still marks the
        // positions it carries.
        foreach (int position in items.Keys)
        {
            transform.Find("Items/item" + position + "/select").gameObject.SetActive(positions.Contains(position));
        }
        if (!isSuccess)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ChoujiangPanel_choujiangshibai));
            return;
        }
        // For positions 2 and 5, holding 10 of one goods and 1 of another, the text is the prefix,
        // then each goods name followed by x10 and x1 and a space. Positions not in items are left
        // out.
        string text = FountController.instance.getInfo(FountController.instance.ChoujiangPanel_huode);
        foreach (int position in positions)
        {
            if (items.ContainsKey(position))
            {
                text += GoodsConfigData.getSelf().getGoodsData(items[position].GoodsId).name + "x" + items[position].Number + " ";
            }
        }
        SystemInfoControl.Instance.ShowInfo(text);
    }

    public void FreeCallback(FreeChoujiangResponseInfo response)
    {
        // Only a successful free draw changes the count. It takes the server's value instead of
        // subtracting one, then redraws the label and the button.
        if (response.isSuccess)
        {
            info.currentFreeTime = response.CurrentFreeTime;
            ShowFreeTime();
        }
        ShowResult(response.isSuccess, new List<int> { response.PositionID });
    }

    public void OneTimeCallback(OneChoujiangResponseInfo response)
    {
        ShowResult(response.isSuccess, new List<int> { response.PositionID });
    }

    public void TenTimeCallback(TenChoujiangResponseInfo response)
    {
        // The server's list is passed as it is. A repeated position is named twice in the message
        // but marks its slot only once.
        ShowResult(response.isSuccess, response.PositonIDs);
    }

    public void BrocastCallback(ChouJiangBrocast brocast)
    {
        // Replaces the whole broadcast text with the new list; info.ChouJiangPersons keeps the old
        // list.
        ShowPersons(brocast.persons);
    }
}
