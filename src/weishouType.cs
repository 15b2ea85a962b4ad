/// <summary>
/// Eight members, shangzhen through HuanWei, numbered 0 to 7 in order.
/// </summary>
public enum weishouType
{
	shangzhen,
	xiezhen,
	weishoushengji,
	Addweishou,
	updateweishou,
	deleteweishou,
	openzhenwei,
	HuanWei
}
