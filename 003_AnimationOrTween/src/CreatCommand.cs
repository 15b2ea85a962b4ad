using UnityEngine;
using PureMVC.Interfaces;
using game.controller;

public class CreatCommand : GameBaseCommand {
	public override void Execute(INotification notification)
	{
		GUIManage.Instance.ShowLayer(0);
        LoadingControl.Instance.Hide();
        GameObject.FindWithTag("Create").GetComponent<CreatPlayerUI>().ChangeToCreateShool();
	}
}
