// Stand-in for the game's servers: the settings screen's requests: reset the role (ResetAccountCommand,
// module 37), a bug report (BugMessageCommand, module 38: logged) and a CD key (CDkeyCommand, 42/2).
// The CD keys are the settings' cdKeys; each gives one of the first item of config/wuPin, once a role.
using System.Linq;
using StandIn.State;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class SettingsReplies
    {
        /// <summary>CDkeyResponse's flags: 0 an unknown key, 1 redeemed (a gift follows), 2 used already.</summary>
        private const int UnknownKey = 0, Redeemed = 1, Used = 2;

        public static void Register(Dispatch d)
        {
            d.OnModule(37, "ResetAccount", ResetAccount);
            d.OnModule(38, "BugMessage", (s, r) =>
            {
                r.Note = r.Args.Utf();
                return null;
            });
            d.On(42, 2, "CDkey", CdKey);
        }

        /// <summary>No fields. ResetAccountResponds reads bool success: the account's role is
        /// gone, so its next login creates a new one.</summary>
        private static Reply ResetAccount(Session s, Request r)
        {
            r.Note = "role " + s.Account.Role.Id + " of " + s.Account.Name + " reset";
            s.Server.Accounts.ResetRole(s.Account);
            return Reply.Ok(new ByteWriter().Bool(true));
        }

        /// <summary>[UTF key][int platform]. CDkeyResponse reads int flag and, when redeemed, UTF
        /// the gift as "goodsId_count" (GiftBagControl's format).</summary>
        private static Reply CdKey(Session s, Request r)
        {
            string key = r.Args.Utf();
            PlayerRecord record = s.Account.Role.Record;
            if (!s.Server.Settings.CdKeys.Contains(key))
            {
                r.Note = key + " unknown";
                return Reply.Ok(new ByteWriter().Int(UnknownKey));
            }
            if (!record.CdKeysUsed.Add(key) || s.Server.Tables.Goods.Count == 0)
            {
                r.Note = key + " used already";
                return Reply.Ok(new ByteWriter().Int(Used));
            }
            int item = s.Server.Tables.Goods[0];
            BagReplies.GainGoods(s, (item, 1));
            r.Note = key + " redeemed: " + item;
            return Reply.Ok(new ByteWriter().Int(Redeemed).Utf(item + "_1"));
        }
    }
}
