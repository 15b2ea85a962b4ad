/// <summary>
/// One row of the level-up reward table: the level it unlocks at, the gold it gives and the VIP
/// level shown beside it (-1 when the row carries none).
/// </summary>
public class LevelAwardData
{
    public int lv;
    public int gold;
    public int vip;
}
