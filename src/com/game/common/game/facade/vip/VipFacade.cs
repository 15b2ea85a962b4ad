namespace com.game.common.game.facade.vip
{
    /*VIP和充值面板数据处理的消息队列*/
    public class VipFacade
    {
        /*Vip按钮的消息队列名*/
        public const string OPEN_VIP = "OPEN_VIP";

        /*充值按钮的消息队列名*/
        public const string OPEN_CHONGZHI = "OPEN_CHONGZHI";

        /*更新主界面掌门信息*/
        public const string UPDATA_VIP = "UPDATA_VIP";

        /*打开充值面板初始化充值礼包的消息队列*/
        public const string OPNE_CHONGZHI_INIT = "OPNE_CHONGZHI_INIT";

        //第1个消息队列
        public const string CALL_THREE_CHONGZHI_PANEL = "CALL_THREE_CHONGZHI_PANEL";

        //修改月卡发生的消息队列
        public const string YUEKA = "YUEKA";
    }
}
