/// <summary>
/// One row of WeishoushengjiData keyed by lvID, with its cost texts kept raw.
/// </summary>
public class weishoushengjidata {
	public int lvID;
	public string cost;
	public string tencost;
}
