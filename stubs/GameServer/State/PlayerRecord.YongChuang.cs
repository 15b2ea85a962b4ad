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

        /// <summary>YongChuangInfo.bytesReadForBase then bytesReadForAttr (no bonus picked): as the
        /// join record carries it and as push [26][7] does.</summary>
        public ByteWriter WriteTower(ByteWriter w)
        {
            w.Byte(TowerTriesUsed).Byte(TowerTries).Short(TowerBestFloor).Short(TowerBestStars);
            w.Short(TowerStars).Short(TowerSpareStars).Short(TowerFloor).Byte(0).Byte(0).Int(0);
            return w.Byte(0);
        }
    }
}
