/*
 * A PureMVC proxy named HERO_PLAYER_INFO whose getData and setData read and replace its Data
 * object. Code that retrieves HERO_PLAYER_INFO, such as YongChuangPanelOpenResponse, casts Data to
 * SchoolInfoVO.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.model.vo.HeroPlayer;
using game.util;
using game.facade;

namespace game.model.proxy.roles
{
    public class HeroPlayerInfoProxy : Proxy, INotifier, IProxy
    {
        public HeroPlayerInfoProxy()
        {
            ProxyName = game.model.proxy.ProxyName.HERO_PLAYER_INFO;

        }
        public Object getData()
        {
            return this.Data;
        }

        public void setData(object data)
        {
            this.Data = data;
        }
    }
}
