/*
 * Turns the purchase reply into a BuySmallAmountResData posted as BUYATTR_FRUSH on the pop facade.
 * The request dictionary kept from the command supplies the ids to check against and the round
 * index that every result carries back. Success and fault both hide the loading overlay; a fault
 * shows a system window and posts no result.
 */
using com.game.net;
using game.log;
using game.util;
using PureMVC.Patterns;
using UnityEngine;
using game.facade;


namespace com.game.net.game.controller.guanQia
{
    /**
     * 购买体力的回复
     */
    public class BuyAttCountResponse : BaseResponse
    {
        Dictionary _data;
        public BuyAttCountResponse(Dictionary data)
        {
            _data = data;
        }

        public override void onFault(IByteBuffer data)
        {
            Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
            LanguageData la = LanguageKit.getLanguageReponse(data);

            NoticeManager.sendSysWindow(la);
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("购买回合收到服务端的回复");

            Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);

            int bigId = data.readInt();
            int diff = data.readByte();
            int smallId = data.readInt();
            // If any echoed id differs from the request, the result is a failure with -1 ids and
            // "internal error". The method then returns before reading the success flag, so the
            // rest of the body is left unread.
            if (bigId != (int)_data["bigid"] || diff != (int)_data["nandu"] || smallId != (int)_data["smallid"])
            {
                BuySmallAmountResData data1 = new BuySmallAmountResData(-1, -1, -1, false, "internal error", false, 0, (int)_data["index"]);
                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("BUYATTR_FRUSH", data1);
                return;
            }

            bool success = data.readBoolean();
            if (success)
            {
                string info = "ok";
                info = FountController.GetSelf().getInfo(FountController.GetSelf().GouMaiSucced);

                // The gold total follows the flag only on success; on failure a UTF error string
                // follows instead, and it becomes the notice text.
                long gold = data.readLong();
                BuySmallAmountResData data1 = new BuySmallAmountResData(bigId, diff, smallId, success, info, true, gold, (int)_data["index"]);

                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("BUYATTR_FRUSH", data1);
            }
            else
            {
                string error = data.readUTF();
                //2 弹出错误提示框
                BuySmallAmountResData data1 = new BuySmallAmountResData(bigId, diff, smallId, false, error, false, 0, (int)_data["index"]);

                Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("BUYATTR_FRUSH", data1);
            }
        }
    }
}
