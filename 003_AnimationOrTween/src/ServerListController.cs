using PureMVC.Interfaces;
using game.controller;
using game.model.proxy;
using UnityEngine;
using game.facade;
using game.model.proxy.role;
using game.model.vo;
using com.game.module.role;
using game.model.proxy.txts;
using game.convert;
using game.constants;
using game.module.role.ui;
using COMMON.OMBAT_PARAMETER;
using game.util;
using com.game.common.game.model.vo.system;
using com.game.module.roleCreate;


public class ServerListController : GameBaseCommand
{
    /// <summary>
    /// The list is kept in a field so that callback can pass it to the login UI later.
    /// </summary>
    private ArryList<ServerList> al;
    public override void Execute(INotification notification)
    {
        // The notification body must be an ArryList<ServerList>.
        al = (ArryList<ServerList>)notification.Body;
		GameObject o=GameObject.Find ("UI Root (2D)/Camera/Anchor/UI/dengluUI");
		o.GetComponent<LoginAboutControl>().showNone();
        MainUICtroler.instance.ShowCG(al);
    }
    void callback()
    {
		// This reads al, so it has effect only after Execute has stored a list.
		GameObject o=GameObject.Find ("UI Root (2D)/Camera/Anchor/UI/dengluUI");
		o.GetComponent<LoginAboutControl>().ChangeToServerList(al);
    }
}
