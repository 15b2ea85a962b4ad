// Stand-in for the game's servers: a role's challenge tower (yongchuang) state, kept beside the
// player record and written in YongChuangInfo's layout: the tries of the day, the floor reached,
// the stars won. No game rules: a floor won is the next floor and the stars its opponent names, a
// fight lost is a try used and the climb begun again, a sweep goes back up to the best floor.
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>Tries a day (YongChuangInfo.maxChuang).</summary>
        public const int TowerTries = 3;

        public int TowerTriesUsed;
        /// <summary>The floor being climbed, from 1.</summary>
        public int TowerFloor = 1;
        /// <summary>The best floor passed and the most stars in one climb.</summary>
        public int TowerBestFloor;
        public int TowerBestStars;
        /// <summary>The stars of this climb, and those not yet spent.</summary>
        public int TowerStars;
        public int TowerSpareStars;

        /// <summary>The five bonus attributes (shuXingJianSuo keys), the first three the ones offered
        /// (TipsMojiaoAttribute's buttons), with what an offer adds and the stars it costs.</summary>
        public static readonly string[] TowerBonusNames = { "baseWuLiPerAdd", "baseShenFaPerAdd", "baseNeiLiPerAdd", "baseFangYuPerAdd", "baseHpPerAdd" };
        public static readonly double[] TowerOfferValues = { 0.03, 0.05, 0.1 };
        public static readonly int[] TowerOfferCosts = { 3, 15, 30 };

        /// <summary>The bonuses picked in this climb, by TowerBonusNames.</summary>
        public readonly double[] TowerBonus = new double[5];
        /// <summary>The floor where a bonus was last picked: none is offered again there.</summary>
        public int TowerPickFloor;

        /// <summary>Bonuses are offered past floor 1 with more than three spare stars, once a floor.</summary>
        public bool TowerOffers => TowerFloor != 1 && TowerSpareStars > 3 && TowerPickFloor != TowerFloor;

        /// <summary>YongChuangInfo.bytesReadForBase then bytesReadForAttr (the five bonuses once one
        /// is picked): as the join record carries it and as push [26][7] does.</summary>
        public ByteWriter WriteTower(ByteWriter w)
        {
            w.Byte(TowerTriesUsed).Byte(TowerTries).Short(TowerBestFloor).Short(TowerBestStars);
            w.Short(TowerStars).Short(TowerSpareStars).Short(TowerFloor).Byte(0).Byte(0).Int(0);
            return WriteTowerBonus(w);
        }

        /// <summary>bytesReadForAttr: byte n, n × {UTF name, UTF value}.</summary>
        public ByteWriter WriteTowerBonus(ByteWriter w)
        {
            bool any = System.Array.Exists(TowerBonus, b => b > 0);
            w.Byte(any ? TowerBonus.Length : 0);
            for (int i = 0; any && i < TowerBonus.Length; i++)
            {
                w.Utf(TowerBonusNames[i]).Utf(TowerBonus[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return w;
        }

        /// <summary>bytesReadForSelectAttr: byte n, n × {byte index, UTF name, UTF value}.</summary>
        public ByteWriter WriteTowerOffers(ByteWriter w)
        {
            int n = TowerOffers ? TowerOfferValues.Length : 0;
            w.Byte(n);
            for (int i = 0; i < n; i++)
            {
                w.Byte(i).Utf(TowerBonusNames[i]).Utf(TowerOfferValues[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return w;
        }
    }
}
