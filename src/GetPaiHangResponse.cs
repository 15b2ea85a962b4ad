/*
 * Handles the server's reply to a ranking page request. A success posts the parsed ranking data as
 * PAIHANGBANG_FRUSH on the pop facade. A fault only logs, and both paths clear the loading
 * indicator that GetPaiHangCommand showed.
 */
using game.controller;
using game.model.vo.HeroPlayer;
using game.util;
using game.model.vo.guanQia;
using game.log;
using com.game.common.game.model.vo.equip;
using PureMVC.Interfaces;
using com.game.net;

public class GetPaiHangResponse : BaseResponse
	{
		/// <summary>
		/// This is the ranking type chosen by GetPaiHangCommand. It is the same type whose sub-code
		/// byte went into the request.
		/// </summary>
		private PaiHangType _type;
		public GetPaiHangResponse (PaiHangType type)
		{
			_type = type;
		}
		public override void onFault (IByteBuffer data)
		{
			Log.LogError("onFault");
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
		}
		/// <summary>
		/// PaiHangBangVO.bytesRead does all the parsing. Loading is hidden after the refresh
		/// notification on success, and also on fault.
		/// </summary>
		public override void onSuccess (com.game.net.IByteBuffer data)
		{
			Log.LogError("onSuccess");
			PaiHangBangVO _vo = new PaiHangBangVO();
			_vo.bytesRead(data);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("PAIHANGBANG_FRUSH", _vo);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);

		}
	}
