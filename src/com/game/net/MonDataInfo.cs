namespace com.game.net
{
	/// <summary>
	/// Module bytes: the first payload byte of a request, and the service id of a push.
	/// </summary>
	public class MonDataInfo
	{
		/// <summary>
		/// Data-server login and register, and JiaruGame on the game server; the ping uses it too.
		/// </summary>
		public const int GAME_LOGIN_DATASERVER_M = 1;

		public const int CREATE_ROLE_SERVER_M = 2;

		public const int GAME_ROLES_GAMESERVER_M = 3;

		public const int GAME_MONSTER_GAMESERVER_M = 4;

		/// <summary>
		/// The handshake: the client sends this byte alone, and the server pushes it with the key.
		/// </summary>
		public const int CODE_KIT_M = 5;

		public const int GAME_SCENE_GAMESERVER_M = 7;

		public const int ROLE_INFO_GAMESERVER_M = 8;

		public const int GAME_LOGIN_GAMESERVER_M = 11;

		public const int RENREN_GAME_LOGIN_DATASERVER_M = 14;

		public const int GAME_ZHENFABAG_GAMESERVER_M = 15;
	}
}
