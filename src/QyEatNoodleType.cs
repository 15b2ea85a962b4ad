/// <summary>
/// Three members, Open, Eat and Brocast, numbered 0 to 2 in order.
/// </summary>
public enum QyEatNoodleType
{
	Open,
	Eat,
	Brocast
}
