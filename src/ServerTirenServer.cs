/*
 * Reads one type byte from each message and sends it as the body of a SERVER_TIREN notification on
 * the pop-up facade.
 */
using com.game.net;
using com.game.net.game.model.service;
using game.facade;
using PureMVC.Patterns;

public class ServerTirenServer : IService
{

	public const int DINGHAO = 0;

	public const int TIREN = 1;
	
	/// <summary>
	/// 构造函数 
	/// </summary>
	public ServerTirenServer() {
		
	}
	
	
	public void processMessage(IByteBuffer data)
	{
		int type = data.readByte();
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SERVER_TIREN", type);
	}


}
