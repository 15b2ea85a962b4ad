/*
 * Plain data holder with no methods; it groups the server address fields with the role fields for
 * one list entry.
 */
namespace com.game.common.game.model.vo.system
{
/// <summary>
/// 服务器列表（玩家登录区服每个列表显示的玩家role信息）
/// </summary>
public class ServerList
{
	//每个列表显示的玩家role信息
	public string serverIp;
	public int port;
	public string zoneId;
	public int serverId;
	public string serverName;
	public string serverRemark;
	public int serverStatus;
	public bool isRole;
	public int roleId;
	public string roleName;
	public int headId;
	public int sex;
	public int roleLevel;
}

}
