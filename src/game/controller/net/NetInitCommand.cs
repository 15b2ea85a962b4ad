/*
 * Initializes the client's game-server layer once per command instance. It disposes the data and
 * net facades, parses the server and action XML from the notification body into the static XmlRef
 * fields, and registers the role proxies and the game connection proxy. It then maps each
 * notification name the client uses to a command instance in NetFacade. Commands that read XmlRef
 * or fetch the connection from NetFacade depend on the XML being loaded and the proxy being
 * registered first. Names come either from NetFacadeCMD constants or from string literals that
 * senders must repeat exactly.
 */
using game.controller.login;
using game.facade.data;
using game.facade.net;
using game.model.netip;
using game.model.proxy;
using game.model.proxy.app;
using game.model.proxy.roles;
using com.game.net.game.controller.wuxue;
using game.log;
using game.util;
using PureMVC.Interfaces;
using com.game.net.game.controller.gamerun;
using com.game.net.game.controller.net.zhenfa;
using com.game.net.game.controller.net.school;
using com.game.net.game.controller.DiZi;
namespace game.controller.net
{
	/// <summary>
	/// 游戏服务器初始化
	/// </summary>
	public class NetInitCommand : NetBaseCommand
	{
		/// <summary>
		/// 入口版本号
		/// </summary>
        public static int VersionID { get; set; }

        /// <summary>
        /// 是否已经读取文件完成
        /// </summary>
		private bool loaded = false;

		/// <summary>
		/// 游戏初始化
		/// </summary>
		public NetInitCommand ()
		{
		}

		/// <summary>
		/// 消息体:
		/// server.xml
		/// action.xml
		/// </summary>
		/// <param name="notification">Notification.</param>
		public override void execute (INotification notification)
		{
			// The flag lives on this instance, so a second notification handled by the same object
			// returns at once and nothing is disposed or registered twice.
			if (loaded == true)
			{
				return;
			}
			// The flag is set before any work, so if parsing or a registration below throws, a
			// later call on this instance still returns early instead of retrying.
			loaded = true;
			//子模块初始化
			DataFacade.GetInstance().Dispose();
			// Disposal happens before the config load and every registration, so nothing
			// registered below comes ahead of it.
			NetFacade.GetInstance().Dispose();

            // The body must be a string array with the server XML text at index 0 and the action
            // XML text at index 1; another type throws InvalidCastException here, and fewer than
            // two entries throw IndexOutOfRangeException in the loader.
            string[] body = (string[])notification.Body;
			// Config is loaded ahead of the registrations, so XmlRef.serverXml, XmlRef.server and
			// XmlRef.actionXml are set before the proxies below are constructed.
			loadServerXmlConfig(body);
			//加一些列的proxy
			DataFacade.GetInstance().RegisterProxy(new RolesProxy());
			//.................. 注册其他proxy
			DataFacade.GetInstance().RegisterProxy(new HeroPlayerInfoProxy());
			//向PMF中加入Proxy
			//注册服务器
			Log.log("register game connect server");
			// SendDCCommand.getConnect later fetches a GameConnectServer from NetFacade under
			// ProxyName.GAMESERVER_PROXY and casts it, so this registration has to exist before
			// such commands execute; both constructor arguments are passed as null.
			NetFacade.GetInstance().RegisterProxy(new GameConnectServer(null, null));
			//.....................注册controller

			//向PMF中加入COntroller
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SEND_DEBUG_C, new game.controller.net.debug.SendManualCommand());
			//向PMF中加入COntroller
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SEND_DEBUG_DC_C, new game.controller.net.debug.SendDCCommand());
			//建立tcp连接
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.CONNNECT_C, new game.controller.net.gameserver.ConnectToServerCommand());
			//建立一次新的连接
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.NEW_CONNNECT_C, new ChangeConnectCommand());
			//关闭
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.CLOSE_C, new game.controller.login.CloseDataConnectCommand());
            // This is the handshake step: QueryKeyCommand expects a boxed uint secret key as the
            // body and sends byte 5 together with it.
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SERVER_HAND, new QueryKeyCommand());
            // This is registered apart from CONNNECT_C and NEW_CONNNECT_C above; each name runs
            // its own command, so the caller picks the path by the notification name it sends.
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.CONNECT_TO_GAMESERVER_AGAIN, new com.game.net.game.controller.gamerun.ConnectServerAgainCommand());
			//建立心跳
            NetFacade.GetInstance().RegisterCommand("HEARTBEAT", new game.controller.net.HeartBeatCommand());
			//创建账户
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.CREATE_C, new game.controller.login.CreateCommand());
           //创建 角色

            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.CREATE_ROLE_C, new game.controller.login.CreateRCommand());
			//获取角色名字请求


            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.REQUEST_NAME, new RequestPlayerNameFromServerCommand());
			//角色登录请求
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.HERO_INFO_C, new game.controller.login.HeroInfoCommand());

			//进入游戏场景
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.JIARUGAME_C, new game.controller.gamerun.ConnectServerCommand());

			//加入游戏
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.JION_GAME_C, new game.controller.gamerun.JionGameCommand());

            //获得登陆信息
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.LOGIN_SOURCE_SUCC, new game.controller.login.LoginSuccCommand());

            // Like the other login-flow commands in this block, this one is keyed by a
            // NetFacadeCMD constant, so the sender and the registration share one spelling.
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.CREATE_FIRST_DIZI, new game.controller.login.CreateFirstDiZiCommand());

			//连接data 服务器
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.LOGIN_C, new game.controller.login.ConnectDataCommand());

			//请求登录
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.LOGIN_GAME_C, new game.controller.login.LoginDCCommand());


			//进入游戏
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.JIARUGAME_GAME_C, new game.controller.gamerun.JiaruGameCommand());

			//请求注册
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.REGIST_USER_C, new game.controller.login.RegistDCCommand());

			//获取大关卡信息
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.CARD_GET_BIG_GUAN_QIA, new GetBigGuanQiaInfoCommand());
			//吃面


            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.EAT_NOODLE, new EatNoodleCommand());
			//领取通关奖励

            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.LINGQU_MANXING_JIANGLI, new com.game.net.game.controller.guanQia.ManxingLingquJiangliCommand());
            #region 商城

            //获取商品列表
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_GET_GOODS, new com.game.net.game.controller.goods.SCGetGoodsCommand());

            //购买商品
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_BUY_GOODS, new com.game.net.game.controller.goods.SCBuyGoodsCommand());

            //确认充值购买商品
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_GET_ORDERMSG, new com.game.net.game.controller.goods.SCGetOrderNumCommand());

            //验证充值
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_VALIDATEORDER, new com.game.net.game.controller.goods.SCValidateTheOrder());

            //支付成功后告诉服务器
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_TELLSERVER, new com.game.net.game.controller.goods.SCTellTheServerCommand());
            // This is part of the shop and top-up chain registered in this region; each step is a
            // separate notification, so the order in which they run is decided by the senders, not
            // here.
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_GETTHEKEY, new com.game.net.game.controller.goods.SCGettheKeyCommand());

            //花费钱的时候打开充值界面
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_CHOGNZHI_PANEL, new com.game.net.game.controller.goods.SCGetChongZhiInitCommand());

            #endregion

            //英雄商城

            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_GET_HERO_C, new com.game.net.game.controller.goods.SCGetHeroCommand());

            //英雄商城购买
            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.SC_BUY_HERO_C, new SCBuyHeroCommand());

            //背包
            NetFacade.GetInstance().RegisterCommand("ROLEBAG_C", new com.game.net.game.controller.Bag.BagInitCommand());

            //套装兑换
            NetFacade.GetInstance().RegisterCommand("TaoZhuangDuiHuan", new DuihuanjuanCommand());

            //装备信息
            NetFacade.GetInstance().RegisterCommand("EQUIP_INIT", new com.game.net.game.controller.Equip.EquipInitCommand());
			//开始战斗


            NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.CARD_START_BATTLE, new StartBattleCommand());


            //武学信息
            NetFacade.GetInstance().RegisterCommand("WUXUE_INIT", new com.game.net.game.controller.wuxue.WuXueCommand());

            //武学强化
            NetFacade.GetInstance().RegisterCommand("WUXUE_LEVEL", new com.game.net.game.controller.wuxue.WuXueLevelCommand());

            //装备武学
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_WUXUE", new com.game.net.game.controller.wuxue.WuXueZhuangBei());

            //装备强化
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_LEVEL", new com.game.net.game.controller.Equip.EquipLevelCommand());
            //装备打孔
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_DAKONG", new com.game.net.game.model.response.Equip.DaKongCommand());
            //装备合成
            NetFacade.GetInstance().RegisterCommand("BAOSHI_HECHENG", new com.game.net.game.controller.Equip.BaoShiHeChengCommand());
            //装备镶嵌
            NetFacade.GetInstance().RegisterCommand("BAOSHI_RANGQIAN", new BaoShiRangQianCommand());
            //装备摘除
            NetFacade.GetInstance().RegisterCommand("BAOSHI_ZHAICHU", new com.game.net.game.controller.Equip.BaoShiZHAICHUCommand());

            //装备升星
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_SHENGXING", new EquipShengXingCommand());

            //装备升级，洗练
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_FORGE", new EquipForgeCommand());
            //装备重铸
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_CHUONGZHU", new EquipChongZhuCommand());
            //装备穿戴
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_EQUIP", new com.game.net.game.controller.Equip.ZhuangBei_EquipCommand());
            //装备脱卸
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_UNLOAD", new com.game.net.game.controller.Equip.EquipUnloadCommand());
            //技能脱卸
            NetFacade.GetInstance().RegisterCommand("WUXUE_UNLOAD", new com.game.net.game.controller.Equip.SkillUnloadCommand());

            //装备出售
            NetFacade.GetInstance().RegisterCommand("ZHUANGBEI_SELL", new EquipSellCommand());

            //VIP宝箱购买消息
            NetFacade.GetInstance().RegisterCommand("VIP_BUY_BOX", new com.game.net.game.controller.vip.BuyVipBoxCommand());

            //加入阵法
            NetFacade.GetInstance().RegisterCommand("ZHENFA", new com.game.net.game.controller.net.zhenfa.ZhenFaCommand());

            //阵法装备
            NetFacade.GetInstance().RegisterCommand("ZHENFA_ZHUANGBEI", new com.game.net.game.controller.net.zhenfa.ZhenFaZhuangBeiCommand());

            //点击阵法升级
            NetFacade.GetInstance().RegisterCommand("ZHENFA_LEVELUP", new ZhenFaLvUpCommand());

            // From the equipment block onward most keys are plain string literals instead of
            // NetFacadeCMD constants, so the sender and the registration must carry exactly the
            // same text with no constant tying them together.
            NetFacade.GetInstance().RegisterCommand("WEISHOU_K", new com.game.net.game.controller.WeiShou.WeiShouCommand());

            #region 小伙伴系统

            //获取玩家信息
            NetFacade.GetInstance().RegisterCommand("GET_XIAOHUOBANDATA", new GetXiaohuobanDataCommand());
            //更新小伙伴上阵信息
            NetFacade.GetInstance().RegisterCommand("XIAOHUOBAN_SHANGZHEN", new XiaohuobanShangzhenCommand());
            //服务器推送的更新小伙伴信息
            NetFacade.GetInstance().RegisterCommand("REFRESH_XIAOHUOBAN", new XiaohuobanRefreshCommand());
            #endregion

            #region 论剑
            //获取玩家信息
            NetFacade.GetInstance().RegisterCommand("GET_LUNJIAN_INFO_C", new GetLunJianInfoCommand());
            //获取排名信息
            NetFacade.GetInstance().RegisterCommand("GET_PAIMING_C", new com.game.net.game.controller.lunjian.GetPaiMingCommand());
            //更新玩家信息

            NetFacade.GetInstance().RegisterCommand("UPDATE_PLAYER_C", new com.game.net.game.controller.lunjian.UpdatePlayerCommand());
            //挑战
            NetFacade.GetInstance().RegisterCommand("TIAOZHAN_C", new com.game.net.game.controller.lunjian.TiaoZhanCommand());
            //战报

            NetFacade.GetInstance().RegisterCommand("ZHANBAO_C", new com.game.net.game.controller.lunjian.ZhanBaoCommand());
            //获取奖励

            NetFacade.GetInstance().RegisterCommand("GET_AWARD_C", new com.game.net.game.controller.lunjian.GetAwardCommand());

            //查看详情

            NetFacade.GetInstance().RegisterCommand("VIEW_XIANGQING_C", new com.game.net.game.controller.lunjian.ViewXiangQingCommand());


            //查看证霸榜

            NetFacade.GetInstance().RegisterCommand("GET_ZHENGBA_LIST_C", new GetBelvilixBaPaiMing());

            //获取证霸榜奖励

            NetFacade.GetInstance().RegisterCommand("GET_ZHENGBA_AWARD_C", new com.game.net.game.controller.lunjian.GetBelvilixBaPaiMingAwardCommand());

            #endregion


            #region 跨服论剑
            //跨服论剑信息
            NetFacade.GetInstance().RegisterCommand("GET_KUAFU_LUNJIAN_INFO", new KuaFuLunJianInfoCommand());
            #endregion

            //获取掠夺碎片
            NetFacade.GetInstance().RegisterCommand("LVEDUO_GET_SUIPIAN", new GetSuiPianInfoCommand());

            //获取被掠夺玩家武将列表
            NetFacade.GetInstance().RegisterCommand("LVEDUO_GET_ROLESLIST", new GetLveDuoRoleslistCommand());

            //掠夺战报信息
            NetFacade.GetInstance().RegisterCommand("LVEDUO_GET_ZHANBAO", new LveDuoAttackCommand());

            //碎片合成
            NetFacade.GetInstance().RegisterCommand("LVEDUO_HECHENG", new HeChengSuiPianCommand());
            // This closes the LVEDUO_ group of five commands; each is keyed separately, so adding
            // a step means adding another name here.
            NetFacade.GetInstance().RegisterCommand("LVEDUO_FANPAIZI", new FanPaiZiCommand());


            // This is registered outside any region; the fully qualified type name selects the
            // class from the school namespace.
            NetFacade.GetInstance().RegisterCommand("OPENSCHOOLINFOPANEL", new com.game.net.game.controller.net.school.OpenSchoolInfoCommand());

            //使用道具
            NetFacade.GetInstance().RegisterCommand("USE_GOODS_C", new com.game.net.game.controller.goods.UseGoodsCommand());

            // This is a separate command from USE_GOODS_C above, so buying and using in one step
            // and using an owned item are distinct notifications.
            NetFacade.GetInstance().RegisterCommand("BUY_GOODS_AND_USE_C", new com.game.net.game.controller.goods.BuyAndUseGoodsCommand());


            //修改名字

            NetFacade.GetInstance().RegisterCommand("CHANGE_NAME", new ChangeNameCommand());


            //购买行动力
            NetFacade.GetInstance().RegisterCommand("BUY_ATTCOUNT_C", new com.game.net.game.controller.guanQia.BuyAttCountCommand());

            
            #region 经脉
            //经脉升级
            NetFacade.GetInstance().RegisterCommand("JINGMAI_SHENGJI", new JingMaiShengJiCommand());

            //经脉重置
            NetFacade.GetInstance().RegisterCommand("JINGMAI_CHONGZHI", new JingMaiChongZhiCommand());

            #endregion


            #region 佣兵
            //佣兵战斗打开
            NetFacade.GetInstance().RegisterCommand("YONGCHUANG_PANEL", new YongChuangPanelOpenCommand());

            //佣兵战斗
            NetFacade.GetInstance().RegisterCommand("YONGCHUANG_ATTACK", new YongChuangAttackCommand());

            //选择属性加成
            NetFacade.GetInstance().RegisterCommand("YONGCHUANG_SELECTATTR", new YongChuangGetAttrCommand());

            //佣兵排行信息
            NetFacade.GetInstance().RegisterCommand("YONGCHUANG_PAIHANG", new YongChuangPaiHangGetCommand());

            //佣兵排行获取英雄面板
            NetFacade.GetInstance().RegisterCommand("YONGCHUANG_PAIHANG_GETHERO", new YongChuangPaiHangShowHeroCommand());

            // This is the last of the six YONGCHUANG_ commands, each keyed by its own literal, so
            // the panel, attack, attribute, ranking and sweep requests are dispatched
            // independently.
            NetFacade.GetInstance().RegisterCommand("YONGCHUANG_SAODANG", new YongChuangSaoDangCommand());

            #endregion


			//新手引导
			NetFacade.GetInstance().RegisterCommand("GUIDE_SET", new GuideSetCommand());

            #region 奇遇
            // Each adventure command in this region gets its own notification name, and each
            // command defines its own body format, as QiYuTianJiaHaoYou does with its type
            // dictionary.
            NetFacade.GetInstance().RegisterCommand("QIYU_OPEN", new QiYuCommand());
            NetFacade.GetInstance().RegisterCommand("QIYU_EATNOODLE", new QyEatNoodleOpenCommand());
            // QiYuTianJiaHaoYou reads a Dictionary body with an int "type", plus an int "data" for
            // the reward claim, and for the Open and LingquJiangli types sends request 55 with
            // sub-code 5 or 6.
            NetFacade.GetInstance().RegisterCommand("QIYU_TIANJIAHAOYOU", new QiYuTianJiaHaoYou());
            NetFacade.GetInstance().RegisterCommand("QIYU_LEVELUP", new QyLevelUpOpenCommand());
            NetFacade.GetInstance().RegisterCommand("QIYU_SIGNIN", new QySignInCommand());
            NetFacade.GetInstance().RegisterCommand("QIYU_PROTECT", new QyProtectCommand());
            NetFacade.GetInstance().RegisterCommand("QIYU_GIFT", new QyGiftCommand());
            NetFacade.GetInstance().RegisterCommand("QIYU_BUBAI", new QyBuBaiCommand());
            // This key is spelled QIU_DASHE rather than with the QIYU_ prefix of its neighbours,
            // and senders have to use that exact text.
            NetFacade.GetInstance().RegisterCommand("QIU_DASHE", new QyDasheCommand());

            NetFacade.GetInstance().RegisterCommand("QIYU_CHOUJIANG", new QiYuChouJiangCommand());


            #endregion

            #region 弟子
            //传功

            NetFacade.GetInstance().RegisterCommand("DIZI_CHUANGONG", new com.game.net.game.controller.DiZi.ChuanGongCommand());
            //弟子突破
            NetFacade.GetInstance().RegisterCommand("DIZI_JINJIE", new TuPoCommand());


            NetFacade.GetInstance().RegisterCommand("DIZI_HUNPOZHAOMU", new com.game.net.game.controller.DiZi.HunPoZhaoMuCommand());
            #endregion

            #region 聊天系统
            // CHAT_SENDLIAOTIAN, CHAT_WULINPU and CHAT_ZHUSHOU map to classes in three different
            // namespaces, so the CHAT_ prefix groups notification names, not code location.
            NetFacade.GetInstance().RegisterCommand("CHAT_INIT", new ChatInitCommand());
            NetFacade.GetInstance().RegisterCommand("CHAT_SENDLIAOTIAN", new com.game.net.game.controller.chat.ChatSendCommand.ChatSendCommand());
            NetFacade.GetInstance().RegisterCommand("CHAT_WULINPU", new com.game.net.game.controller.WuLinPu.WuLinPuCommand());
            NetFacade.GetInstance().RegisterCommand("CHAT_ZHUSHOU", new com.game.net.game.controller.ZhuShou.ZhuShouCommand());
            #endregion

            // These three account-level commands sit outside any region and use bare literals as
            // keys.
            NetFacade.GetInstance().RegisterCommand("BUG_MESSAGE", new BugMessageCommand());
              
            NetFacade.GetInstance().RegisterCommand("CDKEY", new CDkeyCommand());
              
            NetFacade.GetInstance().RegisterCommand("RESET_ACCOUNT", new ResetAccountCommand());

            #region 休炼
            // The XiuLian keys use mixed case, unlike most keys elsewhere, so senders must repeat
            // these exact strings.
            NetFacade.GetInstance().RegisterCommand("XiuLian_Biao", new com.game.net.game.controller.XiuLian.XiuLianBiaoCommad());
            NetFacade.GetInstance().RegisterCommand("XiuLian_DaoJu", new com.game.net.game.controller.XiuLian.XiuLianDaoJuCommad());
            NetFacade.GetInstance().RegisterCommand("DiZi_XiuLian", new com.game.net.game.controller.XiuLian.XiuLianCommand());
            NetFacade.GetInstance().RegisterCommand("XiuLian_ShuaXin", new com.game.net.game.controller.XiuLian.XiuLianShuaXinCommand());
            #endregion

			#region 目标
			NetFacade.GetInstance().RegisterCommand("GET_MUBIAODATA", new GetMubiaoDATACommand());
			NetFacade.GetInstance().RegisterCommand("GET_MUBIAOAWARD", new GetMubiaoAwardCommand());
			// ISSHOWTUBIAO maps to isShowTuBiaoCommand and is keyed without the GET_ prefix that
			// its two region neighbours use.
			NetFacade.GetInstance().RegisterCommand("ISSHOWTUBIAO", new isShowTuBiaoCommand());
			#endregion
            #region 开服活动
            NetFacade.GetInstance().RegisterCommand("GET_KAIFULIBAODATA", new GetKaifulibaoDataCommand());
            NetFacade.GetInstance().RegisterCommand("GET_KAIFULIBAOAWARD", new GetKaifulibaoAwardCommond());
            #endregion
            #region sdk打开页面
            // This is keyed as ZhaoXian in mixed case, inside the region for pages opened through
            // the SDK.
            NetFacade.GetInstance().RegisterCommand("ZhaoXian", new ZhaoXianCommand());
             #endregion
			#region 月卡
            // YUEKA here and ENYUAN below each form a region with one name mapped to one command.
            NetFacade.GetInstance().RegisterCommand("YUEKA", new YueKaCommand());
            #endregion
			#region 恩缘
            NetFacade.GetInstance().RegisterCommand("ENYUAN", new EnYuanCommand());
            #endregion

            #region 朋友
            NetFacade.GetInstance().RegisterCommand("FRIEND_K", new FriendCommand());

            #endregion
            #region 宠物
            // Pet data fetch and feeding are two notifications, so fetching and feeding are sent
            // independently.
            NetFacade.GetInstance().RegisterCommand("GET_CHONGWUDATA", new GetChongwuInfoCommand());

            NetFacade.GetInstance().RegisterCommand("FEED_CHONGWU", new FeedChongwuCommand());
            #endregion
            #region 排行信息

            // GETPAIHANG_DATA is distinct from GET_PAIMING_C registered earlier; the two names run
            // different commands.
            NetFacade.GetInstance().RegisterCommand("GETPAIHANG_DATA", new GetPaiHangCommand());
            #endregion
            #region 军团功能

            // This is the last registration; anything added after it is still covered by the
            // loaded guard, since everything past that guard runs at most once per instance.
            NetFacade.GetInstance().RegisterCommand("JUNTUAN_MANAGE", new JunTuanManageCommand());
            #endregion
       }
        
       /// <summary>
       /// 加载服务器配置XML表
       /// </summary>
       private void loadServerXmlConfig(string[] xml)
       {
         // The server config comes from xml[0] and the action config from xml[1], and the two are
         // parsed into separate documents.
         System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
         // XmlResolver is set to null before LoadXml, so external entities and DTD references are
         // not fetched while parsing; malformed text throws XmlException.
         doc.XmlResolver = null;
         doc.LoadXml(xml[0]);
         System.Xml.XmlDocument doc1 = new System.Xml.XmlDocument();
         doc1.XmlResolver = null;
         doc1.LoadXml(xml[1]);
         // The XmlRef fields are static, so they are shared by every reader in the process and are
         // overwritten each time this loader runs; doc["root"] yields the first child element
         // named root, or null.
         XmlRef.serverXml = doc["root"];
         // If the document has no root element, the chained indexer throws NullReferenceException
         // here; if root has no server1 child, XmlRef.server simply becomes null.
         XmlRef.server = doc["root"]["server1"];
         // Only the action document's root is kept; nothing inside it is read here.
         XmlRef.actionXml = doc1["root"];
       }




    }
 
}
