// Stand-in for the game's servers: the VIP gift boxes of config/vip, as the client's VipConfigData
// reads a row (level, gold bonus, box goods id, box price "original;offer").
using System.Collections.Generic;
using System.Linq;

namespace StandIn.State
{
    public sealed partial class ConfigTables
    {
        public sealed class VipBox
        {
            public int Level;
            public int GoldAdd;
            public int BoxId;
            public int Price;
            public int OfferPrice;
        }

        /// <summary>Each level's gold (column 1), which the VIP panel counts the gold recharged toward.</summary>
        public Dictionary<int, int> VipGold() => Table("vip", 16).ToDictionary(c => Num(c[0]), c => Num(c[1]));

        /// <summary>The rows that have a box (a box id above 0), in the table's order.</summary>
        public IEnumerable<VipBox> VipBoxes()
        {
            return Table("vip", 16).Where(c => Num(c[2]) > 0).Select(c => new VipBox
            {
                Level = Num(c[0]), GoldAdd = Num(c[1]), BoxId = Num(c[2]),
                Price = Num(c[3].Split(';')[0]), OfferPrice = Num(c[3].Split(';').Last()),
            });
        }
    }
}
