/*
 * Sends the long id in the notification body after leading bytes 23 and 4, and
 * EquipChongZhuResponse writes the returned equipment into the cached player data. On success the
 * new EquipVO2 replaces the old copy in the player's equipment dictionary and in each disciple's
 * equipped list, and only then is EQUIP_CHONGZHU raised with its id. On failure the server's
 * language message is shown twice, through the pop facade and as a system window.
 */
using PureMVC.Interfaces;
using game.controller;
using com.game.net;
using game.util;
using game.facade;
using com.game.common.game.model.vo.equip;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.log;
using PureMVC.Patterns;
 
using game.model.vo.goods;

public class EquipChongZhuCommand : NetBaseCommand
{
	public EquipChongZhuCommand()
	{

	}
	public override void execute(INotification notification)
	{
		IByteBuffer bytes = getByteBuffer();
		bytes.writeByte(23);
		bytes.writeByte(4);
		// The body must be a boxed long; a boxed int fails this unboxing cast.
		long onlyid = (long)notification.Body;
		bytes.writeLong(onlyid);
		getConnect().sendBlock(bytes, new EquipChongZhuResponse(), 2u);
	}	
}
public class EquipChongZhuResponse : BaseResponse
{
	public EquipChongZhuResponse()
	{
	}
	public override void onFault(IByteBuffer data)
	{
	   LanguageData language = LanguageKit.getLanguageReponse(data);
	    game.log.Log.log("返回装备技能信息错误:");
	   Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_SYSTEM_INFO", language); 
	   NoticeManager.sendSysWindow(language);
	}
	public override void onSuccess(IByteBuffer data)
	{
		SchoolInfoVO schoolVO = (SchoolInfoVO)(game.facade.data.DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data);
		EquipVO2 vo = new EquipVO2();
		vo.bytesRead(data);
		// Only an existing entry is replaced; an id not already in equipList is not added.
		if ( schoolVO.equipList.ContainsKey(vo.onlyId))
		{
			schoolVO.equipList[vo.onlyId]=vo;
		} 
		foreach (var item in schoolVO.diZiList)
		{
			if (item.Value.equip!=null)
			{
				for (int i = 0; i < item.Value.equip.Count; i++)
				{
					if (item.Value.equip[i].onlyId==vo.onlyId)
					{
						 item.Value.equip[i]=vo;
						 break;
					}
				}        
			}
		}

		Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_CHONGZHU", vo.onlyId); 
	}



}
