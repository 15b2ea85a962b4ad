using UnityEngine;
using game.util;
using game.facade;
using PureMVC.Patterns;

/// <summary>
/// Goals screen ("MuBiaoUI"): one row per big goal with its small goals and a claim button that is
/// live only for a goal that is done and not yet claimed.
/// </summary>
public class mubiaoControl : GUIControl
{
    private static mubiaoControl mubiao;

    private MuBiaoInfoVO muBiaoInfoVO;

    /// <summary>
    /// The big goal whose reward was last asked for; UpdateAward marks it claimed.
    /// </summary>
    private int currentId;

    public static mubiaoControl Instance
    {
        get
        {
            return mubiao;
        }
    }

    protected override void Awake()
    {
        mubiao = this;
    }

    protected override void InitData()
    {
    }

    /// <summary>
    /// Expects data["vo"] to hold a MuBiaoInfoVO.
    /// </summary>
    public void InitAndData(Dictionary data)
    {
        UpdateData((MuBiaoInfoVO)data["vo"]);
    }

    public override void UpdateData(params object[] v)
    {
        muBiaoInfoVO = (MuBiaoInfoVO)v[0];
        ShowMuBiao();
    }

    private void ShowMuBiao()
    {
        Transform grid = transform.Find("DragPanel/Grid");
        while (grid.childCount > 0)
        {
            DestroyImmediate(grid.GetChild(0).gameObject);
        }
        for (int i = 0; i < muBiaoInfoVO.damubiaoInfo.Count; i++)
        {
            damubiaoVO vo = muBiaoInfoVO.damubiaoInfo[i];
            damubiaoData data = damubiaoConfigData.getSelf().getdamubiaoData(vo.id);
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/MuBiao/MuBiaoItem"))).transform;
            row.parent = grid;
            row.name = "MuBiaoItem_" + vo.id;
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            UITools.SetUILabel(row.Find("NameLabel"), data.name);
            UITools.SetUILabel(row.Find("DescLabel"), data.desc);
            UITools.SetUILabel(row.Find("AwardLabel"), data.jianglidesc);
            for (int j = 0; j < vo.xiaomubiaoInfo.Count; j++)
            {
                xiaomubiaoVO xiao = vo.xiaomubiaoInfo[j];
                // Done small goals are shown in green.
                UITools.SetUILabel(row.Find("XiaoMuBiao" + (j + 1)), (xiao.isDone ? "[238e23]" : string.Empty) + xiaomubiaoConfigData.getSelf().getxiaomubiaoData(xiao.id).desc);
            }
            row.Find("GetButton").gameObject.AddComponent<GUIItem>().GameProperty = vo;
            UIEventListener.Get(row.Find("GetButton").gameObject).onClick = GetAward;
            RefreshButtonState(vo, row.Find("GetButton"));
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void RefreshButtonState(damubiaoVO vo, Transform button)
    {
        button.Find("HasGetSprite").gameObject.SetActive(vo.isGet);
        button.GetComponent<BoxCollider>().enabled = vo.isDone && !vo.isGet;
    }

    private void GetAward(GameObject button)
    {
        damubiaoVO vo = (damubiaoVO)button.GetComponent<GUIItem>().GameProperty;
        // Only a done goal that is not yet claimed can be claimed.
        if (!vo.isDone || vo.isGet)
        {
            return;
        }
        currentId = vo.id;
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_MUBIAOAWARD", vo.id);
    }

    /// <summary>
    /// The server accepted the claim: the goal is marked claimed and its button shut.
    /// </summary>
    public void UpdateAward()
    {
        for (int i = 0; i < muBiaoInfoVO.damubiaoInfo.Count; i++)
        {
            damubiaoVO vo = muBiaoInfoVO.damubiaoInfo[i];
            if (vo.id == currentId)
            {
                vo.isGet = true;
                RefreshButtonState(vo, transform.Find("DragPanel/Grid/MuBiaoItem_" + vo.id + "/GetButton"));
                break;
            }
        }
        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.LingQuChengGong));
        Loading.Instance.isLoading(false);
    }
}
