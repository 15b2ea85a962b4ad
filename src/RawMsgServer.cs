/*
 * Handles raw messages: subtype 0 calls dinghao on the PingDCResponse singleton, and other
 * subtypes are only logged.
 */
using com.game.net;
using game.log;

public class RawMsgServer : IService
{

    const int DINGHAO_MSG = 0;

    public void processMessage(IByteBuffer data)
    {
        int id = data.readByte();

        Log.log("RawMsgServer------------>>" + id);

        switch (id)
        {
            case DINGHAO_MSG:
                PingDCResponse.getSelf().dinghao();
                break;
        }


    }
}
