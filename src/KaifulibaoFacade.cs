/*
 * Holds two notification name strings, each equal to its constant's name.
 */
using UnityEngine;

public class KaifulibaoFacade
{
	public const string GET_KAIFULIBAODATA = "GET_KAIFULIBAODATA";
	public const string GET_KAIFULIBAOAWARD = "GET_KAIFULIBAOAWARD";
}
