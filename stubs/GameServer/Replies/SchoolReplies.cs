// Stand-in for the game's servers: the school panel's requests (SchoolInfoControl): its times
// (OPENSCHOOLINFOPANEL, 6/5) and the team's new name (CHANGE_NAME 16/2), with the pushes that refresh
// the panel (RoleServer 3/25; GoodsBagServer 16/1), and the level push of the console line "levelup"
// (RoleServer 3/6), up to config/zhangMen's last level. Its top-ups (16/1, 16/3) are the bag's (BagReplies).
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class SchoolReplies
    {
        public const string GoodsMissing = "tishi.goodsMissing";
        public const string YuanBaoShort = "tishi.notEnoughYuanBao";

        private const int ROLES_M = MonDataInfo.GAME_ROLES_GAMESERVER_M;

        public static void Register(Dispatch d)
        {
            d.On(6, 5, "OpenSchoolInfo", OpenSchoolInfo);
            d.On(16, 2, "ChangeName", ChangeName);
        }

        /// <summary>OpenSchoolInfoCommand: no fields. OpenSchoolInfoResponse reads int nextTiLi,
        /// allTiLi, nextYuanQi, allYuanQi (as join game sends them).</summary>
        private static Reply OpenSchoolInfo(Session s, Request r)
        {
            PlayerRecord p = s.Account.Role.Record;
            return Reply.Ok(new ByteWriter().Int(p.NextTiLi).Int(p.AllTiLi).Int(p.NextYuanQi).Int(p.AllYuanQi));
        }

        /// <summary>ChangeNameCommand: int item id, short loc (the rename card), UTF name.
        /// ChangeNameResponse reads nothing; the card's slot and the name (RoleServer 25) are
        /// pushed first, as BagMediator then shows the record's name.</summary>
        private static Reply ChangeName(Session s, Request r)
        {
            int id = r.Args.Int();
            int loc = r.Args.Short();
            string name = r.Args.Utf();
            Role role = s.Account.Role;
            PlayerRecord.GoodsItem g = role.Record.FindGoods(id, loc);
            if (g == null || g.Num <= 0)
            {
                return Reply.Fault(GoodsMissing);
            }
            if (s.Server.Accounts.RoleNameTaken(name))
            {
                return Reply.Fault(AccountReplies.RoleNameTaken);
            }
            role.Record.UseOne(g);
            role.Name = name;
            GoodsPush(s, g);
            s.Push(new ByteWriter().Byte(ROLES_M).Byte(25).Utf(name));
            r.Note = "now " + name;
            return null;
        }

        /// <summary>The console line "levelup": the record's level one more, while config/zhangMen has
        /// its row, pushed as RoleServer's UPDATA_SCHOOLINFO (6): long prestige, int campLv, int
        /// maxDiZiLv, int maxDiZiStrengthenLv, as join game sends them; then the beast slots that open at
        /// that level. At the table's last level nothing is pushed.</summary>
        public static void LevelUp(Session s)
        {
            PlayerRecord p = s.Account.Role.Record;
            if (!s.Server.Tables.Table("zhangMen", 2).Any(c => c[0] == (p.Level + 1).ToString()))
            {
                s.Server.Log("levelup: " + s.Account.Role.Name + " is at config/zhangMen's last level (" + p.Level + ")");
                return;
            }
            p.Level++;
            s.Push(new ByteWriter().Byte(ROLES_M).Byte(6).Long(p.WeiWang).Int(p.Level).Int(1).Int(0));
            FormationReplies.OpenBeastSlots(s);
        }

        /// <summary>GoodsBagServer's GOODS_UPDATA (16/1): the slot's GoodsVO, short loc, int id, short
        /// count (none left empties the slot).</summary>
        internal static void GoodsPush(Session s, PlayerRecord.GoodsItem g) => s.Push(PlayerRecord.WriteGoods(new ByteWriter().Byte(16).Byte(1), g));

        /// <summary>The wuPin row of an item, or null.</summary>
        internal static string[] GoodsRow(Session s, int id) => s.Server.Tables.Table("wuPin", 21).FirstOrDefault(c => c[0] == id.ToString());

        /// <summary>How much an item gives: its effect2 (wuPin column 16), which the tips show.</summary>
        internal static int Effect(string[] row) => row != null && int.TryParse(row[16], out int v) ? v : 0;
    }
}
