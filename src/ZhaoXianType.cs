/// <summary>
/// The two recruit tabs; the value is sent as the mode of a recruit request (41, 4).
/// </summary>
public enum ZhaoXianType
{
    ZhaoXian = 1,         //招贤榜单
    HuoDongBangDan = 2,   //活动榜单
}
