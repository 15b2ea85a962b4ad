/*
 * Holds the two notification name strings for the ChongWu feature.
 */
using UnityEngine;

public class ChongWuFacade
{
	public const string Get_ChongWuData = "Get_ChongWuData";
	public const string Feed_ChongWuData = "Feed_ChongWuData";
}
