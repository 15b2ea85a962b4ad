/*
 * Request data for XiuLianCommand, which writes it in field order after the module 9, sub-request
 * 22 header.
 */
using com.game.net.game.controller.XiuLian;

public class XiuLianNetWork
{
    public int diziID;
    public long diziWeiYiID;
    public int XiuLianID;
    public int fujiaDaoJuID;

    public XiuLianNetWork()
    {

    }
    /// <summary>
    /// This form sets fujiaDaoJuID to 0, and XiuLianCommand still sends that 0 as the final int.
    /// </summary>
    public XiuLianNetWork(int diziid, long diziweiyiid, int xiulianid)
    {
        diziID = diziid;
        diziWeiYiID = diziweiyiid;
        XiuLianID = xiulianid;
        fujiaDaoJuID = 0;
    }
    public XiuLianNetWork(int diziid, long diziweiyiid, int xiulianid, int fujiadaojuId)
    {
        diziID = diziid;
        diziWeiYiID = diziweiyiid;
        XiuLianID = xiulianid;
        fujiaDaoJuID = fujiadaojuId;
    }
}
