/*
 * Handles a server reply whose meaning is fixed by the weishouType given at construction.
 * onSuccess fetches the player's SchoolInfoVO from the HERO_PLAYER_INFO proxy and decodes a
 * weishouVO from the buffer. It writes the result into that shared state, then sends
 * WEISHOU_UPDATE on the "WeiShou_Facade" facade with a dictionary carrying the type and the
 * decoded value. State is updated before notifying, so listeners read the new values.
 */
using PureMVC.Interfaces;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;
using game.facade.data;
using PureMVC.Patterns;
using game.facade;
using game.log;
using game.model.vo;
using com.game.net;



public class weishouResponse : BaseResponse
{

    /// <summary>
    /// Set once in the constructor; selects which branch of onSuccess decodes the reply.
    /// </summary>
    private weishouType _type;

    private long lg;

    public weishouResponse(weishouType type)
    {
        this._type = type;

    }
	
	public override void onFault(IByteBuffer data)
	{

	}

	/**
	 * 
	 *成功调用 
	 */
	
	public override  void onSuccess(IByteBuffer data)
	{

        SchoolInfoVO schoolInfoVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        Dictionary dictionary = new Dictionary();
        // A type not listed below decodes nothing and sends no notification.
        switch (_type)
        {
            case weishouType.shangzhen:
                weishouVO vo = new weishouVO();
                vo.bytesReadUpdate(data);

                // shangzhen, xiezhen and HuanWei share this path: the reply carries new positions,
                // copied into wSsZweizhi.
                schoolInfoVO.wSsZweizhi = vo.weizhiUpdate;

                dictionary["type"] = _type;
                dictionary["data"] = vo;

                Log.log("dll  上阵····_d>>>>" + dictionary);

                Facade.GetInstance("WeiShou_Facade").SendNotification("WEISHOU_UPDATE", dictionary);
                break;
            case weishouType.xiezhen:
                weishouVO vo1 = new weishouVO();
                vo1.bytesReadUpdate(data);

                schoolInfoVO.wSsZweizhi = vo1.weizhiUpdate;

                dictionary["type"] = _type;
                dictionary["data"] = vo1;

                Log.log("dll  下阵····_d>>>>" + dictionary);

                Facade.GetInstance("WeiShou_Facade").SendNotification("WEISHOU_UPDATE", dictionary);
                break;
            case weishouType.weishoushengji:
                weishouVO vo2 = new weishouVO();

                // The upgrade reply starts with a flag; the VO body is read only when it is true.
                bool bl = data.readBoolean();

                if (bl)
                {
                    vo2.bytesRead(data);
                }

                //更新
                lg = vo2.onlyId;
                // Every entry with a matching onlyId is replaced; if none matches, the list is
                // unchanged but the notification is still sent.
                for (int i = 0; i < schoolInfoVO.weiShouinfoVO.Count; i++)
                {
                    if (lg == schoolInfoVO.weiShouinfoVO[i].onlyId)
                    {
                        schoolInfoVO.weiShouinfoVO[i] = vo2;
                    }
                }

                dictionary["type"] = _type;
                // This branch uses keys "vo" and "bl" instead of "data", so listeners must check
                // "type" first.
                dictionary["vo"] = vo2;
                dictionary["bl"] = bl;

                Log.log("dll  升级····_d>>>>" + dictionary);
                Facade.GetInstance("WeiShou_Facade").SendNotification("WEISHOU_UPDATE", dictionary);
                break;
            case weishouType.HuanWei:
                weishouVO vo3 = new weishouVO();
                vo3.bytesReadUpdate(data);

                schoolInfoVO.wSsZweizhi = vo3.weizhiUpdate;

                dictionary["type"] = _type;
                dictionary["data"] = vo3;

                Log.log("dll  交换位置····_d>>>>" + dictionary);

                Facade.GetInstance("WeiShou_Facade").SendNotification("WEISHOU_UPDATE", dictionary);
                break;
        }
        
	}

}
