/// <summary>
/// Four members, Open, Refresh, QuGan and GetAward, numbered 0 to 3.
/// </summary>
public enum QyProtectType
{
	Open,
	Refresh,
	QuGan,
	GetAward
}
