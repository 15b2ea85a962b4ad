/// <summary>
/// Kinds of battle, eleven members numbered 0 to 10 in declared order.
/// </summary>
public enum BattleType
{
	COMMON,
	LUN_JIAN_TIAO_ZHAN,
	LUN_JIAN_ZHAN_BAO,
	YONG_CHUANG,
	Lve_Duo,
	protect,
	BuBai,
	dashe,
	KuaFU,
	QieCuo,
	JunTuanFuBen_GongDaJunTuanFuBenGuanKa
}
