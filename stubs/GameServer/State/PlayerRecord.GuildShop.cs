// Stand-in for the game's servers: the player's guild merit, which the guild shop takes (the guild
// itself: PlayerRecord.Guild.cs).
namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>A new role has 50.</summary>
        public long GongXun = 50;
    }
}
