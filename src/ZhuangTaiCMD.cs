/**
 * <SPAN>类型:模块</SPAN>
 * <SPAN>描述:状态命令</SPAN>
 */
public class ZhuangTaiCMD
{
    /// <summary>
    /// Status values run 1, 2, 3; none of them is 0.
    /// </summary>
    public const int JingXingZhong = 1;
    public const int LingQu = 2;
    public const int YiLingQu = 3;
}
