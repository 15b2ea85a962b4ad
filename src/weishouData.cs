/// <summary>
/// One row filled by WeishouInit.init: two integer columns are converted, and all others are kept
/// as raw strings.
/// </summary>
public class weishouData
{
	public int id;
	public string name;
	public string discripor;
	public string tailtype;
	public string showId;
	public string bodyId;
	public string leixing;
	public string jiachengshuxing;
	public int chushishuxing;
	public int shuxingchengzhang;
	public string shenJia;


}
