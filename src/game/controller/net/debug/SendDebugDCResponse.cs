/*
 * Handles the reply to a SendDCCommand debug send: a fault is turned into a language entry and
 * shown in a system window, while success is only logged.
 */
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.util;


namespace game.controller.net.debug
{
    public class SendDebugDCResponse : BaseResponse
    {
        public SendDebugDCResponse()
        {
        }

        public override void onFault(IByteBuffer data)
        {
            LanguageData _str = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(_str);
            Log.log("BaseResponse error:");
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.log("接收消息成功");
          
        }


    }
}
