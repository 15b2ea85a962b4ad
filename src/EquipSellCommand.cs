/*
 * Builds a sell request from the equipId and onlyId entries of a dictionary body and sends them
 * after leading bytes 23 and 2. On failure the response shows the server's message and hides the
 * loading indicator.
 */
using game.controller;
using game.log;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.model.vo.goods;
using com.game.net;
using game.facade;
using game.util;

public class EquipSellCommand : NetBaseCommand
{
	#region construction function;
	
	/**
	 * Constructor
	 */
	public EquipSellCommand()
	{
		
	}
	
	#endregion
	public override void execute (INotification notification)
	{

		// Both keys must be present and hold a boxed int and a boxed long respectively, or the
		// lookups and casts throw.
		Dictionary dic = (Dictionary)notification.Body;
		int equipId = (int)dic["equipId"];
		long onlyId = (long)dic["onlyId"];

		IByteBuffer bytes = getByteBuffer();
		bytes.writeByte(23);
		bytes.writeByte(2);
		bytes.writeInt(equipId);
		bytes.writeLong(onlyId);
		getConnect().sendBlock(bytes,new EquipSellResponse(),2u);

	}
	

}
public class EquipSellResponse : BaseResponse
{
	public EquipSellResponse(){
	}
	
	public override void onFault(IByteBuffer data)
	{//返回装备出售的信息
		LanguageData language = LanguageKit.getLanguageReponse(data);

	  	NoticeManager.sendSysWindow(language);
    	Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
	}
	public override void onSuccess(IByteBuffer data)
	{   
	}
	
}
