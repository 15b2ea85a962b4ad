/// <summary>
/// Names of the net commands that the friends screens send on the net facade;
/// each equals the name NetInitCommand registers its command under.
/// </summary>
public class FacadeMessage
{
    public const string ENYUAN = "ENYUAN";
    public const string FRIEND_K = "FRIEND_K";
}
