// Stand-in for the game's servers: what the shop keeps in the player record: the goods bought
// (into the record's goods) and how often each shop row was bought.
using System.Collections.Generic;
using System.Linq;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>The exchange shop's money; a new role has 30.</summary>
        public int YuanShen = 30;

        /// <summary>Times bought, by shop row id.</summary>
        public readonly Dictionary<int, int> Bought = new Dictionary<int, int>();

        /// <summary>How many of the goods the record holds.</summary>
        public int GoodsCount(int id) => Goods.Where(g => g.Id == id).Sum(g => g.Num);

        /// <summary>RoleServer's UPDATA_YUANBAO push (3/8): long yuanbao.</summary>
        public static ByteWriter YuanBaoPush(PlayerRecord r) => new ByteWriter().Byte(MonDataInfo.GAME_ROLES_GAMESERVER_M).Byte(8).Long(r.YuanBao);

        public int TimesBought(int shopRowId) => Bought.TryGetValue(shopRowId, out int n) ? n : 0;
    }
}
