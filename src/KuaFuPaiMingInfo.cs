/// <summary>
/// One row of the cross-server ranking page, filled field by field.
/// </summary>
public class KuaFuPaiMingInfo
{
	public int onlyId;
	public int serverid;
	public int roleId;
	public string playerName;
	public int index;
	public int vipLvl;
	
	public int lvlF;
}
