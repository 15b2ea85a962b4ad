/*
 * Default IResponse whose success and fault handlers do nothing, so subclasses override only the
 * callbacks they need.
 */
using com.game.net;

namespace com.game.net
{
    public class BaseResponse : IResponse
    {
        public BaseResponse()
        {
        }

        public virtual void onFault(IByteBuffer data)
        {
        }

        public virtual void onSuccess(IByteBuffer data)
        {
        }
    }
}
