/*
 * Notification name strings for the LunJian feature, each value spelled exactly like its constant
 * name, with the KUAFU variants grouped after the 跨服 note.
 */
using UnityEngine;

public class LunJianFacade
{
	public const string UPDATE_PLAYER = "UPDATE_PLAYER";
	
	public const string SET_PAIMING_DATA = "SET_PAIMING_DATA";
	public const string VIEW_DIZI_INFO = "VIEW_DIZI_INFO";
	public const string AWARD_BACK = "AWARD_BACK";
	public const string REFRESH_HONOR = "REFRESH_HONOR";
	public const string REFRESH_LUNJIAN_COUNT = "REFRESH_LUNJIAN_COUNT";
	public const string REFRESH_LUNJIAN_ZHENGBA = "REFRESH_LUNJIAN_ZHENGBA";
	public const string ENTER_KUAFU_STATE = "ENTER_KUAFU_STATE";
	
	//跨服
	
	public const string KUAFU_UPDATE_PLAYER = "KUAFU_UPDATE_PLAYER";
	
	/// <summary>
	/// KUAFU_PAIMING_DATA has no SET_ prefix, unlike SET_PAIMING_DATA, so it must be matched by
	/// this exact string.
	/// </summary>
	public const string KUAFU_PAIMING_DATA = "KUAFU_PAIMING_DATA";
	public const string REFRESH_KUAFULUNJIAN_COUNT = "REFRESH_KUAFULUNJIAN_COUNT";
}
