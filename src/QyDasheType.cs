/// <summary>
/// Three members, Open, Refresh and JoinTheBattle, numbered 0 to 2.
/// </summary>
public enum QyDasheType
{
	Open,
	Refresh,
	JoinTheBattle
}
