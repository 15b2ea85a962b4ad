/*
 * Parses the SCGetOrderNumCommand reply into an SC_ChongZhiVO. Unless its dingdanNum equals "-1",
 * it broadcasts that object as CALL_THREE_CHONGZHI_PANEL on VIP_FACADE; a value of "-1" only logs.
 * A fault shows the language message in a system window.
 */
using System;
using game.facade;
using game.model.vo.goods;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;

namespace com.game.net.game.controller.goods
{
	public class SCGetOrderNumResponse : BaseResponse
	{
	
		public SCGetOrderNumResponse()
		{
		}

		
		public override void onFault(IByteBuffer data)
		{
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		
		public override void onSuccess(IByteBuffer data)
		{
			SC_ChongZhiVO sc_ChongZhiVO = new SC_ChongZhiVO();
			sc_ChongZhiVO.bytesRead(data);
			// The comparison is by string value. If dingdanNum were null, calling Equals on it
			// would throw.
			if (!sc_ChongZhiVO.dingdanNum.Equals("-1"))
			{
				Facade.GetInstance("VIP_FACADE").SendNotification("CALL_THREE_CHONGZHI_PANEL", sc_ChongZhiVO);
			}
			else
			{
				global::game.log.Log.log(new object[]
				{
					"获取订单号出问题了"
				});
			}
		}
	}
}
