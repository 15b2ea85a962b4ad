using System.Xml.Schema;
using System.Xml.Serialization;

public class storeCardConfigData
{
	public int id; //ID
	public int bindgoodsID; //物品ID
	/// <summary>
	/// Starts empty rather than null until assigned.
	/// </summary>
	public string name = string.Empty; //name

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create instances.
    /// </summary>
    public storeCardConfigData()
    {
    }
}
