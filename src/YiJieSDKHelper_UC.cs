/// <summary>
/// The YiJie helper of the UC build, on its own object.
/// </summary>
public class YiJieSDKHelper_UC : YiJieSDKHelper
{
    private static YiJieSDKHelper_UC _ucInstance = null;

    public new static YiJieSDKHelper_UC Instance
    {
        get { return _ucInstance; }
    }

    protected override void Awake()
    {
        _ucInstance = this;
    }
}
