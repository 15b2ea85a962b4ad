/// <summary>
/// One ranking row, filled by PaiHangBangVO.bytesRead in wire order.
/// </summary>
public class PaiHangBangInfo
{
	public int roleId;
	public string playerName;
	public int level;
	
	public int index;

	public int lvlF;
}
