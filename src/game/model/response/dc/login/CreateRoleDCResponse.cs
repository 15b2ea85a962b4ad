/*
 * Handles the reply to creating a role. The new hero is parsed and added to the shared role list.
 * A join request is then sent for the camp and line the server assigned.
 */
namespace game.model.response.dc.login
{
    using com.game.net;
    using game.facade;
    using game.facade.net;
    using game.log;
    using game.model.proxy;
    using game.model.proxy.roles;
    using game.model.vo.HeroPlayer;
    using game.model.vo.login;
    using game.util;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;

    public class CreateRoleDCResponse : BaseResponse
    {
        private int selectLine = 1;

        public CreateRoleDCResponse(int selectLine = 1)
        {
            this.selectLine = selectLine;
        }

        public override void onFault(IByteBuffer data)
        {
            LanguageData _re = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(_re);
        }

        public override void onSuccess(IByteBuffer data)
        {
            // Assumes ROLES_LIST is already registered on the data facade with a CampInfoVO as its
            // data; the casts below depend on it.
            RolesProxy _rolesl = (RolesProxy)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.ROLES_LIST);
            HeroPlayerVO hero = new HeroPlayerVO();
            hero.bytesRead(data);
            hero.value = true;
            CampInfoVO _share = (CampInfoVO)_rolesl.getData();
            _share.roleList.push(hero);
            _rolesl.setData(_share);
            Dictionary _obj = new Dictionary();
            Log.log(new object[] { "create back hero jionServer:" + hero.jionServer });
            // jionServer has the form camp:line; for example, 3:2 gives campId 3 and selectLine 2.
            // A value with no colon or with non-numeric parts throws here.
            string[] _jionServerArr = hero.jionServer.Split(new char[] { ':' });
            int _campeId = Convert.ToInt32(_jionServerArr[0]);
            int _selectLine = Convert.ToInt32(_jionServerArr[1]);
            _obj["campId"] = _campeId;
            _obj["roleName"] = hero.roleName;
            _obj["selectLine"] = _selectLine;
            _obj["roleId"] = hero.roleId;
            INotifier _notifier = Facade.GetInstance(GameFacade.NET_FACADE);
            _notifier.SendNotification(NetFacadeCMD.JIARUGAME_C, _obj);
        }
    }
}
