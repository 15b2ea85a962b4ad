/// <summary>
/// Plain holder for a string id, a time value, an active flag and a weight.
/// </summary>
public class QiYuItem
{
    public string id;
    public int time;
    public bool hasActive;
    public int weight;

    public QiYuItem()
    {
         
    }
}
