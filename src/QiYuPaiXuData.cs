/// <summary>
/// Row of QiYuPaiXuConfigData keyed by activeId, with two integer weights.
/// </summary>
public class QiYuPaiXuData{
    public int id;
    public string activeId;
    public string name;
    public int realWeight;
    public int normalWeight;
}
