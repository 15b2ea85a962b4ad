/*
 * Holds UI event name strings together with an event class whose constructor passes all of its
 * arguments to BaseEvent, which stores only the data payload. Each event name is the string value,
 * not the field name, and several values differ from their field names in spelling or case. Some
 * fields are static readonly and fixed once the type is initialized. The others are plain static
 * fields that any code can reassign at runtime.
 */
namespace game.events {
	/// <summary>
	/// Building one with a type name does not record that name, because BaseEvent keeps only the
	/// data argument. The data property is the only value that travels with the event.
	/// </summary>
	public class UIEvent:BaseEvent {
		
		/// <summary>
		/// data defaults to null, and bubbles and cancelable default to false; all of them are
		/// passed unchanged to BaseEvent.
		/// </summary>
		public UIEvent(string type, object data = null, bool bubbles = false, bool cancelable = false):base(type, data, bubbles, cancelable) {
		}
		
		/// <summary>
		/// Its value carries an assets. prefix, unlike the other names here.
		/// </summary>
		public static readonly string RE_SHOW_ICON = "assets.reShowIcon";
		
		/// <summary>
		/// The value Enter_SetFocus starts with a capital letter, unlike the values around it.
		/// </summary>
		public static readonly string ENTER_SETFOCUS = "Enter_SetFocus";
		
		public static readonly string PRIVATE_TALK = "private_talk";
		
		public static readonly string MOVIECLIP_CHANGE = "movieclip_change";
		
		/// <summary>
		/// The value onListItemClick does not resemble the field name ON_SIMPLELIST_ITEM_CLICK, so
		/// search by value when tracing who uses it; the same holds for the double-click entry
		/// below.
		/// </summary>
		public static readonly string ON_SIMPLELIST_ITEM_CLICK = "onListItemClick";
		
		public static readonly string ON_SIMPLELIST_ITEM_DOUBLECLICK = "onListItemDoubleClick";
		
		public static readonly string ON_TALK_TARGET_CHANGE = "onTalkTargetChange";

		public static readonly string CHANGE_LIST = "changeList";
		/// <summary>
		/// This is the first field that is not readonly; assigning a new value to it changes the
		/// string that every later reader sees.
		/// </summary>
		public static string SPLIT_SURE = "splitSure";
		
		public static string SPLIT_CANCEL = "splitCancel";
		
		public static string SET_NAME = "setName";
		
		public static string SET_TEXT = "setText";
		
		public static string SET_TEXTFORMAT = "setTextformat";
		
		public static string SET_BG = "setBg";
		
		public static string SET_SIZE = "setSize";
		
		public static string SET_SCALE9GRID = "setScale9Grid";
		
		public static string MOUSEOVER = "mouseOver";
		//利用加点：sparkMenu停止闪烁
		public static string STOP_SPARK_MENU = "stopSparkMenu";
		//魅力比拼结束：关闭小五宠物查询面板
		public static readonly string CLOSE_PET_GENIUS_PANEL = "closePetgeniusPanel";
		//关闭技能学习面板
		public static string STUDY_SKILL_PANEL_CLOSE = "study_Skill_Panel_Close";
		//技能学习面板切换
		public static string STUDY_SKILL_PANEL_CHANGE = "study_Skill_Panel_Change";
		//公告板显示 展开
		public static string NOTICE_PANEL_DISPLAY = "notice_panel_display";
		//查看留言
		public static readonly string LOOK_NOTE = "look_note";
		//进入公告板
		public static string CHECK_NOTICE = "check_notice";
		//自动加点面板刷新附加属性
		public static string REFRESH_POINTS_AND_ETC = "refresh_points_and_etc";
		
		public static string CHECK_WUPINBUFFER = "check_wupinBuffer";
		
		public static string CLOSE_TOOLTIP = "close_toolTip";
		//技能学习面板学习
		public static string COLLEDTION_SKILL = "collection_skill";
		//技能学习面板使用技能
		public static string USE_SKILL = "use_skill";
		
		public static string USE_NOT_BATTLE_SKILL = "use_not_battle_skill";
		
		public static string WUPINNAME_RECYCLEPRICE = "wupinName_recyclePrice";
		
		/// <summary>
		/// This value ends in lowercase true, while ITEMRIGHTClickFALSE's value ends in uppercase
		/// FALSE. String comparison is case-sensitive, so each must be matched exactly.
		/// </summary>
		public static string ITEMRIGHTClickTRUE="item_rightclick_true";
		
		public static string ITEMRIGHTClickFALSE="item_rightclick_FALSE";
		
		public static string CLOSE_PLAYER_POINT_NOTICE = "close_player_point_notice";
		
		public static string DISPLAY_ADD_QUESTION_PANEL = "display_add_question_panel";
		//幻化按钮使用后，关闭宠物面板  幻化panel弹出
		public static string CLONE_PANEL_BUTTON_USE = "clone_panel_button_use";
		//关闭宠物属性面板
		public static string CLOSE_PET_CLONE_PROP_PANEL = "close_pet_clone_prop_panel";
		//通过学习技能 打开天才枪法技能界面
		public static string OPEN_PET_GENIUS_PANEL_BY_STUDY_SKILL = "open_pet_genius_panel_by_study_skill";
		//重新获得宠物数据，刷新技能界面
		public static string REFRESH_PET_GENIUS_PANEL_PETINDEX = "refresh_pet_genius_panel_petIndex";
		//刷新宠物背包
		public static string REFRESH_PACKAGE_PET_PANEL = "refresh_package_pet_panel";
		//刷新技能界面
		public static string REFRESH_SKILLBOARD_PANEL = "refresh_skillboard_panel";
		//打开演示
		public static string DEMO = "demo";
		//演示动画播放结束
		public static string DEMO_PLAY = "demoPlay";
		//任务ID
		public static string TASKID = "taskid";
		//玩家体验关卡动画播放完成后，打开玩家流程图
		public static string OPEN_PLAYERFLOWCHART = "open_playerFlowChart";
		//遮罩快捷菜单
		public static readonly string MASK_MENU = "maskMenu";
		//解除遮罩快捷菜单
		public static readonly string RELAX_MENU = "relaxMenu";
		//刷星星刷新摊位
		public static readonly string REFRESH_STALL_NOTE = "refresh_stall_note";
		//刷星星刷新商店收藏
		public static readonly string REFRESH_SHOP_COLLECTCOUNT = "refresh_shop_collectCount";
		//宠物面板 鼠标移动
		public static string PET_ATTRIBUTES_PANEL_OPEN = "pet_attributes_panel_open";
		//技能面板 鼠标移动
		public static string SKILL_PANEL_OPEN = "skill_panel_open";
		
		/// <summary>
		/// The value close_PlayerFlowChart has capitals and is not the all-lowercase form of the
		/// field name.
		/// </summary>
		public static string CLOSE_PLAYERFLOWCHART = "close_PlayerFlowChart";
		//摆摊时 删除物品 关闭npc商人购买物品时的提示及差分面板
		public static string CLOSE_NPCBUSINESS_PANEL = "close_npcbusiness_panel";
		//摆摊时 删除物品 关闭玩家购买物品时购买面板
		public static string CLOSE_PLAYERNPCBUSINESS_PANEL = "close_playerbusiness_panel";
		//摆摊期间，关闭药品面板，防止药品叠加
		public static string CLOSE_MEDICINE_PANEL = "close_medicine_panel";
		//摆摊期间，关闭系统设置面板
		public static string CLOSE_SYSTEMOPTIONSET_PANEL = "close_systemoptionset_panel";
		//摆摊期间，关闭收藏面板
		public static string CLOSE_COLLECTION_PANEL = "close_collection_panel";
		//浏览摊位时，打开技能面板
		public static string OPEN_SKILL_PANEL = "open_skill_panel";
		//体验关卡开始，刷新处于准备状态玩家活力值
		public static string REFRESH_PLAYER_ACTIVEVALUE = "refresh_player_activeValue";
		//体验关卡开始，刷新处于准备状态玩家体力值
		public static string REFRESH_PLAYER_THEW = "refresh_player_thew";
		//使用背包时，点击剩余背包格子按钮，重置背包状态为：关闭
		public static string RESET_BACKPACK_STATE = "reset_backpack_state";
		//使用buffer
		public static string USE_BUFFER = "use_buffer";
		//摊位物品被查看
		public static readonly string STALL_SELECTED_OBJECT = "stall_selected_object";
		//关闭摊位面板
		public static readonly string CLOSE_STALL_PANEL = "close_stall_panel";
		//建筑提示相关
		public static readonly string GUILD_BUILD_TIP = "guild_Build_tip";
		//警告提示 确定回调
		public static readonly string FALERT_SURE = "falertSure";
		//警告提示 取消回调
		public static readonly string FALERT_CANCEL = "falertCancel";
		//刷新新手礼包
		public static readonly string REFRESH_XINSHOULIBAO = "refresh_xinshoudalibao";
		//使用物品 菩萨果
		public static readonly string USE_ITEM_BYRENSHENGUO_SUCCESS = "use_Item_ByRenShenGuo_Success";
		//引导界面  关闭战斗
		public static readonly string CLOSE_H_B_PANEL = "close_h_b_panel";
		/// <summary>
		/// From here to the end every field is static readonly. The three MIGONG fields below share
		/// one comment but hold distinct values: migong_one, migong_five and migong_twn.
		/// </summary>
		public static readonly string DATAGRID_CHANGED = "dataGrid_changed";
		//迷宫数据返回
		public static readonly string MIGONG_ONE = "migong_one";
		//迷宫数据返回
		public static readonly string MIGONG_five = "migong_five";
		//迷宫数据返回
		public static readonly string MIGONG_TWN = "migong_twn";
		//欢乐家园 刷新留言板
		public static readonly string REFRESH_HAPPYHOME_MESSAGE = "refresh_happyhome_message";
		//再次替换经验岛自动战斗
		public static readonly string RE_JINGYANDAO = "re_jingyandao";
		//战斗开始时发送
		public static readonly string FIGHT_START = "fightStart";
		//战斗结束时发送
		public static readonly string FIGHT_END = "fightEnd";
		//关闭快捷技能面板
		public static readonly string CLOSE_QUICKSKILL = "close_quickskill";
		//面板关闭时发送
		public static readonly string PANELCLOSE = "panelclose";
		//宠物死亡，复活
		public static readonly string DEAD = "dead";
	}
}
