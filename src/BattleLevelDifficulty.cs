/// <summary>
/// The three difficulties of a big level. The values are the difficulty numbers the server and the
/// level tables use: the keys of BigLevelInfoVO.slvList and DifficultyToAwards, of
/// DaGuanQiaData.DiffcultyToStarsAwards, and the dflevel byte of the full-star claim.
/// </summary>
public enum BattleLevelDifficulty
{
	Easy = 1,
	Medium = 2,
	Diffculty = 3
}
