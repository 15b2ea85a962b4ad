/*
 * Asks the server for one page of a ranking list. It reads "type" and "page" from the
 * notification's dictionary body and writes a fixed leading byte, then a sub-code from 1 to 5 that
 * depends on the ranking type, then the page as an int. The request is sent with a
 * GetPaiHangResponse that carries the same type, so the reply can be read for that ranking. The
 * loading indicator is shown once the request has been queued.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using com.game.net;
using game.controller;
using game.model.vo.HeroPlayer;
using game.util;
using game.model.vo.guanQia;
using game.log;

public class GetPaiHangCommand : NetBaseCommand
	{
		public GetPaiHangCommand ()
		{
		}
		public override void execute (PureMVC.Interfaces.INotification notification)
		{
			Dictionary js = (Dictionary) notification.Body ;
			// Both keys must be present and must hold boxed integer values, or the unboxing casts
			// throw.
			PaiHangType pht = (PaiHangType)(int)js["type"];
			int page = (int)js["page"];
			IByteBuffer b = this.getByteBuffer();
			b.writeByte(52);
			switch(pht)
			{
				case PaiHangType.dengji:
					b.writeByte(1);
					b.writeInt(page);
					getConnect().sendBlock(b,new GetPaiHangResponse(pht),2u);
					break;
				case PaiHangType.vip:
					b.writeByte(2);
					b.writeInt(page);
					getConnect().sendBlock(b,new GetPaiHangResponse(pht),2u);
					break;
				case PaiHangType.shenjia:
					b.writeByte(3);
					b.writeInt(page);
					getConnect().sendBlock(b,new GetPaiHangResponse(pht),2u);
					break;
				case PaiHangType.chongwu:
					b.writeByte(4);
					b.writeInt(page);
					getConnect().sendBlock(b,new GetPaiHangResponse(pht),2u);
					break;
				case PaiHangType.jingmai:
					b.writeByte(5);
					b.writeInt(page);
					getConnect().sendBlock(b,new GetPaiHangResponse(pht),2u);
					break;
			}
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);
		}
	}
