/// <summary>
/// Request kinds for the legion feature.
/// </summary>
public enum JunTuanType
{
	OpenJuntuan,
	CreateJuntuan,
	JuntuanList,
	ChengYuanList,
	RequstJoin,
	ShowRequstList,
	ResponseRequst,
	CancelRequst,
	RemovePlayer,
	DismissJuTuan,
	ModifyDeclaration,
	AppointPosition,
	AppointLeader,
	MoBai,
	Upgrate,
	Quit,
	UpgrateUseYB,
	OpenJunTuanFuBen,
	GongDaJunTuanFuBenGuanKa,
	RefreshNewJunTuanFuBen,
	TuiSongJunTuanFuBenXinXi,
	// Case labels in PopControl's JUNTUAN_FRUSH switch that no reply sets: an answered
	// application comes back as ResponseRequst, and ShengJi's case is empty.
	RejectApply,
	ShengJi
}
