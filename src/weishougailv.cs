/// <summary>
/// One row of WeishouGailvData: id, name, raw zhaoMuNum text and integer percent.
/// </summary>
public class weishougailv {
	public int id;
	public string name;
	public string zhaoMuNum;
	public int percent;
}
