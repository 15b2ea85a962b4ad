namespace game.model.netip
{
	/// <summary>
	/// 渠道 ids, as LinkProxyManager's switches compare them.
	/// </summary>
	public class LinkId
	{
		public const string renren = "renren";
		public const string id6711 = "6711";
		public const string id360 = "360";
		public const string id56 = "56";
		public const string huoyan = "huoyan";
		public const string linekong = "linekong";
	}
}
