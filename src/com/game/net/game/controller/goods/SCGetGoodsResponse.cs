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
				int num = data.readByte();
				List<SC_LBGoodsVO> list = new List<SC_LBGoodsVO>();
				for (int i = 0; i < num; i++)
				{
					SC_LBGoodsVO sc_LBGoodsVO = new SC_LBGoodsVO();
					sc_LBGoodsVO.bytesRead(data);
					list.Add(sc_LBGoodsVO);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("STORE_INIT", list);
			}
			else if (type == 2)
			{
				int num2 = data.readByte();
				List<SC_LBGoodsVO> list2 = new List<SC_LBGoodsVO>();
				for (int j = 0; j < num2; j++)
				{
					SC_LBGoodsVO sc_LBGoodsVO2 = new SC_LBGoodsVO();
					sc_LBGoodsVO2.bytesRead(data);
					list2.Add(sc_LBGoodsVO2);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("LIBAO_INIT", list2);
			}
			else if (type == 6)
			{
				int num3 = data.readByte();
				List<SC_LBGoodsVO> list3 = new List<SC_LBGoodsVO>();
				for (int k = 0; k < num3; k++)
				{
					SC_LBGoodsVO sc_LBGoodsVO3 = new SC_LBGoodsVO();
					sc_LBGoodsVO3.bytesDuiHuanRead(data);
					list3.Add(sc_LBGoodsVO3);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("YUANSHEN_INIT", list3);
			}
			else if (type == 7)
			{
				int num4 = data.readByte();
				List<SC_LBGoodsVO> list4 = new List<SC_LBGoodsVO>();
				for (int l = 0; l < num4; l++)
				{
					SC_LBGoodsVO sc_LBGoodsVO4 = new SC_LBGoodsVO();
					sc_LBGoodsVO4.bytesDuiHuanRead(data);
					list4.Add(sc_LBGoodsVO4);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("JUNTUAN_INIT", list4);
			}
		}

		
		private int type;
	}
}
