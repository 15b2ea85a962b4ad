// Stand-in for the game's servers: a role's plunder (lveduo) state, kept beside the player record:
// the fragments it collects (each the pieces of one piece of equipment, a count per piece) and the
// cards of its last won raid. No game rules: a raid won is one piece more, a combine one of each
// fewer, a card flipped as many of its item as it shows.
using System.Collections.Generic;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>Pieces that make one fragment's equipment.</summary>
        public const int FragmentPieces = 3;

        /// <summary>Equipment id to the count of each of its pieces; null until plunder is first
        /// opened, when it gets the first equipment of the tables with one of its first piece.</summary>
        public Dictionary<int, int[]> Fragments;
        /// <summary>The item ids on the cards of the last raid won (LveDuoAttackResponse's WuPinID).</summary>
        public readonly List<int> PlunderCards = new List<int>();
    }
}
