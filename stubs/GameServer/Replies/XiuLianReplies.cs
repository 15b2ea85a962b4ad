// Stand-in for the game's servers: the cultivation requests of XiuLianControl (module 9): the
// technique list (XiuLian_Biao 9/21), a mood or success-rate item used on a disciple
// (XiuLian_DaoJu 9/20), cultivating a technique (DiZi_XiuLian 9/22) and a new list
// (XiuLian_ShuaXin 9/23), with ZhenFaServer's pushes: the list (9/21), a disciple's mood (9/24)
// and a disciple's whole cultivation (9/25).
using System.Collections.Generic;
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class XiuLianReplies
    {
        /// <summary>How many techniques of config/xiulianConfig the list holds.</summary>
        public const int ListSize = 2;
        /// <summary>GoodsData.xiulianXinQing and xiulianChengGongLv: an item's function (wuPin column 8).</summary>
        private const string XinQingItem = "9";
        private const string ChengGongLvItem = "10";

        public static void Register(Dispatch d)
        {
            d.On(9, 21, "XiuLianBiao", (s, r) => Reply.Ok(List(s, new ByteWriter())));
            d.On(9, 20, "XiuLianDaoJu", DaoJu);
            d.On(9, 22, "XiuLian", XiuLian);
            d.On(9, 23, "XiuLianShuaXin", ShuaXin);
        }

        /// <summary>What XiuLianBiaoRespone and the 9/21 push read: u8 n, n × {int technique id,
        /// bool learnable}: ListSize rows of the table from the record's start.</summary>
        private static ByteWriter List(Session s, ByteWriter w)
        {
            List<string[]> rows = s.Server.Tables.Table("xiulianConfig", 13).ToList();
            int n = System.Math.Min(ListSize, rows.Count);
            w.Byte(n);
            for (int i = 0; i < n; i++)
            {
                w.Int(int.Parse(rows[(s.Account.Role.Record.TechniqueStart + i) % rows.Count][0])).Bool(true);
            }
            return w;
        }

        /// <summary>XiuLianDaoJuCommad: int disciple (config id), long disciple id, int item. The item
        /// is one fewer (GoodsBagServer 16/1), its effect2 goes to the disciple's mood or success
        /// rate (pushed whole, 9/25); XiuLianDaoJuRespone reads bool used, false where the item or
        /// the disciple is missing or the item is of neither kind.</summary>
        private static Reply DaoJu(Session s, Request r)
        {
            int showId = r.Args.Int();
            long discipleId = r.Args.Long();
            int item = r.Args.Int();
            PlayerRecord p = s.Account.Role.Record;
            PlayerRecord.GoodsItem g = p.Goods.Find(x => x.Id == item && x.Num > 0);
            string[] row = SchoolReplies.GoodsRow(s, item);
            if (g == null || row == null || (row[8] != XinQingItem && row[8] != ChengGongLvItem) || !p.Disciples.Exists(d => d.Id == discipleId))
            {
                r.Note = "item " + item + " not used";
                return Reply.Ok(new ByteWriter().Bool(false));
            }
            p.UseOne(g);
            SchoolReplies.GoodsPush(s, g);
            PlayerRecord.TrainingState t = p.Training(discipleId);
            if (row[8] == XinQingItem)
            {
                t.XinQing += SchoolReplies.Effect(row);
            }
            else
            {
                t.ChengGongLv += SchoolReplies.Effect(row);
            }
            ByteWriter push = new ByteWriter().Byte(9).Byte(25).Int(showId);
            PlayerRecord.WriteTraining(push, t);
            s.Push(push);
            r.Note = "item " + item + ": mood " + t.XinQing + ", success " + t.ChengGongLv;
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        /// <summary>XiuLianCommand: int disciple (config id), long disciple id, int technique, int
        /// extra item. The technique's reputation and mood (xiulianConfig columns 8 and 10) are
        /// taken (RoleServer 3/26, ZhenFaServer 9/24) and its attribute (column 11, a
        /// shuXingJianSuo key) grows by column 9. XiuLianRespone reads bool done, int technique,
        /// then when done int disciple, u8 times; not done where the record can't pay.</summary>
        private static Reply XiuLian(Session s, Request r)
        {
            int showId = r.Args.Int();
            long discipleId = r.Args.Long();
            int technique = r.Args.Int();
            PlayerRecord p = s.Account.Role.Record;
            string[] row = s.Server.Tables.Table("xiulianConfig", 13).FirstOrDefault(c => c[0] == technique.ToString());
            PlayerRecord.TrainingState t = p.Training(discipleId);
            if (row == null || p.ShengWang < int.Parse(row[8]) || t.XinQing < int.Parse(row[10]) || !p.Disciples.Exists(d => d.Id == discipleId))
            {
                r.Note = "technique " + technique + " not cultivated";
                return Reply.Ok(new ByteWriter().Bool(false).Int(technique));
            }
            p.ShengWang -= int.Parse(row[8]);
            t.XinQing -= int.Parse(row[10]);
            string[] attribute = s.Server.Tables.Table("shuXingJianSuo", 5).FirstOrDefault(c => c[4].Trim() == row[11]);
            if (attribute != null)
            {
                int id = int.Parse(attribute[0]);
                t.ShuXing[id] = (t.ShuXing.TryGetValue(id, out int v) ? v : 0) + int.Parse(row[9]);
            }
            s.Push(new ByteWriter().Byte(MonDataInfo.GAME_ROLES_GAMESERVER_M).Byte(26).Int(p.ShengWang));
            s.Push(new ByteWriter().Byte(9).Byte(24).Long(discipleId).Int(showId).Byte(int.Parse(XinQingItem)).Int(t.XinQing));
            r.Note = "technique " + technique + " on " + discipleId;
            return Reply.Ok(new ByteWriter().Bool(true).Int(technique).Int(showId).Byte(1));
        }

        /// <summary>XiuLianShuaXinCommand: no fields. The list moves on to the table's next rows
        /// and is pushed (9/21); XiuLianShuaXinRespone reads bool done.</summary>
        private static Reply ShuaXin(Session s, Request r)
        {
            s.Account.Role.Record.TechniqueStart += ListSize;
            s.Push(List(s, new ByteWriter().Byte(9).Byte(21)));
            return Reply.Ok(new ByteWriter().Bool(true));
        }
    }
}
