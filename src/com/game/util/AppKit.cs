namespace com.game.util
{
	/// <summary>
	/// Tells logging and config loading whether they run inside the Unity player.
	/// </summary>
	public class AppKit
	{
		/// <summary>
		/// This assembly is the game as Unity builds it, so it always runs under the player.
		/// </summary>
		public static bool isUnity()
		{
			return true;
		}
	}
}
