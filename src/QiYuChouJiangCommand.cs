/*
 * Sends a lottery request for one QyChouJiangType. The request is a fixed leading byte and a
 * sub-code from 1 to 4, with no further payload. A QiYuChouJiangResponse built with the same type
 * decodes the reply, and it hides the loading indicator that is shown here.
 */
using com.game.net;
using game.controller;
using game.util;
using PureMVC.Patterns;
using game.log;

public class QiYuChouJiangCommand : NetBaseCommand
	{
		public QiYuChouJiangCommand ()
		{
		}
		public override void execute (PureMVC.Interfaces.INotification notification)
		{
			Dictionary js = (Dictionary) notification.Body ;
			// The "type" entry must hold a boxed integer value or the cast throws; an unmatched
			// value sends nothing.
			QyChouJiangType type = (QyChouJiangType) (int)js["type"];
			IByteBuffer b = this.getByteBuffer();
			b.writeByte(47);
			switch(type)
			{
				case QyChouJiangType.Open:
					b.writeByte(1);
					getConnect().sendBlock(b,new QiYuChouJiangResponse(type),2u);
					break;
				case QyChouJiangType.FreeChouJiang:
					b.writeByte(2);
					getConnect().sendBlock(b,new QiYuChouJiangResponse(type),2u);
					break;
				case QyChouJiangType.OneTimeChouJiang:
					b.writeByte(3);
					getConnect().sendBlock(b,new QiYuChouJiangResponse(type),2u);
					break;
		      case QyChouJiangType.TenTimeChouJiang:
					b.writeByte(4);
					getConnect().sendBlock(b,new QiYuChouJiangResponse(type),2u);
					break;
			}
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);
		}

	}
