/*
 * Contract exposing a single boolean query, isHuoDongOver.
 */
namespace game.model.netip.paiHangBangProxy
{
	public interface IPaiHangBangProxy
	{
		bool isHuoDongOver();
	}
}
