/// <summary>
/// Holds a success flag and one position id that stays -1 until assigned.
/// </summary>
public class OneChoujiangResponseInfo
{
	public bool isSuccess;
    public int PositionID = -1;
	public OneChoujiangResponseInfo()
	{ 
	}
}
