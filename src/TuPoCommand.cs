/*
 * Sends a TuPo request for the int id in the body, with leading bytes 9 and 5. TuPoResponse keeps
 * that id so the reply can be read straight into the matching HeroPlayerInfoVO in diZiList, after
 * which JinJie_Success is raised. A fault raises Return_Failure without reading the reply.
 */
using PureMVC.Interfaces;
using com.game.common.game.model.vo.ChuanGong;
using game.controller;
using com.game.net;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;

public class TuPoCommand : NetBaseCommand
{
	public TuPoCommand()
	{

	}
	public override void execute(INotification notification)
	{
		IByteBuffer bytes = getByteBuffer();
		bytes.writeByte(9);
		bytes.writeByte(5);
		int id = (int)notification.Body;
		bytes.writeInt(id);
		getConnect().sendBlock(bytes, new TuPoResponse(id), 2u);
	}
}
public class TuPoResponse : BaseResponse
{
	int diziID;
	public TuPoResponse(int id)
	{
		diziID = id;
	}
	public override void onFault(IByteBuffer data)
	{
		Facade.GetInstance("DiZi_FACADE").SendNotification("Return_Failure");
	}
	public override void onSuccess(IByteBuffer data)
	{
		SchoolInfoVO schoolVO = (SchoolInfoVO)(game.facade.data.DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data);
		// The indexer throws KeyNotFoundException if the id is no longer in diZiList.
		HeroPlayerInfoVO vo = schoolVO.diZiList[diziID];
		
		vo.bytesRead(data);
		Facade.GetInstance("DiZi_FACADE").SendNotification("JinJie_Success");
	}
}
