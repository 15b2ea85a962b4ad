using UnityEngine;
using game.facade;
using game.util;
using PureMVC.Patterns;

/// <summary>
/// Raid targets for one fragment piece ("GetRolesListUI"): asks the server which players hold the
/// piece and lists them, each with a raid button.
/// </summary>
public class GetRolesListControl : GUIControl
{
    private static GetRolesListControl instance;

    /// <summary>
    /// The piece raided: its fragment type, fragment id and piece index, as the plunder screen gave
    /// them.
    /// </summary>
    private Dictionary piece;

    public static GetRolesListControl Instance
    {
        get
        {
            return instance;
        }
    }

    protected override void Awake()
    {
        instance = this;
        UIEventListener.Get(transform.Find("ButtonClose").gameObject).onClick = CloseList;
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
    }

    /// <summary>
    /// data holds "type", "id" and "index" of the piece; the players arrive through UpdateData.
    /// </summary>
    public void InitAndData(Dictionary data)
    {
        piece = data;
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_ROLESLIST", data);
    }

    /// <summary>
    /// v[0] is the LveDuoRolesVO of the reply.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        LveDuoRolesVO vo = (LveDuoRolesVO)v[0];
        Transform grid = transform.Find("DragPanel/Grid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        for (int i = 0; i < vo.playerList.Count; i++)
        {
            RolesInfo role = vo.playerList[i];
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/RolesItem"))).transform;
            row.parent = grid;
            row.name = "RolesItem_" + i;
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            UITools.SetUILabel(row.Find("LabelName"), role.nickName);
            UITools.SetUILabel(row.Find("LabelLevel"), role.level + FountController.instance.getInfo(FountController.instance.Ji));
            for (int j = 0; j < role.diziNumber; j++)
            {
                DiZiData data = DiZiCofigData.getSelf().GetDiziData(role.diziID[j]);
                UITools.SetUITexture(row.Find("dizi" + j), "role/" + data.showId + "/" + data.showId + "_touxiang");
            }
            row.Find("ButtonLveDuo").gameObject.AddComponent<GUIItem>().GameProperty = role;
            UIEventListener.Get(row.Find("ButtonLveDuo").gameObject).onClick = LveDuo;
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Raids the row's player for the piece. Raids cost energy, so none is sent without any.
    /// </summary>
    private void LveDuo(GameObject button)
    {
        if (KindUtil.GetHeroInfo().yuanQi <= 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yuanqibuzu));
            return;
        }
        RolesInfo role = (RolesInfo)button.GetComponent<GUIItem>().GameProperty;
        Dictionary data = new Dictionary();
        data["type"] = piece["type"];
        data["suipianID"] = piece["id"];
        data["index"] = piece["index"];
        data["roleID"] = role.roleId;
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_ZHANBAO", data);
    }

    /// <summary>
    /// Removes the list when a raid battle starts, without bringing back the screen below.
    /// </summary>
    public void DestroyUI()
    {
        GUIManage.Instance.RemoveRequestUI(gameObject);
    }

    /// <summary>
    /// Closing goes back to the plunder screen.
    /// </summary>
    private void CloseList(GameObject go)
    {
        Close();
    }
}
