// Stand-in for the channel SDK's SFOnlineUser: the user a channel login returns.
/// <summary>
/// A logged-in channel user: the values the login result gave, read back through getters.
/// </summary>
public class SFOnlineUser
{
	private string channelId;
	private string channelUserId;
	private string userName;
	private string token;
	private string productCode;

	/// <summary>
	/// id is the SDK's own user id; nothing reads it back.
	/// </summary>
	public SFOnlineUser(long id, string channelId, string channelUserId, string userName, string token, string productCode)
	{
		this.channelId = channelId;
		this.channelUserId = channelUserId;
		this.userName = userName;
		this.token = token;
		this.productCode = productCode;
	}

	public string getChannelId()
	{
		return channelId;
	}

	public string getChannelUserId()
	{
		return channelUserId;
	}

	public string getUserName()
	{
		return userName;
	}

	public string getToken()
	{
		return token;
	}

	public string getProductCode()
	{
		return productCode;
	}
}
