/*
 * Routes each message on a leading sub-id byte to one of four readers on the player's school
 * chuang object, and that reader parses the rest of the buffer itself. If the sub-id is outside 4
 * to 7, or chuang is null, the remaining bytes are left unread.
 */
using game.facade.data;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using game.model.proxy;
using game.facade;
using game.log;
using com.game.net;

public class YongChuangServer: IService {

	public YongChuangServer() {
		
	}
	
	
	public void processMessage(IByteBuffer data) {
		// The school record is fetched before the switch and cast without a null check; only
		// chuang is tested.
		SchoolInfoVO school =(SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		int id = data.readByte();
		Log.log("YongChuangServer communicate====================== id: " +id);
		switch(id)
		{
		case 4:
			Log.log("YongChuangServer 4");
			if(school.chuang != null)
			{
				school.chuang.bytesReadForAttr(data);
			}
			break;
		case 5:
			Log.log("YongChuangServer 5");
			if(school.chuang != null )
			{
				school.chuang.bytesReadForBase(data);
			}
			break;
		case 6:
			Log.log("YongChuangServer 6");
			if(school.chuang != null )
			{
				school.chuang.bytesReadForSelectAttr(data);
			}
			break;
		case 7:
			Log.log("YongChuangServer 7");
			if(school.chuang != null )
			{
				school.chuang.bytesRead(data);
			}
			break;
			
		}
	}
	
}
