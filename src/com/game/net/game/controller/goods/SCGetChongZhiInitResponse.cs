/*
 * Reads a short count, then that many SC_GoodsVO records, each parsing itself from the buffer in
 * order, and broadcasts the list as OPNE_CHONGZHI_INIT on VIP_FACADE. A count of zero still sends
 * an empty list. A fault shows the language message in a system window.
 */
using System.Collections.Generic;
using game.facade;
using game.log;
using game.model.vo.goods;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;
using com.game.net.game.controller.goods;

namespace com.game.net.game.controller.goods
{
	public class SCGetChongZhiInitResponse : BaseResponse
	{
	
		public SCGetChongZhiInitResponse()
		{
		}

		
		public override void onFault(IByteBuffer data)
		{
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		
		public override void onSuccess(IByteBuffer data)
		{
			int num = data.readShort();
			Log.log(new object[]
			{
				"充值界面道具的数量:" + num
			});
			List<SC_GoodsVO> list = new List<SC_GoodsVO>();
			for (int i = 0; i < num; i++)
			{
				SC_GoodsVO sc_GoodsVO = new SC_GoodsVO();
				sc_GoodsVO.bytesRead(data);
				list.Add(sc_GoodsVO);
			}
			Facade.GetInstance("VIP_FACADE").SendNotification("OPNE_CHONGZHI_INIT", list);
		}
	}
}
