// Stand-in for the game's servers: the player's bag and equipment as the bag, goods and equipment
// replies change them (BagReplies, EquipReplies).
using System.Linq;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>The goods in that bag slot with that id, or null.</summary>
        public GoodsItem FindGoods(int id, int loc) => Goods.FirstOrDefault(g => g.Id == id && g.Loc == loc);

        /// <summary>GoodsVO.bytesRead: loc, id, num.</summary>
        public static ByteWriter WriteGoods(ByteWriter w, GoodsItem g) => w.Short(g.Loc).Int(g.Id).Short(g.Num);
    }
}
