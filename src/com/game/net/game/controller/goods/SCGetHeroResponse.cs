/*
 * Parses the SCGetHeroCommand reply into one SC_RecruitVO, which reads its own fields from the
 * buffer, and broadcasts it as JUXIANZHUANG_INIT on STORE_FACADE. A fault shows the language
 * message in a system window.
 */
using game.facade;
using game.model.vo.goods;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;

namespace com.game.net.game.controller.goods
{
	public class SCGetHeroResponse : BaseResponse
	{
		public SCGetHeroResponse()
		{
		}

		public override void onFault(IByteBuffer data)
		{
			LanguageData languageReponse = global::game.util.LanguageKit.getLanguageReponse(data);
			global::game.util.NoticeManager.sendSysWindow(languageReponse);
		}

		public override void onSuccess(IByteBuffer data)
		{
			SC_RecruitVO sc_RecruitVO = new SC_RecruitVO();
			sc_RecruitVO.bytesRead(data);
			Facade.GetInstance("STORE_FACADE").SendNotification("JUXIANZHUANG_INIT", sc_RecruitVO);
		}
	}
}
