/*
 * Sends the int count in the notification body with leading bytes 9 and 4. On success the int read
 * from the reply becomes the body of HunPoZhaoMu_Success; a fault raises Return_Failure without
 * reading anything.
 */
using PureMVC.Interfaces;
using game.controller;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;

namespace com.game.net.game.controller.DiZi
{
	public class HunPoZhaoMuCommand : NetBaseCommand
	{
		public HunPoZhaoMuCommand()
		{

		}
		public override void execute(INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(9);
			bytes.writeByte(4);
			// A boxed int is required; any other boxed numeric type fails the unboxing cast.
			int num = (int)notification.Body;
			bytes.writeInt(num);
			getConnect().sendBlock(bytes, new HunPoZhaoMuResponse(), 2u);
		}
	}

	public class HunPoZhaoMuResponse : BaseResponse
	{
		public HunPoZhaoMuResponse()
		{
		}
		public override void onFault(IByteBuffer data)
		{
			Facade.GetInstance("DiZi_FACADE").SendNotification("Return_Failure");
		}
		public override void onSuccess(IByteBuffer data)
		{
			int num = data.readInt();


			Facade.GetInstance("DiZi_FACADE").SendNotification("HunPoZhaoMu_Success",num);
		}
	}
}
