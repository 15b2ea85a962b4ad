/*
 * Groups BattleData actions under one turn number. The constructor creates the list up front, so
 * callers can Add to it at once.
 */
using System.Collections;

public class BattleTurnData
{
    public int turnNum;
    public ArrayList turnList;

    public BattleTurnData()
    {
        turnList = new ArrayList();
    }
}
