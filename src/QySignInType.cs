/// <summary>
/// Three members, Open, Sign and SignInfoBrocast, numbered 0 to 2.
/// </summary>
public enum QySignInType
{
	Open,
	Sign,
	SignInfoBrocast
}
