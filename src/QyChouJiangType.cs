/// <summary>
/// Five members, Open through Brocast, numbered 0 to 4 in order.
/// </summary>
public enum QyChouJiangType
{
	Open,
	FreeChouJiang,
	OneTimeChouJiang,
	TenTimeChouJiang,
	Brocast
}
