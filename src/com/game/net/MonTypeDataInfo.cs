namespace com.game.net
{
	/// <summary>
	/// Command bytes on module MonDataInfo.GAME_LOGIN_DATASERVER_M.
	/// </summary>
	public class MonTypeDataInfo
	{
		public const int login = 1;

		public const int loginDataServer = 2;

		public const int REGISTER = 6;
	}
}
