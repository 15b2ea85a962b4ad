/*
 * Static integer codes for four bond categories, declared out of numeric order (5, 7, 6, 4).
 */
namespace game.model.vo.yuanfen
{
    public class YuanFenType
    {
        public YuanFenType()
        {
        }

        public static int DIZI = 5; //弟子
        public static int ZHUANGBEI = 7;//装备
        public static int JINENG = 6;//技能
        public static int ZHENFA = 4;//阵法
    }
}
