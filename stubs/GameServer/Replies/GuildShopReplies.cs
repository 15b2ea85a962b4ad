// Stand-in for the game's servers: opening the guild (JunTuanManageCommand OpenJuntuan, 53/0), the
// way to the guild shop: the player's guild from the record in JunTuanInfoVo's layout, or role id
// -1 for a player in no guild.
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class GuildShopReplies
    {
        public const int JunTuanModule = 53;

        public static void Register(Dispatch d)
        {
            d.On(JunTuanModule, 0, "JunTuan OpenJuntuan", Open);
        }

        /// <summary>No fields. int role id (-1: no guild), then UTF name, int level, long worth,
        /// int time left, int grade (1: leader), long merit, int worships, int guild id, int guild
        /// level, UTF guild name, int members, int most members, long guild worth, UTF leader, UTF
        /// declaration, long building points.</summary>
        private static Reply Open(Session s, Request r)
        {
            Role role = s.Account.Role;
            PlayerRecord rec = role.Record;
            if (rec.GuildName == null)
            {
                return Reply.Ok(new ByteWriter().Int(-1));
            }
            ByteWriter w = new ByteWriter().Int(role.Id).Utf(role.Name).Int(rec.Level).Long(0).Int(0).Int(1).Long(rec.GongXun).Int(0);
            w.Int(1).Int(1).Utf(rec.GuildName).Int(1).Int(30).Long(0).Utf(role.Name).Utf("").Long(0);
            r.Note = "guild " + rec.GuildName;
            return Reply.Ok(w);
        }
    }
}
