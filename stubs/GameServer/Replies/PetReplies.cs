// Stand-in for the game's servers: the pets (module 51): the pet screen (GetChongwuInfoCommand) and
// feeding (FeedChongwuCommand), in the layouts their responses read, from the player record.
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class PetReplies
    {
        public const string ItemMissing = "tishi.itemMissing";

        public static void Register(Dispatch d)
        {
            d.On(51, 1, "GetChongwuInfo", Pets);
            d.On(51, 2, "FeedChongwu", Feed);
        }

        /// <summary>No fields. GetChongwuInfoResponse reads u8 n, n × ChongWuVO {int id, int lv,
        /// long exp}.</summary>
        private static Reply Pets(Session s, Request r)
        {
            PlayerRecord record = s.Account.Role.Record;
            ByteWriter w = new ByteWriter().Byte(record.Pets.Count);
            record.Pets.ForEach(p => w.Int(p.Id).Int(p.Lv).Long(p.Exp));
            return Reply.Ok(w);
        }

        /// <summary>[int pet][int item][int count]: the items are used up (their count pushed, 16/1) and
        /// the pet grows by the item's growth each, going up a level whenever it reaches its level's growth.
        /// FeedChongwuResponse reads int pet, ChongWuVO. Too few items: the fault tishi.itemMissing.</summary>
        private static Reply Feed(Session s, Request r)
        {
            int petId = r.Args.Int(), item = r.Args.Int(), count = r.Args.Int();
            PlayerRecord record = s.Account.Role.Record;
            PlayerRecord.Pet pet = record.Pets.FirstOrDefault(p => p.Id == petId);
            PlayerRecord.GoodsItem goods = record.Goods.FirstOrDefault(g => g.Id == item);
            string[] food = SchoolReplies.GoodsRow(s, item);
            string[] row = s.Server.Tables.Table("pet", 4).FirstOrDefault(c => c[0] == petId.ToString());
            if (pet == null || row == null || food == null || count < 1 || goods == null || goods.Num < count)
            {
                return Reply.Fault(ItemMissing);
            }
            goods.Num -= count;
            if (goods.Num == 0)
            {
                record.Goods.Remove(goods);
            }
            SchoolReplies.GoodsPush(s, goods);
            pet.Exp += (long)count * int.Parse(food[15]);
            // Level n's growth is column n + 2: "attributes|growth|icon", -1 at the top level.
            for (int need; pet.Lv + 2 < row.Length && (need = int.Parse(row[pet.Lv + 2].Split('|')[1])) != -1 && pet.Exp >= need; pet.Lv++)
            {
                pet.Exp -= need;
            }
            r.Note = "pet " + petId + " fed " + count + ": level " + pet.Lv + ", growth " + pet.Exp;
            return Reply.Ok(new ByteWriter().Int(petId).Int(pet.Id).Int(pet.Lv).Long(pet.Exp));
        }
    }
}
