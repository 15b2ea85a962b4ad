// Stand-in for the game's servers: a copy of the client's module and command bytes (MonDataInfo,
// MonTypeDataInfo in com.game.net); the values must stay the same as the client's.
namespace StandIn.Wire
{
    public static class MonDataInfo
    {
        public const int GAME_LOGIN_DATASERVER_M = 1;
        public const int CREATE_ROLE_SERVER_M = 2;
        public const int GAME_ROLES_GAMESERVER_M = 3;
        public const int GAME_MONSTER_GAMESERVER_M = 4;
        public const int CODE_KIT_M = 5;
        public const int GAME_SCENE_GAMESERVER_M = 7;
        public const int ROLE_INFO_GAMESERVER_M = 8;
        public const int GAME_LOGIN_GAMESERVER_M = 11;
        public const int RENREN_GAME_LOGIN_DATASERVER_M = 14;
        public const int GAME_ZHENFABAG_GAMESERVER_M = 15;
    }

    public static class MonTypeDataInfo
    {
        public const int login = 1;
        public const int loginDataServer = 2;
        public const int REGISTER = 6;
    }
}
