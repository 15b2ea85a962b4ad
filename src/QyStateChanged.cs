/*
 * Decodes six ints in a fixed order into the matching fields; changing the order of these reads
 * would assign the values to the wrong fields.
 */
using game.model.vo;
using com.game.net;
/// <summary>
/// 按钮状态的切换改变
/// </summary>
public class QyStateChanged : IEntity
{
    public int gongjiBtn;
    public int guwuBtn;
    public int jixianguwuBtn;
    public int yuanbaoUsed;
    public int shengwangAdded;
    public int AttackTimes;
    public QyStateChanged() { }
    public void bytesRead(IByteBuffer data)
    {
        gongjiBtn = data.readInt();
        guwuBtn = data.readInt();
        jixianguwuBtn = data.readInt();
        yuanbaoUsed = data.readInt();
        shengwangAdded = data.readInt();
        AttackTimes = data.readInt();
    }

    public void bytesWrite(IByteBuffer data){  }
}
