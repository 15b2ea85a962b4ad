/*
 * Constants for ZhuShou entries: string command names, plus the ID bounds and type codes that
 * ZhuShouInfoVO.init uses to sort an id into a type.
 */
namespace com.game.common.game.ZhuShou
{
    public class ZhuShouCMD
    {
        /// <summary>
        /// 领取奖励
        /// </summary>
        public const string ZhuShouLingQu = "ZhuShouLingQu";

        public const string ZhuShouZengJia = "ZhuShouZengJia";

        /// <summary>
        /// 跟新
        /// </summary>
        public const string ZhuShouGengXin = "ZhuShouGengXin";

        public const string ZhuShouYiChu = "ZhuShouYiChu";

        /// <summary>
        /// Ids from 10000 to 19999 count as ChengJiu, and ids from 20000 up count as MeiRiRenWu.
        /// </summary>
        public const int ChengJiuIdQiShi = 10000;

        public const int MeiRiRenWuIdQiShi = 20000;

        public const int ZhuShou_ChengJiu = 1;

        public const int ZhuShou_MeiRiRenWu = 2;
    }
}
