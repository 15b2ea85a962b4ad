/// <summary>
/// Resource kinds of the recruit cost table (ZhaoXianXiaoHaoConfig.type): the same values as its
/// ZhuangBeiType, JiNengType, ZhenFaType and DaoJuType.
/// </summary>
public enum ZiYuanType
{
    EQUIP = ZhaoXianXiaoHaoConfig.ZhuangBeiType,   //装备
    WuXue = ZhaoXianXiaoHaoConfig.JiNengType,      //技能
    ZhenFa = ZhaoXianXiaoHaoConfig.ZhenFaType,     //阵法
    GOODS = ZhaoXianXiaoHaoConfig.DaoJuType,       //道具
}
