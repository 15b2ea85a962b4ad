/// <summary>
/// Twelve members, GetBoss through GetPaihang, numbered 0 to 11 in order.
/// </summary>
public enum QyBuBaiType
{
	GetBoss,
	Open,
	Attack,
	Chongsheng,
	GuWu,
	PaiHangBang,
	Othersfight,
	BtnStateChanged,
	BossScene,
	FrushPaiHang,
	End,
	GetPaihang
}
