/*
 * Command names within the debug facade: "0" for DebugCommand and "1" for LogCommand.
 */
namespace game.facade.debug {
	public class DebugFacadeCMD {
		public static string DEBUG_C = "0";
		public static string LOG_C = "1";
	}
}
