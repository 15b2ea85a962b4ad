/*
 * Request data for XiuLianDaoJuCommad, which writes it in field order: diziID as an int,
 * diziWeiYiID as a long, daoJuID as an int.
 */
using com.game.net.game.controller.XiuLian;

public class XiuLianDaoJuNetWork
{
    public int diziID;
    public long diziWeiYiID;
    public int daoJuID;

    public XiuLianDaoJuNetWork()
    {

    }
    public XiuLianDaoJuNetWork(int diziid,long diziweiyiid,int daojuid)
    {
        diziID = diziid;
        diziWeiYiID = diziweiyiid;
        daoJuID = daojuid;
    }
}
