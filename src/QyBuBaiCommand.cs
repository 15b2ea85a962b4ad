/*
 * Sends one of eight boss-event requests. Each QyBuBaiType writes its own sub-code after a fixed
 * leading byte. The same type is passed to QyBuBaiResponse, which uses it to pick the reply layout
 * and later hides the loading indicator shown here.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using com.game.net;
using game.controller;
using game.model.vo.HeroPlayer;
using game.util;
using game.model.vo.guanQia;
using game.log;

public class QyBuBaiCommand : NetBaseCommand
	{
		public QyBuBaiCommand ()
		{
		}
		public override void execute (PureMVC.Interfaces.INotification notification)
		{
			Dictionary js = (Dictionary) notification.Body ;
			QyBuBaiType type = (QyBuBaiType) (int)js["type"];
			IByteBuffer b = this.getByteBuffer();
			b.writeByte(46);
			// The sub-codes are not contiguous (1–5, then 9, 10 and 13), so a new case needs its
			// server code, not the next free number.
			switch(type)
			{
				case QyBuBaiType.GetBoss:
					b.writeByte(1);
					getConnect().sendBlock(b,new QyBuBaiResponse(type),2u);
					break;
				case QyBuBaiType.Open:
					b.writeByte(2);
					getConnect().sendBlock(b,new QyBuBaiResponse(type),2u);
					break;
				case QyBuBaiType.Attack:
					b.writeByte(3);
					getConnect().sendBlock(b,new QyBuBaiResponse(type),2u);
					break;
				case QyBuBaiType.Chongsheng:
					b.writeByte(4);
					getConnect().sendBlock(b,new QyBuBaiResponse(type),2u);
					break;
				case QyBuBaiType.GuWu:
					b.writeByte(5);
					// GuWu is the only case with a payload: the body needs an integer under
					// "data", which is sent as a single byte.
					int numgu = (int)js["data"];
					b.writeByte(numgu);
					getConnect().sendBlock(b,new QyBuBaiResponse(type),2u);
					break;
				case QyBuBaiType.PaiHangBang:
					b.writeByte(9);
					getConnect().sendBlock(b,new QyBuBaiResponse(type),2u);
					break;
				case QyBuBaiType.BossScene:
					b.writeByte(10);
					getConnect().sendBlock(b,new QyBuBaiResponse(type),2u);
					break;
				case QyBuBaiType.GetPaihang:
					b.writeByte(13);
					getConnect().sendBlock(b,new QyBuBaiResponse(type),2u);
					break;
			}
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);
		}
	}
