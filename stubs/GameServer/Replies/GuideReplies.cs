// Stand-in for the game's servers: the tutorial's step (GuideSetCommand, 29/1, a plain send with
// no reply), kept in the player record.
using StandIn.Tcp;

namespace StandIn.Replies
{
    public static class GuideReplies
    {
        public static void Register(Dispatch d)
        {
            d.On(29, 1, "GuideSet", GuideSet);
        }

        /// <summary>GuideSetCommand: u8 step. The step is done.</summary>
        private static Reply GuideSet(Session s, Request r)
        {
            int index = r.Args.Byte();
            if (index > 0)
            {
                s.Account.Role.Record.GuideStepDone(index);
            }
            r.Note = "step " + index + " done";
            return null;
        }
    }
}
