// Stand-in for the game's servers: the recruit hall's state in the player record: the day's free
// draw of the first kind and the waits before the other two kinds are free again.

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public int RecruitFreeLeft = 1;
        /// <summary>Seconds until draws of kinds 2 and 3 are free again (0: free now).</summary>
        public readonly int[] RecruitWait = new int[4];
    }
}
