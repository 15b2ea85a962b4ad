namespace game.model.netip
{
	/// <summary>
	/// 渠道的链接代理
	/// </summary>
	public interface ILinkProxy
	{
	}
}
