/// <summary>
/// Plain public-field data holder with no methods of its own.
/// </summary>
public class PaiMingInfo
{
    public int roleId;
    public string playerName;
    public int index;
    public int lvlF;
    public int level;
	
	public int exp;
	public int needExp;
	public int levelUpExp;
	public float expScale;
    public int lastResultId;
	
    public int vipLvl;
}
