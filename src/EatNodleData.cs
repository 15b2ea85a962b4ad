/// <summary>
/// 每个面条的状态bean
/// </summary>
public class EatNodleData
{
    /// <summary>
    /// Both fields hold -1 until the constructor assigns them.
    /// </summary>
    public int TimeID = -1;
    public int status = -1;

    public EatNodleData(int _timeId, int _status)
    {
        TimeID = _timeId;
        status = _status;
    }
}
