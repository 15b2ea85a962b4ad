/// <summary>
/// One sound row; sex holds the column value minus one.
/// </summary>
public class SoundData
{
    public string showID;
    public int sex;
    public string attackSound;
    public string hitSound;

}
