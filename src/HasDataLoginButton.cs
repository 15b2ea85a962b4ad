/*
 * Sends the stored player name and password to the login controller found by the Login tag.
 */
using UnityEngine;

public class HasDataLoginButton : MonoBehaviour {

	public UILabel usename;
	public UILabel password;
	public void Login()
	{
		GameObject.FindWithTag ("Login").GetComponent<LoginAboutControl>().SendToLogin (DataManager.PlayerName, DataManager.PlayerPwd);
	}
}
