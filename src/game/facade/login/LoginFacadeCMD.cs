/*
 * Login notification names whose values mostly differ from their field names in case, such as
 * "Message" and "loginerror", so each must be matched by its exact value.
 */
namespace game.facade.login
{
	public class LoginFacadeCMD
	{
		public static string MESSAGE = "Message";
		public static string REGISTERBOOLEAN="registerBoolean";
		public static string LOGINBOOLEAN="loginBoolean";
		public static string LOGINERROR="loginerror";
		public static string RESETSIZE="resetsize";
		public static string SELECTFIRSTDISCIPLE = "SELECTFIRSTDISCIPLE";
	}
}
