/// <summary>
/// Keys of the notification bodies that the guild screens build for JunTuanManageCommand.
/// </summary>
public class VOKeys
{
    public const string TYPE = "type";
    public const string DATA = "data";
    public const string ID = "id";
    public const string INDEX = "index";
    public const string PAGE = "page";
    public const string ISAGREE = "isAgree";
    public const string POSITION = "position";
}
