/*
 * Connects this Unity component to native iOS functions linked into the app binary. Awake must run
 * before anything else: it sets the static Instance and passes the GameObject name to the native
 * init. Login starts native login, and a token arriving in LoginSuccessCallback is forwarded to
 * the game's SDK login coroutine. Purchase and OnRoleLevelUp read order and character data from
 * game state and pass it all to native code as strings.
 */
using System;
using System.Runtime.InteropServices;
using game.model.vo;
using game.model.vo.goods;
using UnityEngine;

public class IxbeRoiOS : MonoBehaviour
{
	public enum platformChildTypes
	{
		RenZheChuanShuo,
		RenZheDaLuanDou
	}

	private static Action logoutAction;

	[DllImport("__Internal")]
	private static extern void XcodeInit(string UnityObjectName);

	[DllImport("__Internal")]
	private static extern void XcodeLogin();

	[DllImport("__Internal")]
	private static extern void XcodePurchase(string rmb, string productID, string productName, string charID, string serverID, string info, string cpOrderID);

	[DllImport("__Internal")]
	private static extern void XcodeSubmitRoleInfo(string serverID, string serverName, string charID, string roleName, string roleLevel, string roleTime);

	[DllImport("__Internal")]
	private static extern string XcodeBundleID();

	private void Awake()
	{
		IxbeRoiOS.Instance = this;
		// Registers the GameObject's name rather than the component, so renaming the object
		// changes what the native side receives.
		IxbeRoiOS.XcodeInit(base.name);
	}

	public string GetBundleID()
	{
		string text = IxbeRoiOS.XcodeBundleID();
		Debug.Log("GetBundleID-->" + text);
		return text;
	}

	public void Login()
	{
		IxbeRoiOS.XcodeLogin();
	}

	public void LoginSuccessCallback(string token)
	{
		Debug.Log("LoginSuccessCallback");
		// The coroutine runs on this component, so it stops if this object is disabled or
		// destroyed; the arguments are "0" followed by the token.
		base.StartCoroutine(LoginController.ExecuteSDKLogin(new object[]
		{
			"0",
			token
		}));
	}

	public void LogoutSuccessCallback(string x)
	{
		// The login panel is reset for a fresh login only when it exists and is active.
		if (LoginAboutControl.instance != null && LoginAboutControl.instance.gameObject.activeSelf)
		{
			LoginAboutControl.instance.openAgainLogin(true);
		}
		// The UICamera is re-enabled before backToLogin runs; the action is handed to StopEarlyer
		// when that instance exists, and otherwise runs immediately.
		Action action = delegate()
		{
			UICamera uicamera = NGUITools.FindInParents<UICamera>(GUIManage.Instance.gameObject);
			uicamera.gameObject.SetActive(true);
			GUIManage.Instance.backToLogin();
		};
		if (autosiziForDonghua.Instance != null)
		{
			autosiziForDonghua.Instance.StopEarlyer(action);
		}
		else
		{
			action();
		}
	}

	public void Purchase(params object[] args)
	{
		// A null or non-SC_ChongZhiVO first argument does nothing, but an empty args array throws.
		bool flag = args[0] is SC_ChongZhiVO;
		if (flag)
		{
			SC_ChongZhiVO sc_ChongZhiVO = args[0] as SC_ChongZhiVO;
			Debug.LogError(string.Concat(new string[]
			{
				"Purchase --> dingdanNum:",
				sc_ChongZhiVO.dingdanNum,
				";  goodIdStr:",
				sc_ChongZhiVO.goodIdStr,
				";  xianJiaNumStr:",
				sc_ChongZhiVO.xianJiaNumStr
			}));
			// The price string goes in as rmb, the order number as cpOrderID, and info is always
			// the literal "callBack".
			IxbeRoiOS.XcodePurchase(sc_ChongZhiVO.xianJiaNumStr, sc_ChongZhiVO.goodIdStr, sc_ChongZhiVO.goodName, KindUtil.GetHeroInfo().id.ToString(), DataManager.PlayerServerID, "callBack", sc_ChongZhiVO.dingdanNum);
		}
	}

	public void OnRoleLevelUp(params object[] args)
	{
		// The role name comes from campName and the level from campLv.
		IxbeRoiOS.XcodeSubmitRoleInfo(DataManager.PlayerServerID, DataManager.PlayerServerName, KindUtil.GetHeroInfo().id.ToString(), KindUtil.GetHeroInfo().campName, KindUtil.GetHeroInfo().campLv.ToString(), "roleCreatTime");
	}

	/// <summary>
	/// Stays null until Awake runs.
	/// </summary>
	public static IxbeRoiOS Instance = null;
}
