/*
 * Requests equipment initialisation with the MonDataInfo.GAME_ROLES_GAMESERVER_M byte and second
 * byte 4, the same first byte the bag request uses. The body is ignored, and send attaches no
 * response object.
 */
using game.controller;
using game.log;
using PureMVC.Interfaces;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.model.vo.goods;
using game.controller.init;

namespace com.game.net.game.controller.Equip
{
	public class EquipInitCommand :  NetBaseCommand
	{
		#region construction function;
		
		/**
		 * Constructor
		 */
		public EquipInitCommand()
		{
			
		}	
		#endregion	
		public override void execute (INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(MonDataInfo.GAME_ROLES_GAMESERVER_M);
			bytes.writeByte(4);

			getConnect().send(bytes,2u);
			Log.log("request equip init");
		}
		
	}
}
