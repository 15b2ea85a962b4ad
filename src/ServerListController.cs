/*
 * Handles a notification carrying a server list: it keeps the list, calls showNone on the login UI
 * found at a fixed scene path and passes the list to MainUICtroler.ShowCG.
 */
using PureMVC.Interfaces;
using game.controller;
using game.model.proxy;
using UnityEngine;
using game.facade;
using game.model.vo;
using game.model.proxy.txts;
using game.util;
using com.game.common.game.model.vo.system;


public class ServerListController : GameBaseCommand
{
    private ArryList<ServerList> al;
    public override void Execute(INotification notification)
    {
        al = (ArryList<ServerList>)notification.Body;
		GameObject o=GameObject.Find ("UI Root (2D)/Camera/Anchor/UI/dengluUI");
		o.GetComponent<LoginAboutControl>().showNone();
        MainUICtroler.instance.ShowCG(al);
    }
    void callback()
    {
		// Reuses the list stored by the last Execute.
		GameObject o=GameObject.Find ("UI Root (2D)/Camera/Anchor/UI/dengluUI");
		o.GetComponent<LoginAboutControl>().ChangeToServerList(al);
    }
}
