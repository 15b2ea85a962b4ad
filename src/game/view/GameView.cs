/*
 * Collects string constants used as names. Each OPEN_ member is a compile-time const, so code that
 * uses it embeds its value when built. FIRSTDISCIPLE_FACADE is a static field instead: its value
 * is read at run time and can be reassigned.
 */
using UnityEngine;

namespace game.view
{
	public class GameView
	{
		public const string OPEN_BAGPANEL = "1";
		public const string OPEN_EQUIPPANEL = "OPEN_EQUIPPANEL";
		public const string OPEN_WUXUEPANEL = "OPEN_WUXUEPANEL";
		public const string OPEN_STOREPANEL = "OPEN_STOREPANEL";
		public const string OPEN_VIPPANEL = "OPEN_VIPPANEL";
		public const string OPEN_ZHENFAPANEL = "OPEN_ZHENFAPANEL";
		public const string OPEN_LUNJIANPANEL = "OPEN_LUNJIANPANEL";
		public const string OPEN_QIYUPANEL = "OPEN_QIYUPANEL";
		public const string OPEN_DiZiPANEL = "OPEN_DiZiPANEL";
		public const string OPEN_LveDuoPANEL = "OPEN_LveDuoPANEL";
		public const string OPEN_MUBIAOPANEL = "OPEN_MUBIAOPANEL";
		public const string OPEN_KAIFULIBAO = "OPEN_KAIFULIBAO";
	    public const string OPEN_CHONGWU = "OPEN_CHONGWU";

		public static string FIRSTDISCIPLE_FACADE = "11";  //拜师
	
		public GameView()
		{
		}
	}
}
