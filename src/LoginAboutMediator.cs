using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.facade.login;

/// <summary>
/// Login-side mediator on the first-disciple facade: a new player who has no disciple yet gets
/// the choice of the first one on the create screen.
/// </summary>
public class LoginAboutMediator : Mediator
{
    public new const string NAME = "LoginAboutMediator";

    public LoginAboutMediator()
    {
        m_mediatorName = NAME;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add(LoginFacadeCMD.SELECTFIRSTDISCIPLE);
            return list;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        if (notification.Name == LoginFacadeCMD.SELECTFIRSTDISCIPLE)
        {
            // The body holds the disciples offered, in the order the server sent them.
            DiZiData[] offered = (DiZiData[])notification.Body;
            Loading.Instance.isLoading(false);
            // A player who logged in with an existing role still sees the login screen; one who
            // has just created the role is already on the create screen.
            if (CreatPlayerUI.Instance == null)
            {
                GUIManage.Instance.ShowLayer(0);
            }
            CreatPlayerUI.Instance.ChangeToSelectDisciple(offered);
        }
    }
}
