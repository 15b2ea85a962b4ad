// Stand-in for the game's servers: the tutorial steps the client reported done (GuideSetCommand),
// kept in the player record and sent back in join game's record, where SchoolInfoVO keys each
// byte by its position ("1", "2", ...) and DataManager.GetGuild reads it.
using System.Collections.Generic;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>Step n's flag at index n - 1: 1 done, 0 not.</summary>
        public readonly List<int> GuideSteps = new List<int>();

        public void GuideStepDone(int index)
        {
            while (GuideSteps.Count < index)
            {
                GuideSteps.Add(0);
            }
            GuideSteps[index - 1] = 1;
        }
    }
}
