using PureMVC.Interfaces;
using game.model.proxy;
using game.facade.net;
using game.model.proxy.app;
using com.game.net.game.controller.net.school;


/// <summary>
/// Command_战盟(帮派信息)
/// 
/// MainId   | byte          |  模块号   |
/// MinorId  | byte          |  子模块号 |
/// ===================RESPONSE
/// school   | School        |  帮派信息 |
/// 
/// </summary>
namespace com.game.net.game.controller.net.school
{
	public class OpenSchoolInfoCommand:global::game.controller.NetBaseCommand
	{
		public OpenSchoolInfoCommand():base(){

		}

		public override void execute(INotification notification)
		{
			IByteBuffer b = this.getByteBuffer();
			
			//writeHeader
			b.writeByte(6);
			// Header bytes 6 then 5 are the module and sub-module numbers from the table above;
			// there is no payload.
			b.writeByte(5);
			
			//send
			getConnect().sendBlock(b, new OpenSchoolInfoResponse(), 2);
		}
	}
}
