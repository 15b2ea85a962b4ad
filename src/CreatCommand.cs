/*
 * Runs on execution: shows UI layer 0, hides the loading view and calls ChangeToCreateShool on the
 * Create-tagged CreatPlayerUI.
 */
using UnityEngine;
using PureMVC.Interfaces;
using game.controller;

public class CreatCommand : GameBaseCommand {
	public override void Execute(INotification notification)
	{
		GUIManage.Instance.ShowLayer(0);
        LoadingControler.getSelf().showSelf(false);
        GameObject.FindWithTag("Create").GetComponent<CreatPlayerUI>().ChangeToCreateShool();
	}
}
