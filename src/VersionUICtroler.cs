/*
 * Fills the version dialog's title, message and button labels by child path and runs whatever
 * button action showtip assigns.
 */
using UnityEngine;
using System;


public class VersionUICtroler : MonoBehaviour
{
	public UILabel dangqianbanben;
	public UILabel zuixinbanben;
	public Action GETtheNewestVersionAction;
	/// <summary>
	/// Requires children Label1, Label2 and button/Label in the dialog prefab.
	/// </summary>
	public void setTitle(string title,string message,string buttonStr)
	{
		transform.FindChild("Label1").GetComponent<UILabel>().text=title;
		transform.FindChild("Label2").GetComponent<UILabel>().text=message;
		transform.FindChild("button/Label").GetComponent<UILabel>().text=buttonStr;
	}

	private void close()
	{
		Debug_our.LogError("退出游戏");
		Application.Quit();
	}

	private void GETtheNewestVersion()
	{
		if(GETtheNewestVersionAction!=null)
		{
			GETtheNewestVersionAction();
		}
	}
}
