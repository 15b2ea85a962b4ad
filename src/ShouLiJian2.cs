/*
 * Declares TipsBigType with four members and TanChuKuangType with eighteen, both numbered from
 * zero by default.
 */
using UnityEngine;


public enum TipsBigType
{
	ZhuangBie,
	WuGong,
	WuPin,
	BaoShi
}

public enum TanChuKuangType
{
	TiLiBuZu,
	YuanQiBuZu,
	CiShuBuZu,
	XiTongTiShi,
	YongChuangAddAttr,
	YongChuangAward,
	TiaoZhan,
	DiZiInfo,
	QianDaoInfo,
	VipLevelUp,
	LveDuoInfo,
	SellEquip,
	ChangeName,
	RefreshXiaohuoban,
	PaiHangBang,
	GuanQiaTiliBuzu,
	BubaiPaihang,
	JunTuanTips
}
