/*
 * Routes incoming messages to handlers by module id. The constructor registers one IService per
 * id, using MonDataInfo constants for some ids and literal numbers for the rest. addService
 * rejects a second handler for the same id, so a constant that equals one of the literals makes
 * construction throw. getService returns the registered handler, or null for an unknown id, and
 * callers must handle that null.
 */
using System;
using com.game.net;
using game.util;
using PureMVC.Patterns;
using game.facade;
using game.controller;
using game.model.service.roles;
using com.game.net.game.model.service.wuxue;
using com.game.net.game.model.service.scene;
using game.log;
using com.game.net.game.model.service.lunjian;
using com.game.net.game.model.service.zhenfa; 
using com.game.net.game.model.service.qiyu;

namespace game.model.service
{

    public class ServiceManager : IServiceManager
    {

        /// <summary>
        /// Module ids used for registration. Most come from MonDataInfo; CHAT_MODE_M is fixed at
        /// 28.
        /// </summary>
        protected int SCENE_MODULE_SERVER = MonDataInfo.GAME_SCENE_GAMESERVER_M;

        protected int ROLES_MODULE_SERVER = MonDataInfo.GAME_ROLES_GAMESERVER_M;

        protected int MONSTER_MODULE_SERVER = MonDataInfo.GAME_MONSTER_GAMESERVER_M;

        /// <summary>
        /// Holds the same id as the ZhenFaBagServer registration below, not GoodsBagServer's id 16.
        /// </summary>
        protected int GOODS_MODULE_SERVER = MonDataInfo.GAME_ZHENFABAG_GAMESERVER_M;

        protected int CODE_KIT__SERVICE = MonDataInfo.CODE_KIT_M;

        protected int CHAT_MODE_M = 28;

        /// <summary>
        /// Maps each id to its handler. It is filled only through addService.
        /// </summary>
        protected Map<int, IService> serversList = new Map<int, IService>();

        public ServiceManager()
        {
            addService(CODE_KIT__SERVICE, new codeKit.CodeKitService());
            addService(ROLES_MODULE_SERVER, new RoleServer());
            addService(MONSTER_MODULE_SERVER, new WuXueServer());
            addService(SCENE_MODULE_SERVER, new SceneServer());
            addService(9, new ZhenFaServer());
            addService(12, new LunJianServer());
            addService(MonDataInfo.GAME_ZHENFABAG_GAMESERVER_M, new ZhenFaBagServer());
            addService(23, new EquipBagServer());
            addService(34, new RawMsgServer());
            addService(16, new GoodsBagServer());
            addService(26, new YongChuangServer());
            addService(25, new QiYuServer());
            addService(31, new QiYuProtectServer());
            addService(CHAT_MODE_M, new chat.ChatModeService.ChatModeService());
            addService(36, new ZhuShouServer());
            addService(39, new ServerTirenServer());
            addService(41, new ZhaoXianServer());
            addService(46, new QiYuBuBaiServer());
            
			addService(45, new qiyuDasheServer());
			addService(47, new QiYuChouJiangServer());
			addService(48, new EnYuanServer());
			addService(56, new weishouServer());
            addService(58, new BaoShiServer());
			addService(57, new FriendServer());
        }

        public void addService(int id, IService service)
        {
            if (serversList.ContainsKey(id))
            {
                // A duplicate id is an error rather than a silent replacement, so each id maps to
                // exactly one handler.
                throw new ArgumentException("there is duplicate server id "+id);
            }

            serversList[id] = service;
        }

         /// <summary>
         /// Returns null for an id with no handler instead of throwing.
         /// </summary>
         public IService getService(int id)
         {
             if (serversList.ContainsKey(id))
             {
                 return serversList[id];
             }
            
             return null;
         }


    }

}
