/*
 * Names string notification keys; every value here spells its own constant name, so a sender and a
 * listener match only when both use the identical text.
 */
namespace com.game.common.game.facade
{
    public class ZhenFaFacade
    {
        //刷新消息
        public const string REFURBISH = "REFURBISH";

        public const string ZHENFA_ZHUANGBEI = "ZHENFA_ZHUANGBEI";

        public const string ZHENFA_LVUPRETURN = "ZHENFA_LVUPRETURN";
        //获得小火伴自己信息数据的命令
        public const string GET_XIAOHUOBANDATA = "GET_XIAOHUOBANDATA";
        //小火伴上阵成功刷新命令
        public const string XIAOHUOBAN_SHANGZHEN = "XIAOHUOBAN_SHANGZHEN";

        public const string REFRESH_XIAOHUOBANDATA = "REFRESH_XIAOHUOBANDATA";
        //出战神甲神君信息刷新的命令
        public const string REFRESH_ChuZhanShenJia = "REFRESH_ChuZhanShenJia";
    }
}
