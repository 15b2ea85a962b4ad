#region 模块信息
/*==========================================
// 模块名：TipsDiZi
// 模块描述：提示。
//==========================================*/
#endregion
using game.model.vo.HeroPlayer;
using game.util;
using game.model.vo;
using UnityEngine;

/// <summary>
/// Fills a disciple detail panel through the transform's named children. One overload compares a
/// player's actual stats with their level-based expected values; the other shows level-1 base
/// values.
/// </summary>
public class TipsDiZi : MonoBehaviour
{
    /// <summary>
    /// Set by InitData and InitAndData, so the most recently initialized panel can be reached
    /// statically.
    /// </summary>
    public static TipsDiZi instance;
    /// <summary>
    /// 初始化数据。
    /// </summary>
    private void InitData()
    {
        instance = this;
    }
    /// <summary>
    /// 初始化和传递过来的数据进行初始化。
    /// </summary>
    /// <param name="data">传递过来的数据。</param>
    private void InitAndData(Dictionary data)
    {
        instance = this;
    }

    /// <summary>
    /// Each stat's expected value is Def + (lv - 1) * Add, rounded to an int. A current value above
    /// it gets the green [238e23] colour tag; any other value gets black [000000]. For example,
    /// qiXueDef 100, qiXueAdd 10.4 and lv 5 give round(141.6) = 142, so vo.qiXue 150 shows
    /// "[238e23]150" and 142 shows "[000000]142".
    /// </summary>
    public void diZiTips(DiZiData diziData, HeroPlayerInfoVO vo)
    {
        UITools.SetUILabel3(transform.FindChild("LabelName"), diziData.name, diziData.quality);
        // The body texture path is built from showId; for example, showId 12 gives
        // "role/12/12_shenti".
        UITools.SetUITexture(transform.FindChild("TextureCharacter"), "role/" + diziData.showId + "/" + diziData.showId + "_shenti");
        UITools.SetUISprite2(transform.FindChild("Sprite (18)"), diziData.quality);
        // The level line always carries a "(+0)" suffix after the level.
        UITools.SetUILabel(transform.FindChild("Label2"), vo.lv + "(+0)");
        UITools.SetUILabel(transform.FindChild("Label3"), diziData.des);
        UITools.SetUILabel(transform.FindChild("Label4"), diziData.attrStr);

        int result = Mathf.RoundToInt(diziData.qiXueDef + (vo.lv - 1) * diziData.qiXueAdd);
        UITools.SetUILabel(transform.FindChild("Label5"), (result < vo.qiXue ? "[238e23]" : "[000000]") + vo.qiXue);

        result = Mathf.RoundToInt(diziData.wuGongDef + (vo.lv - 1) * diziData.wuGongAdd);
        UITools.SetUILabel(transform.FindChild("Label7"), (result < vo.wuLi ? "[238e23]" : "[000000]") + vo.wuLi);

        result = Mathf.RoundToInt(diziData.neiLiDef + (vo.lv - 1) * diziData.neiLiAdd);
        UITools.SetUILabel(transform.FindChild("Label9"), (result < vo.neiLi ? "[238e23]" : "[000000]") + vo.neiLi);

        result = Mathf.RoundToInt(diziData.shenFaDef + (vo.lv - 1) * diziData.shenFaAdd);
        UITools.SetUILabel(transform.FindChild("Label11"), (result < vo.shenFa ? "[238e23]" : "[000000]") + vo.shenFa);

        result = Mathf.RoundToInt(diziData.fangYuDef + (vo.lv - 1) * diziData.fangYuAdd);
        UITools.SetUILabel(transform.FindChild("Label13"), (result < vo.fangYu ? "[238e23]" : "[000000]") + vo.fangYu);

        result = Mathf.RoundToInt(diziData.mingZhongDef + (vo.lv - 1) * diziData.mingZhongAdd);
        // From here on, each stat also appends its bonus percentage from the vo. For example,
        // mingZhong 30 with mingZhongPlus 5 shows "30(+5%)" after the colour tag.
        UITools.SetUILabel(transform.FindChild("Label6"), (result < vo.mingZhong ? "[238e23]" : "[000000]") + vo.mingZhong + "(+" + vo.mingZhongPlus + "%)");

        result = Mathf.RoundToInt(diziData.shanBiDef + (vo.lv - 1) * diziData.shanBiAdd);
        UITools.SetUILabel(transform.FindChild("Label8"), (result < vo.shanBi ? "[238e23]" : "[000000]") + vo.shanBi + "(+" + vo.shanBiPlus + "%)");

        result = Mathf.RoundToInt(diziData.baoJiDef + (vo.lv - 1) * diziData.baoJiAdd);
        UITools.SetUILabel(transform.FindChild("Label10"), (result < vo.baoJi ? "[238e23]" : "[000000]") + vo.baoJi + "(+" + vo.baoJiPlus + "%)");

        result = Mathf.RoundToInt(diziData.kangBaoDef + (vo.lv - 1) * diziData.kangBaoAdd);
        UITools.SetUILabel(transform.FindChild("Label12"), (result < vo.kangBao ? "[238e23]" : "[000000]") + vo.kangBao + "(+" + vo.kangBaoPlus + "%)");

        result = Mathf.RoundToInt(diziData.huiXinDef + (vo.lv - 1) * diziData.huiXinAdd);
        UITools.SetUILabel(transform.FindChild("Label14"), (result < vo.huiXin ? "[238e23]" : "[000000]") + vo.huiXin + "(+" + vo.huiXinPlus + "%)");
    }

    /// <summary>
    /// Without a player record, the panel shows level 1 and every stat in grey [696969], with no
    /// comparison and no bonus suffix.
    /// </summary>
    public void diZiTips(DiZiData diziData)
    {
        UITools.SetUILabel3(transform.FindChild("LabelName"), diziData.name, diziData.quality);
        UITools.SetUITexture(transform.FindChild("TextureCharacter"), "role/" + diziData.showId + "/" + diziData.showId + "_shenti");
        UITools.SetUISprite2(transform.FindChild("Sprite (18)"), diziData.quality);
        UITools.SetUILabel(transform.FindChild("Label2"), 1 + "(+0)");
        UITools.SetUILabel(transform.FindChild("Label3"), diziData.des);
        UITools.SetUILabel(transform.FindChild("Label4"), diziData.attrStr);

        // Level-1 value for this stat is its base value, as for the other stats below, which
        // show only their base value.
        int result = Mathf.RoundToInt(diziData.qiXueDef);
        UITools.SetUILabel(transform.FindChild("Label5"), "[696969]" + result);

        // Unlike qiXue above, these base values are printed as they stand, without rounding.
        UITools.SetUILabel(transform.FindChild("Label7"), "[696969]" + diziData.wuGongDef);

        UITools.SetUILabel(transform.FindChild("Label9"), "[696969]" + diziData.neiLiDef);


        UITools.SetUILabel(transform.FindChild("Label11"), "[696969]" + diziData.shenFaDef);


        UITools.SetUILabel(transform.FindChild("Label13"), "[696969]" + diziData.fangYuDef);
        UITools.SetUILabel(transform.FindChild("Label6"), "[696969]" + diziData.mingZhongDef);
        UITools.SetUILabel(transform.FindChild("Label8"), "[696969]" + diziData.shanBiDef);
        UITools.SetUILabel(transform.FindChild("Label10"), "[696969]" + diziData.baoJiDef);
        UITools.SetUILabel(transform.FindChild("Label12"), "[696969]" + diziData.kangBaoDef);
        UITools.SetUILabel(transform.FindChild("Label14"), "[696969]" + diziData.huiXinDef);

    }

    /// <summary>
    /// 移除界面关闭按钮。
    /// </summary>
    private void Close(GameObject go)
    {
        // Removes this panel's own object through GUIManage; the go argument plays no part.
        GUIManage.Instance.RemoveRequestUI(gameObject);
    }
}
