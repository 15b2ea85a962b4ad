/*
 * Registry contract that stores and looks up IService handlers by integer id.
 */
using com.game.net;

namespace game.model.service
{
	public interface IServiceManager
	{
		void addService(int id, IService service);

		IService getService(int id);
	}
}
