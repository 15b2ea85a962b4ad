/// <summary>
/// Eight members; the four XiaoFei ones follow the plain ones as 4 to 7.
/// </summary>
public enum QyGiftType
{
	Open,
	GetAward,
	Refresh,
	GetPaiHangBang,
	OpenXiaoFei,
	GetAwardXiaoFei,
	RefreshXiaoFei,
	GetPaiHangBangXiaoFei
}
