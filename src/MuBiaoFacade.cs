/*
 * Three notification name strings, each value identical to its constant name.
 */
using UnityEngine;

public class MuBiaoFacade
{
	public const string GET_MUBIAODATA = "GET_MUBIAODATA";
	public const string GET_MUBIAOAWARD = "GET_MUBIAOAWARD";
	public const string ISSHOWTUBIAO = "ISSHOWTUBIAO";
}
