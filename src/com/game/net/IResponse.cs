/*
 * Callbacks for a reply buffer, one for a fault and one for success.
 */
namespace com.game.net
{
	public interface IResponse
	{
		void onFault(IByteBuffer data);

		void onSuccess(IByteBuffer data);
	}
}
