/// <summary>
/// Disciple quality values as the config tables store them; above Purple a badge is shown.
/// </summary>
public enum Quality
{
    Purple = 4,     //紫
    Gold = 5,       //金
    OrangeRed = 6,  //橙红
}
