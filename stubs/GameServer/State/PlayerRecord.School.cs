// Stand-in for the game's servers: the player record's part for the school panel: the bag lookups
// of the panel's requests.
namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>The bag slot holding the item, or null.</summary>
        public GoodsItem GoodsAt(int loc, int id) => Goods.Find(g => g.Loc == loc && g.Id == id && g.Num > 0);

        /// <summary>One of the slot's items used: one fewer, the slot emptied at none.</summary>
        public void UseOne(GoodsItem g)
        {
            g.Num--;
            if (g.Num <= 0)
            {
                Goods.Remove(g);
            }
        }
    }
}
