using System;
using System.Collections.Generic;
using UnityEngine;
using game.facade.net;
using game.model.vo.guanQia;
using game.model.vo.HeroPlayer;

/// <summary>
/// The chapter map of the main screen (on Anchor/Map). Its nodes, Grid/Item/xiaoguankaUI_1 and
/// on, are the big levels in the order of their ids, placed at their map coordinates; the first
/// as many as the player has reached are open. Clicking one asks the server for that chapter, and
/// the answer opens the chapter's stage screen (xiaoguankaUI).
/// </summary>
public class GuanQiaManager : MonoBehaviour
{
    private static GuanQiaManager self = null;

    private const string NodePrefix = "xiaoguankaUI_";

    /// <summary>
    /// Set while a screen over the map must not let it be dragged.
    /// </summary>
    public static bool isForbitDrag = false;

    /// <summary>
    /// The node of the last chapter reached, or null before the map is built.
    /// </summary>
    public GameObject CurLevelGameObject = null;

    /// <summary>
    /// Big level ids in map order; node n is bigIds[n - 1].
    /// </summary>
    private List<int> bigIds = new List<int>();

    private Transform items;

    /// <summary>
    /// The chapter asked for last, and the stage screen showing it.
    /// </summary>
    private int curBigId = -1;
    private GameObject guanQiaUI = null;

    /// <summary>
    /// Runs once the chapter asked for again by requestCurGuanQia is shown.
    /// </summary>
    private Action requestCallback = null;

    public static GuanQiaManager getSelf()
    {
        return self;
    }

    void Awake()
    {
        self = this;
        items = transform.Find("Grid/Item");
    }

    /// <summary>
    /// Builds the map from the big level table and opens the chapters the player has reached.
    /// </summary>
    public void TheMapInit()
    {
        bigIds = new List<int>(DaGuanQiaConfigData.getSelf().dataDic.Keys);
        bigIds.Sort();
        for (int i = 0; i < bigIds.Count; i++)
        {
            DaGuanQiaData data = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(bigIds[i]);
            Transform node = items.Find(NodePrefix + (i + 1));
            float x, y;
            if (data.mapCoordinates.Length > 1 && float.TryParse(data.mapCoordinates[0], out x) && float.TryParse(data.mapCoordinates[1], out y))
            {
                node.localPosition = new Vector3(x, y, node.localPosition.z);
            }
            UITools.SetUILabel(node.Find("Label"), data.name);
            UIEventListener.Get(node.gameObject).onClick = OnClickLevel;
        }
        updateMap(KindUtil.GetHeroInfo().bigLvList.Count);
    }

    /// <summary>
    /// Opens the first count chapters and closes the rest.
    /// </summary>
    public void updateMap(int count)
    {
        CurLevelGameObject = null;
        for (int i = 0; i < bigIds.Count; i++)
        {
            GameObject node = items.Find(NodePrefix + (i + 1)).gameObject;
            node.SetActive(i < count);
            if (i == count - 1)
            {
                CurLevelGameObject = node;
            }
        }
        CheckAndShowTeXiao();
    }

    /// <summary>
    /// A chapter with a full-star reward waiting to be claimed shows its effect.
    /// </summary>
    public void CheckAndShowTeXiao()
    {
        SchoolInfoVO hero = KindUtil.GetHeroInfo();
        if (hero == null)
        {
            return;
        }
        foreach (BigLevelInfoVO info in hero.bigLvList)
        {
            int index = bigIds.IndexOf(info.id);
            if (index < 0)
            {
                continue;
            }
            bool canClaim = false;
            if (info.DifficultyToAwards != null)
            {
                foreach (difficultyToAward award in info.DifficultyToAwards.Values)
                {
                    if (award.LingQuFlag == 1)
                    {
                        canClaim = true;
                    }
                }
            }
            items.Find(NodePrefix + (index + 1) + "/Effect").gameObject.SetActive(canClaim);
        }
    }

    /// <summary>
    /// Scrolls the map so that node index (from 1) is in the middle.
    /// </summary>
    public void MoveToLevel(int index)
    {
        if (isForbitDrag)
        {
            return;
        }
        Transform node = items.Find(NodePrefix + index);
        Transform grid = transform.Find("Grid");
        grid.localPosition = new Vector3(-node.localPosition.x, grid.localPosition.y, grid.localPosition.z);
    }

    /// <summary>
    /// Asks the server for the chapter of a map node (by its name).
    /// </summary>
    public void clickGuanQia(string nodeName)
    {
        int index = Convert.ToInt32(nodeName.Substring(NodePrefix.Length));
        RequestBigLevel(bigIds[index - 1]);
    }

    /// <summary>
    /// Asks again for the chapter shown last (after a battle); callback runs once it is shown.
    /// </summary>
    public void requestCurGuanQia(Action callback)
    {
        requestCallback = callback;
        RequestBigLevel(curBigId);
    }

    /// <summary>
    /// The server's answer for a chapter: its stage screen opens on it.
    /// </summary>
    public void showGuaQiaUI(BigLevelInfoVO info)
    {
        Loading.Instance.isLoading(false);
        if (info == null)
        {
            return;
        }
        OpenGuanQiaUI().init(info.id, info.slvList);
        if (requestCallback != null)
        {
            Action callback = requestCallback;
            requestCallback = null;
            callback();
        }
    }

    /// <summary>
    /// Opens the stage screen on a guild dungeon.
    /// </summary>
    public void JunTuanFuBen_showGuaQiaUI(JunTuanFuBenVo vo)
    {
        OpenGuanQiaUI().JunTuanFuBen_init(vo);
    }

    /// <summary>
    /// Takes the stage screen away (a battle is starting).
    /// </summary>
    public void removeGuanQiaUI()
    {
        if (guanQiaUI != null)
        {
            GUIManage.Instance.RemoveRequestUI(guanQiaUI);
            guanQiaUI = null;
        }
    }

    private void OnClickLevel(GameObject node)
    {
        clickGuanQia(node.name);
    }

    private void RequestBigLevel(int bigId)
    {
        curBigId = bigId;
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.CARD_GET_BIG_GUAN_QIA, bigId);
    }

    private GuanQiaUIControl OpenGuanQiaUI()
    {
        if (guanQiaUI == null)
        {
            guanQiaUI = GUIManage.Instance.RequestFirstUI("xiaoguankaUI");
        }
        return guanQiaUI.GetComponent<GuanQiaUIControl>();
    }
}
