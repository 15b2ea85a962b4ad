using UnityEngine;

/// <summary>
/// Recommended-equipment tip of the disciple info panel: for the disciple shown, the equipment the
/// recommendation table names, in its four groups (best, middle, bond and by level).
/// </summary>
public class RecommendEquip : MonoBehaviour
{
    /// <summary>
    /// Fills the tip for the disciple now shown; the info panel calls it each time it shows the tip.
    /// </summary>
    public void OnEnableInstead()
    {
        UIEventListener.Get(transform.Find("ButtonClose").gameObject).onClick = Close;
        int showId = DiZiAboutControl.Instance.CurrentDiZiInfo.showId;
        // A disciple with no row in the table gets an empty tip.
        if (!ZhuangbeituijianConfigData.getSelf().dataDic.ContainsKey(showId))
        {
            ShowEquips(transform.Find("JiPin"), new int[0]);
            ShowEquips(transform.Find("ZhongJi"), new int[0]);
            ShowEquips(transform.Find("YuanFen"), new int[0]);
            ShowEquips(transform.Find("Lv"), new int[0]);
            return;
        }
        ZhuangbeituijianData data = ZhuangbeituijianConfigData.getSelf().getZhuangbeituijianData(showId);
        ShowEquips(transform.Find("JiPin"), data.jipingtuijianID);
        ShowEquips(transform.Find("ZhongJi"), new int[] { data.zhongjituijianID });
        ShowEquips(transform.Find("YuanFen"), data.yuanfengID);
        ShowEquips(transform.Find("Lv"), data.lvEquipID);
    }

    private void ShowEquips(Transform group, int[] ids)
    {
        Transform grid = group.Find("UIGrid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        for (int i = 0; i < ids.Length; i++)
        {
            // Ids the equipment table does not know are left out.
            if (!EquipConfigData.getSelf().dataDic.ContainsKey(ids[i]))
            {
                continue;
            }
            EquipData data = EquipConfigData.getSelf().getEquipData(ids[i]);
            Transform item = ((GameObject)Instantiate(Resources.Load("UI/element/RecommendEquipItem"))).transform;
            item.parent = grid;
            item.name = "RecommendEquipItem_" + ids[i];
            item.localPosition = Vector3.zero;
            item.localScale = Vector3.one;
            UITools.SetUILabel3(item.Find("LabelName"), data.name, data.pinZhi);
            UITools.SetUISprite(item.Find("pinzhi"), data.pinZhi);
            UITools.SetUITexture(item.Find("Texture"), "Icons/icon/" + data.icon);
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void Close(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
