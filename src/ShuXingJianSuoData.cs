/// <summary>
/// One attribute row.
/// </summary>
public class ShuXingJianSuoData{
    public int id;
    public bool isPer;
    public string show;
    public string desc;
    public string key;
}
