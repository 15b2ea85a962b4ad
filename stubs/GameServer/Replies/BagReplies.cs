// Stand-in for the game's servers: the bag (ROLEBAG_C on the roles module, answered by RoleServer's
// push 1) and the goods module 16 (use an item, buy one and use it), with the goods push
// (GoodsBagServer 1) that tells the bag an item's new count.
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class BagReplies
    {
        public const int GoodsModule = 16;

        public static void Register(Dispatch d)
        {
            d.On(MonDataInfo.GAME_ROLES_GAMESERVER_M, 1, "BagInit", BagInit);
        }

        /// <summary>BagInitCommand, a plain send with no fields: RoleServer's push 1 reads u8 n,
        /// n × GoodsVO, and hands the whole bag to the bag screen as "13".</summary>
        private static Reply BagInit(Session s, Request r)
        {
            PlayerRecord rec = s.Account.Role.Record;
            ByteWriter w = new ByteWriter().Byte(MonDataInfo.GAME_ROLES_GAMESERVER_M).Byte(1).Byte(rec.Goods.Count);
            foreach (PlayerRecord.GoodsItem g in rec.Goods)
            {
                PlayerRecord.WriteGoods(w, g);
            }
            s.Push(w);
            r.Note = rec.Goods.Count + " goods";
            return null;
        }
    }
}
