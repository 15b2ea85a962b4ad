/*
 * Handles the reply to using a bag item, keeping the goods id from construction so it can be
 * echoed back. A fault shows the server's language message in a system window and posts
 * BAG_USE_LOSE with it to facade "13". Success reads nothing and posts BAG_USE_SUCCEED with the
 * id.
 */
using com.game.net;
using game.log;
using game.util;
using PureMVC.Patterns;
namespace com.game.net.game.controller.goods
{
    /// <summary>
    /// 使用物品的响应
    /// </summary>
    public class UseGoodsResponse : BaseResponse
    {
        int goodsId;

        public UseGoodsResponse(int goodsId)
        {
            this.goodsId = goodsId;
        }

        public override void onFault(IByteBuffer data)
        {
            Log.LogError("购买失败" + goodsId);
            LanguageData lan = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(lan);

            Facade.GetInstance("13").SendNotification("BAG_USE_LOSE", lan);
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("购买成功" + goodsId);
            Facade.GetInstance("13").SendNotification("BAG_USE_SUCCEED", goodsId);
        }
    }
}
