/// <summary>
/// One row of WshoujiesuoData: id, name and integer unlocklevel.
/// </summary>
public class weishoujiesuointi {
	
	public int id;
	public string name;
	public int unlocklevel;
}
