/// <summary>
/// Colours a text by item quality: 0 white, 1 green, 2 blue, 3 purple, 4 gold, 5 orange, 6 red.
/// </summary>
public class ColorManager
{
    private static readonly string[] QualityColors = new string[]
    {
        "[ffffff]", "[238e23]", "[006de4]", "[a200ff]", "[ffff00]", "[ffa500]", "[ff0000]"
    };

    public static string SetFontColor(string text, int quality)
    {
        if (quality < 0 || quality >= QualityColors.Length)
        {
            return text;
        }
        return QualityColors[quality] + text + "[-]";
    }
}
