using UnityEngine;
using game.facade;
using game.util;
using PureMVC.Patterns;

/// <summary>
/// Companion tab of the formation screen: one slot per companion place. An open slot takes a
/// disciple, picked from the formation screen's disciple list, and a filled one can have its bonus
/// rolled again.
/// </summary>
public class xiaohuoban : MonoBehaviour
{
    private static xiaohuoban instance;

    /// <summary>
    /// True while the formation screen's disciple list, or a disciple opened from it, serves the
    /// companion tab rather than the line-up.
    /// </summary>
    public static bool IsShow = false;

    private xiaohuobanVO data;

    /// <summary>
    /// The slot clicked last; its GUIItem holds its xiaohuobanVO2.
    /// </summary>
    private GameObject selectedSlot;

    /// <summary>
    /// The filled slot whose bonus is to be rolled once the dialog is confirmed.
    /// </summary>
    private xiaohuobanVO2 refreshSlot;

    public static xiaohuoban Instance
    {
        get
        {
            return instance;
        }
    }

    public GameObject SelectedSlot
    {
        get
        {
            return selectedSlot;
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

    /// <summary>
    /// v[0] is the xiaohuobanVO of the reply.
    /// </summary>
    public void UpdateData(params object[] v)
    {
        instance = this;
        data = (xiaohuobanVO)v[0];
        ShowSlots();
    }

    /// <summary>
    /// A disciple was placed or a bonus rolled: the slots are drawn again from the new record.
    /// </summary>
    public void ReSetData(params object[] v)
    {
        UpdateData(v);
    }

    private void ShowSlots()
    {
        int campLv = KindUtil.GetHeroInfo().campLv;
        foreach (xiaohuobanVO2 vo in data.xiaohuoban.Values)
        {
            Transform slot = transform.Find("Slots/Slot_" + vo.loc);
            GUIItem item = slot.GetComponent<GUIItem>();
            if (item == null)
            {
                item = slot.gameObject.AddComponent<GUIItem>();
            }
            item.GameProperty = vo;
            slot.Find("lock").gameObject.SetActive(!vo.isOpen);
            slot.Find("info").gameObject.SetActive(vo.isOpen && vo.diziID != 0);
            slot.Find("add").gameObject.SetActive(vo.isOpen && vo.diziID == 0);
            if (!vo.isOpen)
            {
                // A closed slot names the team level that opens it, where the table has one.
                if (xiaohuobanjiesuoConfigData.getSelf().dataDic.ContainsKey(vo.loc))
                {
                    int unlocklevel = xiaohuobanjiesuoConfigData.getSelf().getxiaohuobanData(vo.loc).unlocklevel;
                    UITools.SetUILabel(slot.Find("lock/Label"), campLv < unlocklevel ? FountController.instance.getInfo(FountController.instance.duiwudengjixu) + unlocklevel + FountController.instance.getInfo(FountController.instance.jikaiqi) : string.Empty);
                }
                UIEventListener.Get(slot.gameObject).onClick = null;
                continue;
            }
            UIEventListener.Get(slot.gameObject).onClick = SelectSlot;
            if (vo.diziID != 0)
            {
                DiZiData dizi = DiZiCofigData.getSelf().GetDiziData(vo.diziID);
                UITools.SetUILabel3(slot.Find("info/name"), dizi.name, dizi.quality);
                UITools.SetUITexture(slot.Find("info/show"), "role/" + dizi.showId + "/" + dizi.showId + "_touxiang");
                xiaohuobanjiachengData jiacheng = xiaohuobanjiachengConfigData.getSelf().getxiaohuobanData(vo.configID);
                UITools.SetUILabel3(slot.Find("info/jiacheng"), jiacheng.leixing + "+" + vo.AddValue, jiacheng.pinZhi);
                UIEventListener.Get(slot.Find("info/ButtonRefresh").gameObject).onClick = Refresh;
            }
        }
    }

    /// <summary>
    /// Opens the formation screen's disciple list for this slot; its USE button places the picked
    /// disciple here.
    /// </summary>
    private void SelectSlot(GameObject slot)
    {
        selectedSlot = slot;
        IsShow = true;
        ManoeuverControl.Instance.ShangZhen(slot);
    }

    /// <summary>
    /// Asks before rolling the slot's bonus again; the confirm button calls RefreshFunction.
    /// </summary>
    private void Refresh(GameObject button)
    {
        // The button sits at Slot_n/info/ButtonRefresh; the slot holds the record.
        refreshSlot = (xiaohuobanVO2)button.transform.parent.parent.GetComponent<GUIItem>().GameProperty;
        Dictionary d = new Dictionary();
        d["name"] = DiZiCofigData.getSelf().GetDiziData(refreshSlot.diziID).name;
        d["target"] = gameObject;
        d["functionName"] = "RefreshFunction";
        TanChuKuangControl.Instance.Show(TanChuKuangType.RefreshXiaohuoban, d);
    }

    /// <summary>
    /// The dialog does not close itself, so it is closed here before the roll is asked for.
    /// </summary>
    private void RefreshFunction()
    {
        TanChuKuangControl.Instance.Close();
        Dictionary d = new Dictionary();
        d["index"] = refreshSlot.loc;
        d["objectId"] = refreshSlot.diziID;
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("REFRESH_XIAOHUOBAN", d);
    }
}
