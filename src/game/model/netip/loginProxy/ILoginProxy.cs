/*
 * Contract with isLoadLogin and a doAction that takes any object.
 */
namespace game.model.netip.loginProxy
{
	public interface ILoginProxy
	{
		void isLoadLogin();

		void doAction(object obj);
	}
}
