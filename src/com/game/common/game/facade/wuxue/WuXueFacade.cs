/*
 * Notification keys for a panel; WUXUE_INIT holds "EQUIP_INIT", not its own name, so listeners
 * must match that text.
 */
namespace com.game.common.game.facade.wuxue
{
    /*武学面板数据处理的消息队列*/
    public class WuXueFacade
    {
        /*武学面板夹界面初始化*/
        public const string WUXUE_INIT = "EQUIP_INIT";
        
        /*武学装备刷新*/
        public const string WUXUE_ZHUANGBEI = "WUXUE_ZHUANGBEI";

        public const string WUXUE_LEVEL = "WUXUE_LEVEL";
    }
}
