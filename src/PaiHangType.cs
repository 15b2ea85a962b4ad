/// <summary>
/// Five members, dengji through jingmai, numbered 0 to 4 in declared order.
/// </summary>
public enum PaiHangType
{
	dengji,
	vip,
	shenjia,
	chongwu,
	jingmai
}
