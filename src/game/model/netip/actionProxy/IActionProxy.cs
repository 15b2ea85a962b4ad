/*
 * Contract exposing a single boolean query, isVipAction.
 */
namespace game.model.netip.actionProxy
{
	public interface IActionProxy
	{
		bool isVipAction();
	}
}
