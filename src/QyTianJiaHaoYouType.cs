/// <summary>
/// Five members, Open through LingQuShequ, numbered 0 to 4 in order.
/// </summary>
public enum QyTianJiaHaoYouType
{
	Open,
	Yaoqinghaoyou,
	LingquJiangli,
	OpeenSheQu,
	LingQuShequ
}
