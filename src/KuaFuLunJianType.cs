/// <summary>
/// Six members, Open through ZhanBao, numbered 0 to 5 in declared order.
/// </summary>
public enum KuaFuLunJianType
{
	Open,
	Refresh,
	Battle,
	ViewXiangQing,
	ViewPaiHangBang,
	ZhanBao
}
