/*
 * Requests the adventure list with a fixed two-byte message and no parameters, ignoring the
 * notification body; QiYuResponse decodes the reply and hides the loading shown here.
 */
using com.game.net;
using game.controller;
using PureMVC.Patterns;
using game.log;

public class QiYuCommand : NetBaseCommand
	{
		public QiYuCommand ()
		{

		}
		public override void execute (PureMVC.Interfaces.INotification notification)
		{
			IByteBuffer b = this.getByteBuffer();
			b.writeByte(25);
			b.writeByte(1);
			getConnect().sendBlock(b,new QiYuResponse(),2u);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);
		}

	}
