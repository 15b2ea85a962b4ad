/// <summary>
/// Effect settings for one row, filled by TeXiaoConfigData.Init. String fields start as
/// string.Empty rather than null, the shake amounts are floats, and jueseId comes from a
/// ';'-separated cell.
/// </summary>
public class TeXiaoConfig
{
	public int TeXiaoID;
	//播放特效的id
	public string faQiTeXiaoID = string.Empty;
	public string QiShouTeXiao = string.Empty;
	public string shouJiTeXiaoId = string.Empty;
	//收集和球炸开之后的震屏幅度
	public float FaQiZhenPin;
	//飞行的时候震屏的幅度
	public float FeixingZhenPin;
	//收集的时候震屏的幅度
	public float ShouJiZhenPin;
	//快速点击按钮的特效
	public int TouchEffect;
	//是否需要震屏
	public bool NeedShake;
	//释放的时候播的音效
	public string faQiYinXiao = string.Empty;
	//受击的时候播的音效
	public string ShouJiYinXiao = string.Empty;
	//第一个特效
	public string diziTexiao = string.Empty;
	//使用该特效的角色ID
	public int[] jueseId;
}
