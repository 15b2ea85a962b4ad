// Stand-in for the game's servers: the player's VIP state in the record: the level and the gift
// boxes of the VIP table, each bought once, in the layout that SchoolInfoVO and RoleServer's VIP
// push (VIP_INFO_CHANGE) read.
using System.Collections.Generic;
using StandIn.Wire;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public int VipLevel;
        public readonly List<ConfigTables.VipBox> VipBoxes = new List<ConfigTables.VipBox>();
        /// <summary>Levels whose box was bought.</summary>
        public readonly HashSet<int> VipBoxesBought = new HashSet<int>();
        /// <summary>config/vip's gold of each level (ConfigTables.VipGold).</summary>
        public Dictionary<int, int> VipGold = new Dictionary<int, int>();

        /// <summary>A box's giftStatus as VipControl shows it: 0 bought, 1 for sale, 2 above the
        /// player's VIP level.</summary>
        public int VipBoxStatus(ConfigTables.VipBox b) => VipBoxesBought.Contains(b.Level) ? 0 : b.Level <= VipLevel ? 1 : 2;

        /// <summary>u8 vipLvl, int chongZhiGold (the gold recharged), int getUpLevelGold (what the
        /// next level's gold asks more, none past it), u8 n, n × VipInfoVO.</summary>
        private void WriteVip(ByteWriter w)
        {
            int next = VipGold.TryGetValue(VipLevel + 1, out int gold) ? gold : 0;
            w.Byte(VipLevel).Int((int)Recharged).Int(System.Math.Max(0, next - (int)Recharged)).Byte(VipBoxes.Count);
            foreach (ConfigTables.VipBox b in VipBoxes)
            {
                w.Byte(b.Level).Int(b.GoldAdd).Int(b.BoxId).Int(b.Price).Int(b.OfferPrice).Byte(VipBoxStatus(b));
            }
        }

        /// <summary>RoleServer's VIP_INFO_CHANGE push (3/5): the VIP state, then the two counts
        /// that follow it in the record.</summary>
        public ByteWriter VipPush()
        {
            ByteWriter w = new ByteWriter().Byte(MonDataInfo.GAME_ROLES_GAMESERVER_M).Byte(5);
            WriteVip(w);
            return w.Byte(ChickenNum).Byte(YuanQiDanNum);
        }
    }
}
