/// <summary>
/// One parsed row of the equipment table; every field is filled from a fixed column position.
/// </summary>
public class EquipData
{
    public int id;
    public string name;
    /// <summary>
    /// 对应的脚本名字
    /// </summary>
    public string classPath;

    /// <summary>
    /// 图标
    /// </summary>
    public string icon;

    /// <summary>
    /// 描述
    /// </summary>
    public string desc;

    /// <summary>
    /// 品质
    /// </summary>
    public int pinZhi;

    /// <summary>
    /// 种类
    /// </summary>
    public int ztype;

    /// <summary>
    /// 特殊属性定义
    /// </summary>
    public string shuXingDef;

    /// <summary>
    /// 成长属性
    /// </summary>
    public string chengZhang;

    /// <summary>
    /// 属性附加
    /// </summary>
    public string shuXingFuJia;

    /// <summary>
    /// 缘分附加对象
    /// </summary>
    public string yuanFenDiZi;

    /// <summary>
    ///  缘分名字
    /// </summary>
    public string yuanFenMing;

    /// <summary>
    ///  缘分描述
    /// </summary>
    public string yuanFenDesc;

    /// <summary>
    /// 缘分加成
    /// </summary>
    public string yuanFenJiaCheng;


    /// <summary>
    /// 能否被偷盗
    /// </summary>
    public int canPian;

    /// <summary>
    /// 神迹附加
    /// </summary>
    public string shenJia;

    /// <summary>
    /// 初始化升级所需铜币
    /// </summary>
    public int initUpgardeCoins;

    /// <summary>
    /// Read from column 17 as an Int32.
    /// </summary>
    public int suitID;
    /// <summary>
    /// 第一个技能星增加数值
    /// </summary>
    public float FirstXingAdd;

    /// <summary>
    /// 兑换需要碎片数额
    /// </summary>
    public int DuiHuanXingShu;
}
