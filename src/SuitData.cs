/// <summary>
/// Fields of one suit row; contain and the four gain and gain_disc pairs stay as the raw column
/// strings.
/// </summary>
public class SuitData
{
    public int id;
    public string name;
    public int number;
    public int quality;
    public string contain;
    public string gain_1;
    public string gain_2;
    public string gain_3;
    public string gain_4;
    public string gain_disc1;
    public string gain_disc2;
    public string gain_disc3;
    public string gain_disc4;
}
