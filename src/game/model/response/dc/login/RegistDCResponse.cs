/*
 * Registration replies are handled exactly like login replies. This class adds nothing and
 * inherits LoginDCResponse's fault handling, role parsing and auto-join.
 */
using com.game.net;
using com.game.util;
using game.facade;
using game.facade.login;
using game.facade.net;
using game.log;
using game.model.proxy;
using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Patterns;
using UnityEngine;

namespace game.model.response.dc.login
{
    public class RegistDCResponse : LoginDCResponse
    {
        public RegistDCResponse() : base()
        {
           
        }
      
    }

}
