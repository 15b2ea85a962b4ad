// Stand-in for the game's servers: buying a VIP gift box (BuyVipBoxCommand, 13/6, a plain send of
// the box's VIP level): the record takes the box's offer price and the box, and the server pushes
// the new VIP state (RoleServer 3/5), which the VIP panel waits for, and the yuanbao (3/8). A box
// not for sale, or too little gold, changes nothing: the send has no reply to carry a fault.
using System.Linq;
using StandIn.State;
using StandIn.Tcp;

namespace StandIn.Replies
{
    public static class VipReplies
    {
        public static void Register(Dispatch d)
        {
            d.On(13, 6, "BuyVipBox", BuyBox);
        }

        private static Reply BuyBox(Session s, Request r)
        {
            int level = r.Args.Byte();
            PlayerRecord rec = s.Account.Role.Record;
            ConfigTables.VipBox box = rec.VipBoxes.FirstOrDefault(b => b.Level == level);
            if (box == null || rec.VipBoxStatus(box) != 1 || box.OfferPrice > rec.YuanBao)
            {
                r.Note = "not sold";
                return null;
            }
            rec.YuanBao -= box.OfferPrice;
            rec.VipBoxesBought.Add(level);
            BagReplies.GainGoods(s, (box.BoxId, 1));
            s.Push(rec.VipPush());
            s.Push(PlayerRecord.YuanBaoPush(rec));
            r.Note = "box " + box.BoxId + " for " + box.OfferPrice;
            return null;
        }
    }
}
