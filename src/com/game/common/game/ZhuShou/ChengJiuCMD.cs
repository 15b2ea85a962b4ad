/*
 * Integer keys for the four reward kinds that ChengJiuConfigData stores in each
 * ChengJiuData.jiangLi.
 */
namespace com.game.common.game.ZhuShou
{
    public class ChengJiuCMD
    {
        public const int JinBi = 4;
        public const int YuanBao = 5;
        public const int JingYan = 6;
        public const int ShengWang = 7;
    }
}
