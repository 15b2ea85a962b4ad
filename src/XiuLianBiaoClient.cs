/**
 * 功法列表
 */


public class XiuLianBiaoClient
{
    /// <summary>
    /// One technique in the list and whether it can be learned now.
    /// </summary>
    public int ID;  //功法id
    public bool ZhuangTai;//可学习的状态
}
