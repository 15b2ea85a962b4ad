/// <summary>
/// Three integer fields, each holding -1 until a caller assigns it.
/// </summary>
public class ChouJiangItem
{
    public int PositionId = -1;
    public int GoodsId = -1;
    public int Number = -1;
    public ChouJiangItem()
	{
	}
}
