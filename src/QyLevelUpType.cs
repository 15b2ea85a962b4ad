/// <summary>
/// Three members, Open, Get and Brocast, numbered 0 to 2 in order.
/// </summary>
public enum QyLevelUpType
{
	Open,
	Get,
	Brocast
}
