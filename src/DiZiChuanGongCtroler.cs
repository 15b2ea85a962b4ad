/*
 * Lists every disciple except the receiving one as a clickable row. It holds the receiving
 * disciple in tuDi and the chosen giver in shiFu, and sends a DIZI_CHUANGONG request built from
 * both. Show resets shiFu, so every opening starts with no giver. After the server answers,
 * UpdateData swaps in the current records and redraws both this panel and the disciple list.
 */
using System.Collections.Generic;
using UnityEngine;
using game.facade.net;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.ChuanGong;

/// <summary>
/// Cultivation transfer panel of the disciple list: the disciple it was opened for takes the
/// cultivation (the apprentice), and one of the other disciples, picked from the list, gives it
/// (the master).
/// </summary>
public class DiZiChuanGongCtroler : MonoBehaviour
{
    private static DiZiChuanGongCtroler instance;

    /// <summary>
    /// Receiving disciple; set by Show and replaced in UpdateData.
    /// </summary>
    private HeroPlayerInfoVO tuDi;

    /// <summary>
    /// Giving disciple; null until a row is clicked.
    /// </summary>
    private HeroPlayerInfoVO shiFu;

    public static DiZiChuanGongCtroler Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        UIEventListener.Get(transform.Find("ButtonChuanGong").gameObject).onClick = ChuanGong;
        UIEventListener.Get(transform.Find("ButtonClose").gameObject).onClick = Close;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void Show(HeroPlayerInfoVO hero)
    {
        instance = this;
        gameObject.SetActive(true);
        tuDi = hero;
        shiFu = null;
        ShowRole(transform.Find("TuDi"), tuDi);
        ShowRole(transform.Find("ShiFu"), shiFu);
        Transform grid = transform.Find("DraggablePanel/UIGrid");
        // Children are removed backwards with DestroyImmediate so the indices stay valid during
        // removal and the grid is already empty when Reposition runs. A deferred Destroy would
        // leave the old rows counted.
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        foreach (HeroPlayerInfoVO other in KindUtil.GetHeroInfo().diZiList.Values)
        {
            // Rows are compared by showId, so the receiving disciple is never offered as its own
            // giver.
            if (other.showId == tuDi.showId)
            {
                continue;
            }
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/chuangongItem"))).transform;
            row.parent = grid;
            row.name = "chuangongItem_" + other.showId;
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            ShowRole(row, other);
            // The GUIItem carries the record so that SelectShiFu can read it back from the clicked
            // row.
            row.gameObject.AddComponent<GUIItem>().GameProperty = other;
            UIEventListener.Get(row.gameObject).onClick = SelectShiFu;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void ShowRole(Transform slot, HeroPlayerInfoVO hero)
    {
        // A null hero hides the info child; this is how the empty giver slot looks after Show.
        slot.Find("info").gameObject.SetActive(hero != null);
        if (hero == null)
        {
            return;
        }
        // The showId must be a key in DiZiCofigData's dataDic, or the lookup throws.
        DiZiData data = DiZiCofigData.getSelf().dataDic[hero.showId];
        UITools.SetUILabel3(slot.Find("info/name"), data.name, data.quality);
        UITools.SetUILabel(slot.Find("info/level"), hero.lv + FountController.instance.getInfo(FountController.instance.Ji));
        UITools.SetUITexture(slot.Find("info/show"), "role/" + data.showId + "/" + data.showId + "_touxiang");
    }

    private void SelectShiFu(GameObject row)
    {
        // Clicking another row replaces the previous choice.
        shiFu = (HeroPlayerInfoVO)row.GetComponent<GUIItem>().GameProperty;
        ShowRole(transform.Find("ShiFu"), shiFu);
    }

    /// <summary>
    /// Nothing is sent until a master is picked. No item is offered here, so the item id is 0.
    /// </summary>
    private void ChuanGong(GameObject go)
    {
        if (tuDi == null || shiFu == null)
        {
            return;
        }
        ChuanGongVO vo = new ChuanGongVO();
        // The "OnlyId" fields take the record's id, and the other two take its showId.
        vo.diZiOnlyIdTo = tuDi.id;
        vo.diziToId = tuDi.showId;
        vo.diZiOnlyIdFrom = shiFu.id;
        vo.diziFromId = shiFu.showId;
        vo.itemId = 0;
        // The loading indicator is turned on before sending; this class never turns it off.
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("DIZI_CHUANGONG", vo);
    }

    /// <summary>
    /// The transfer went through: both disciples are drawn again from the player data, and the
    /// list behind the panel too.
    /// </summary>
    public void UpdateData()
    {
        Dictionary<int, HeroPlayerInfoVO> diZiList = KindUtil.GetHeroInfo().diZiList;
        // Both records are looked up again by showId so the panel shows the objects now held in
        // the player data. A disciple that is no longer in the list keeps its old record.
        if (tuDi != null && diZiList.ContainsKey(tuDi.showId))
        {
            tuDi = diZiList[tuDi.showId];
        }
        if (shiFu != null && diZiList.ContainsKey(shiFu.showId))
        {
            shiFu = diZiList[shiFu.showId];
        }
        ShowRole(transform.Find("TuDi"), tuDi);
        ShowRole(transform.Find("ShiFu"), shiFu);
        // Instance is null once the list screen has been destroyed, and then only this panel is
        // redrawn.
        if (DiZiControl.Instance != null)
        {
            DiZiControl.Instance.UpdateData();
        }
    }

    private void Close(GameObject go)
    {
        // Only hides the panel; tuDi and shiFu stay set until the next Show.
        gameObject.SetActive(false);
    }
}
