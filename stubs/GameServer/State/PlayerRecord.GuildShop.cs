// Stand-in for the game's servers: the player's guild as far as the guild shop needs it: the
// guild's name (none: the player is in no guild) and the player's merit, which the shop takes.
namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public string GuildName;
        public long GongXun;
    }
}
