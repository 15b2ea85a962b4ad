/// <summary>
/// Holds one parsed XiuLian reply; Beishu stays 1 unless the server sends it.
/// </summary>
public class XiuLianClient
{
    public int DiZiID;
    public bool Result;  //试图修炼结果
    public int XiuLianID; //功法id
    public bool ZhuangTai; //再次学习的状态
    public int Beishu = 1;

    public XiuLianClient()
    {
        Beishu = 1;
    }
}
