using System.Collections.Generic;
using UnityEngine;
using game.model.vo.HeroPlayer;
using game.model.vo.yuanfen;

/// <summary>
/// Bonds tab of the disciple screen: every bond of the disciple, grouped disciple, equipment, skill
/// and formation bonds in that order, with the bonus it gives; active bonds are shown in green.
/// </summary>
public class DiZiYuanFen : MonoBehaviour
{
    /// <summary>
    /// The tab strip (TabComponent) sends Show when it opens this tab.
    /// </summary>
    public void Show()
    {
        DiZiAboutControl.Instance.Tab(gameObject);
    }

    public void ChangeRole(HeroPlayerInfoVO hero)
    {
        Transform grid = transform.Find("DraggablePanel/UIGrid");
        for (int i = grid.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(grid.GetChild(i).gameObject);
        }
        List<YuanFenInfoVO> list = new List<YuanFenInfoVO>();
        list.AddRange(hero.yuanfen[YuanFenType.DIZI].Values);
        list.AddRange(hero.yuanfen[YuanFenType.ZHUANGBEI].Values);
        list.AddRange(hero.yuanfen[YuanFenType.JINENG].Values);
        list.AddRange(hero.yuanfen[YuanFenType.ZHENFA].Values);
        foreach (YuanFenInfoVO yf in list)
        {
            Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/yuanfenItem"))).transform;
            row.parent = grid;
            row.name = "yuanfenItem_" + yf.yfData.id;
            row.localPosition = Vector3.zero;
            row.localScale = Vector3.one;
            string color = yf.isJiHuo ? "[238e23]" : string.Empty;
            UITools.SetUILabel(row.Find("LabelName"), color + yf.yfData.name);
            // The bonus cell is "key:value", the key naming the attribute.
            string[] jiacheng = yf.yfData.shuxingJiacheng.Split(':');
            ShuXingJianSuoData shuXing = ShuXingJianSuoConfigData.getSelf().getShuXingKeyData(jiacheng[0]);
            UITools.SetUILabel(row.Find("LabelDesc"), color + (shuXing == null ? jiacheng[0] : shuXing.show) + "+" + jiacheng[1]);
            row.Find("jihuo").gameObject.SetActive(yf.isJiHuo);
        }
        grid.GetComponent<UIGrid>().Reposition();
    }
}
