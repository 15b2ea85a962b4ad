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
	TuiSongJunTuanFuBenXinXi
}
