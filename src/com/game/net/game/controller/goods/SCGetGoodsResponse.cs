/*
 * Parses the SCGetGoodsCommand reply according to the type the request sent. Each handled type
 * reads a byte count and then that many SC_LBGoodsVO records, and broadcasts the list to
 * STORE_FACADE under its own notification. Any other type reads nothing and sends nothing. A fault
 * logs and shows the language message in a system window.
 */
using System.Collections.Generic;
using game.facade;
using game.model.vo.goods;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;

namespace com.game.net.game.controller.goods
{
	public class SCGetGoodsResponse : BaseResponse
	{
		
		public SCGetGoodsResponse(int _type)
		{
			type = _type;
		}

		public override void onFault(IByteBuffer data)
		{
			global::game.log.Log.LogError("onFault");
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		public override void onSuccess(IByteBuffer data)
		{
			global::game.log.Log.LogError("onSuccess");
			if (type == 1)
			{
				// The records sit back to back in the buffer, so a count of 3 makes the loop parse
				// three records in a row. A count of 0 still broadcasts an empty list.
				int goodsCount = data.readByte();
				List<SC_LBGoodsVO> goodsList = new List<SC_LBGoodsVO>();
				for (int i = 0; i < goodsCount; i++)
				{
					SC_LBGoodsVO goodsVO = new SC_LBGoodsVO();
					goodsVO.bytesRead(data);
					goodsList.Add(goodsVO);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("STORE_INIT", goodsList);
			}
			else if (type == 2)
			{
				int goodsCount = data.readByte();
				List<SC_LBGoodsVO> goodsList = new List<SC_LBGoodsVO>();
				for (int j = 0; j < goodsCount; j++)
				{
					SC_LBGoodsVO goodsVO = new SC_LBGoodsVO();
					goodsVO.bytesRead(data);
					goodsList.Add(goodsVO);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("LIBAO_INIT", goodsList);
			}
			else if (type == 6)
			{
				// Types 6 and 7 parse each record with bytesDuiHuanRead instead of bytesRead, so
				// their record layout differs from that of types 1 and 2.
				int goodsCount = data.readByte();
				List<SC_LBGoodsVO> goodsList = new List<SC_LBGoodsVO>();
				for (int k = 0; k < goodsCount; k++)
				{
					SC_LBGoodsVO goodsVO = new SC_LBGoodsVO();
					goodsVO.bytesDuiHuanRead(data);
					goodsList.Add(goodsVO);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("YUANSHEN_INIT", goodsList);
			}
			else if (type == 7)
			{
				int goodsCount = data.readByte();
				List<SC_LBGoodsVO> goodsList = new List<SC_LBGoodsVO>();
				for (int l = 0; l < goodsCount; l++)
				{
					SC_LBGoodsVO goodsVO = new SC_LBGoodsVO();
					goodsVO.bytesDuiHuanRead(data);
					goodsList.Add(goodsVO);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("JUNTUAN_INIT", goodsList);
			}
		}

		
		/// <summary>
		/// The second header byte of the request, reused here to choose the branch.
		/// </summary>
		private int type;
	}
}
