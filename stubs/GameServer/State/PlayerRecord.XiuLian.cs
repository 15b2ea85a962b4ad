// Stand-in for the game's servers: the player record's part for cultivation (XiuLianControl):
// the player's reputation and technique list, and each disciple's mood, success rate and
// cultivated attributes, as HeroPlayerInfoVO and ZhenFaServer read them.
using System.Collections.Generic;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>A disciple's cultivation: mood, success rate, attribute id to value.</summary>
        public sealed class TrainingState
        {
            public int XinQing;
            public int ChengGongLv;
            public readonly SortedDictionary<int, int> ShuXing = new SortedDictionary<int, int>();
        }

        /// <summary>SchoolInfoVO.ShengWang, which cultivation costs.</summary>
        public int ShengWang;
        /// <summary>Where the technique list starts in config/xiulianConfig; a refresh moves it on.</summary>
        public int TechniqueStart;
        private readonly Dictionary<long, TrainingState> training = new Dictionary<long, TrainingState>();

        public TrainingState Training(long discipleId)
        {
            if (!training.TryGetValue(discipleId, out TrainingState t))
            {
                training[discipleId] = t = new TrainingState();
            }
            return t;
        }

        /// <summary>int xinQing, int chengGongLv, u8 n, n × {short attribute id, UTF value}.</summary>
        public static void WriteTraining(ByteWriter w, TrainingState t)
        {
            w.Int(t.XinQing).Int(t.ChengGongLv).Byte(t.ShuXing.Count);
            foreach (KeyValuePair<int, int> a in t.ShuXing)
            {
                w.Short(a.Key).Utf(a.Value.ToString());
            }
        }
    }
}
