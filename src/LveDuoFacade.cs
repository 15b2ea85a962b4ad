/*
 * Four notification name strings for the LveDuo feature, each matching its constant name exactly.
 */
using UnityEngine;

public class LveDuoFacade
{
	public const string Get_SuiPianInfo = "Get_SuiPianInfo";
	public const string Get_LveDuoRoleslist = "Get_LveDuoRoleslist";
	public const string SuiPian_HeCheng = "SuiPian_HeCheng";
	public const string FanPaiZi = "FanPaiZi";
}
