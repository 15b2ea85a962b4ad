using game.facade.pop;

namespace game.util
{
	/// <summary>
	/// Shows a language entry (its contLast text) in the system message window of the popup layer.
	/// </summary>
	public class NoticeManager
	{
		public static void sendSysWindow(LanguageData data)
		{
			POPFacade.GetInstance().SendNotification(POPFacadeCMD.SHOW_SYSTEM_INFO, data);
		}
	}
}
