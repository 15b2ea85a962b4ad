/// <summary>
/// Plain record holding an index, an id and a disciple template id, with no behaviour.
/// </summary>
public class ChuangGuanQia
{
    public int index;
    public int id;
    public int diZiId; //弟子模板id

    public ChuangGuanQia()
    {
    }

}
