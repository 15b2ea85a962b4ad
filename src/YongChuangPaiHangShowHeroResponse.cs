/*
 * Reads a byte count of heroes, each through bytesReadForOtherHero, into a dictionary keyed by
 * showId and posts it as YONGCHUANG_PAIHANG_SHOWINFO. Both paths hide the loading indicator first.
 */
using game.model.vo.HeroPlayer;
using System.Collections.Generic;
using game.facade;
using game.log;
using com.game.net;
using game.util;
using PureMVC.Patterns;

public class YongChuangPaiHangShowHeroResponse : BaseResponse
{
    public YongChuangPaiHangShowHeroResponse()
    { }

    public override void onFault(IByteBuffer data)
    {
        Log.log("selrelia YongChuangPaiHangShowHeroResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log("selrelia YongChuangPaiHangShowHeroResponse success");
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
        Dictionary<int, HeroPlayerInfoVO> dic = new Dictionary<int, HeroPlayerInfoVO>();
        int length = (int)data.readByte();
        for (int i = 0; i < length; i++)
        {
            HeroPlayerInfoVO v = new HeroPlayerInfoVO();
            v.bytesReadForOtherHero(data);
            // Two heroes with the same showId make Add throw an ArgumentException. In that case
            // the notification is not sent and the rest of the buffer stays unread.
            dic.Add(v.showId, v);
        }
        Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("YONGCHUANG_PAIHANG_SHOWINFO", dic);
    }
}
