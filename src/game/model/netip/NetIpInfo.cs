namespace game.model.netip
{
	/// <summary>
	/// 连接线路的信息
	/// </summary>
	public class NetIpInfo
	{
		/// <summary>
		/// Empty placeholder type with no members.
		/// </summary>
		public NetIpInfo()
		{
		}
	}
}
