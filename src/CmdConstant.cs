/// <summary>
/// Names of the net commands that the guild and challenge-tower screens send on the net facade;
/// each equals the name NetInitCommand registers its command under.
/// </summary>
public class CmdConstant
{
    public const string JUNTUAN_MANAGE = "JUNTUAN_MANAGE";
    public const string YONGCHUANG_PAIHANG_GETHERO = "YONGCHUANG_PAIHANG_GETHERO";
}
