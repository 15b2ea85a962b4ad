/*
 * Fields for one VIP level. VipConfigData.init fills viplevel through xblerange, tili, yuanqi and
 * des, and leaves the other int fields at zero.
 */
using System.Collections.Generic;

namespace com.game.common.config.configData
{
    public class VipData
    {
        public int viplevel;
        public int goldadd;
        public int boxid;
        public string boxprice;
        public int xbleper;
        public string xblerange;
        public int extromoney;
        public int herorushtimes;
        public int tili;
        public int yuanqi;
        public int chicken;
        public int yuanqidan;
        public int pktimes;
        public int friendORenemy;
        public int skip;
        public List<string> des;
    }
}
