// Stand-in for the game's servers: the shop rows of config/shop, as the client's ShopConfigData
// reads them (id, name, goods id in column 5, count in 6, price in 8, description in 9, VIP level
// in 12), and the two columns that the client leaves alone and the stand-in reads: column 2 the
// shop that sells the row (SC_GET_GOODS's type: 1 items, 2 gift packs, 6 yuanshen exchange, 7 guild
// shop), column 3 how many times a player may buy it (-1: no limit).
using System.Collections.Generic;
using System.Linq;

namespace StandIn.State
{
    public sealed partial class ConfigTables
    {
        public sealed class ShopRow
        {
            public int Id;
            public int Shop;
            public int Limit;
            public int GoodsId;
            public int Num;
            public int Price;
        }

        public List<ShopRow> ShopRows(int shop) => AllShopRows().Where(r => r.Shop == shop).ToList();

        public ShopRow FindShopRow(int id) => AllShopRows().FirstOrDefault(r => r.Id == id);

        private IEnumerable<ShopRow> AllShopRows()
        {
            return Table("shop", 13).Select(c => new ShopRow
            {
                Id = Num(c[0]), Shop = Num(c[2]), Limit = Num(c[3]), GoodsId = Num(c[5]), Num = Num(c[6]), Price = Num(c[8].Split(';')[0]),
            });
        }
    }
}
