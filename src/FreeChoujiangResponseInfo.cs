/// <summary>
/// Carries a success flag plus a free count and a position id, both -1 until set.
/// </summary>
public class FreeChoujiangResponseInfo
{
	public bool isSuccess;
	public int CurrentFreeTime=-1;
    public int PositionID = -1;
	public FreeChoujiangResponseInfo()
	{ 
	}
}
