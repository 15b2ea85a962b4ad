/*
 * Handler contract for an incoming message buffer, as ZhuShouServer implements it.
 */
namespace com.game.net
{
	public interface IService
	{
		void processMessage(IByteBuffer data);
	}
}
