// Stand-in for the game's servers: the replies to what the main screen asks for on the way in
// (MainUICtroler.InitData): the undefeated-myth boss (QIYU_BUBAI, 46/1) and the event icons
// (ISSHOWTUBIAO, 40/3), each in the layout its response's onSuccess reads.
using System.Linq;
using StandIn.Tcp;
using StandIn.Wire;

namespace StandIn.Replies
{
    public static class MainScreenReplies
    {
        /// <summary>Seconds until the boss event opens, or until it ends once open (the console
        /// line `boss`).</summary>
        public const int BossOpensIn = 3600;

        public static void Register(Dispatch d)
        {
            d.On(46, 1, "QyBuBai GetBoss", GetBoss);
            d.On(40, 3, "IsShowTuBiao", IsShowTuBiao);
        }

        /// <summary>QyBuBaiCommand GetBoss: no fields. QyBuBaiResponse reads int boss id (a guaiWu
        /// row, whose show id MainUICtroler.ShowBubai loads), bool open, int seconds left.</summary>
        private static Reply GetBoss(Session s, Request r)
        {
            int boss = s.Server.Tables.Monsters.FirstOrDefault();
            bool open = s.Server.BossOpen;
            r.Note = "boss " + boss + (open ? ", open " : ", opens in ") + BossOpensIn + " s";
            return Reply.Ok(new ByteWriter().Int(boss).Bool(open).Int(BossOpensIn));
        }

        /// <summary>isShowTuBiaoCommand: no fields. isShowTuBiaoResponse reads u8 n, n × {int key,
        /// bool shown}; MainUICtroler.HideTuBiao looks up key 1 (the limited-time gift) and key 2
        /// (the limited-time goals): both events are on.</summary>
        private static Reply IsShowTuBiao(Session s, Request r)
        {
            return Reply.Ok(new ByteWriter().Byte(2).Int(1).Bool(true).Int(2).Bool(true));
        }
    }
}
