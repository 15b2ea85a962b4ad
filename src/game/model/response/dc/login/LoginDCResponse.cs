/*
 * Handles the data server's login reply. On failure it shows the server's message and asks the net
 * facade to close the connection. On success it reads at most one role, the session id and real
 * name, and a table of camp lines with their ip and port. It stores these in the roles proxy, then
 * signals the login facade. With no role the app switches to role selection; otherwise it
 * immediately requests joining the game with the first role and the address of that role's line.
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
using game.model.vo.login;
using game.util;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;
using game.facade.app;

namespace game.model.response.dc.login
{
    public class LoginDCResponse : BaseResponse
    {
        //请求登录返回
        
        private HeroPlayerVO hero;

        public LoginDCResponse()
            : base()
        {

        }

        override public void onFault(IByteBuffer data)
        {
            Log.log("获取角色列表失败");

           LanguageData  cmd = LanguageKit.getLanguageReponse(data);

            NoticeManager.sendSysWindow(cmd);
            
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.CLOSE_C);
        }
        override public void onSuccess(IByteBuffer data)
        {
            Log.log("获取角色列表成功 ");
            RolesProxy rolesProxy = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.ROLES_LIST) as RolesProxy;

            // Role count as sent by the server. It decides below between role selection and
            // auto-join, even though at most one record is parsed.
            int num = data.readByte();
            Log.log("角色数量是："+num);
            int maxnum = num;
            if (num > 1)//现在游戏只允许 只有一个角色存在
            {
                maxnum = 1;
            }

            CampInfoVO campVO = new CampInfoVO();

            // Each record is read by HeroPlayerVO.bytesRead, which determines how many bytes a
            // role takes.
            for (int i = 0; i < maxnum; i++)
            {

                HeroPlayerVO _hero = new HeroPlayerVO();
                _hero.bytesRead(data);
                Log.log(_hero.roleName + " " + _hero.roleId + " " + _hero.camp);
                campVO.roleList.push(_hero);
            }

            string sessionId = data.readUTF();
            Log.LogError("sessionId>>>" + (string.IsNullOrEmpty(sessionId) ? "empty" : "received"));
            // Stored on the Login singleton. realName goes into the same userInfo map that
            // CodeKitService passes to LoginProxy.sendData.
            Login.getInstance().sessionId = sessionId;
            Login.getInstance().userInfo["realName"] = data.readUTF();
            //阵营 线路 ip 端口
            int campLineNum = data.readByte();
            Log.log("start接到的阵营数据========：" + campLineNum);
            for (int i = 0; i < campLineNum; i++)
            {
                // The leading byte of each entry is read and dropped so the following fields stay
                // aligned.
                data.readByte();
                int camp = data.readByte();
                int line = data.readByte();
                string ip = data.readUTF();
                int port = data.readInt();

                Dictionary lineDic = new Dictionary();
                lineDic["ip"] = ip;
                lineDic["port"] = port;
               
                    campVO.campDic[camp + ":" + line] = lineDic;
                Log.log("       campVo.campDic[camp + ':' + line]：" + camp + "    " + line);

                
            }

            // The proxy is filled before any of the notifications below are sent.
            rolesProxy.setData(campVO);
            //当玩家注册成功的时候这个 协议存在后触发
          

            Facade.GetInstance(GameFacade.LOGIN_FACADE).SendNotification(LoginFacadeCMD.LOGINBOOLEAN);
            //返回后才 能请求角色创建

            if (num <= 0)
            {//没有角色 派发一个  消息 指示进入游戏创建角色 1
            
                Log.log("玩家没有角色");

               Facade.GetInstance(GameFacade.APPLICATION_FACADE).SendNotification(ApplicationCMD.CHANGE_TO_SELECT_ROLE);

            }
            else
            {
            
                //有角色 ，自动加入游戏  ，派发一个加入游戏协议
                Log.log("有角色，自动登入游戏！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");

                Dictionary obj = new Dictionary();

                obj["roleName"] = campVO.roleList[0].roleName;

                obj["roleId"] = campVO.roleList[0].roleId;

                obj["campId"] = campVO.roleList[0].camp;

                // The line is always 1 here, regardless of which line the looked-up address
                // belongs to.
                obj["selectLine"]=1;

                Dictionary data2 = new Dictionary();

                // The role's jionServer value is used directly as the campDic key, so it has to
                // match a "camp:line" key built above. The ip and port of that entry travel with
                // the join request.
                obj["ip"] = ((Dictionary)campVO.campDic[campVO.roleList[0].jionServer])["ip"];

                obj["port"] = ((Dictionary)campVO.campDic[campVO.roleList[0].jionServer])["port"];
                NetFacade.GetInstance().SendNotification(NetFacadeCMD.JIARUGAME_C,obj);

            }
           
            
           

        }

    }

}
