/*
 * Compares battle roles by floored absolute local z, so smaller depth sorts first.
 */
using System.Collections;
using UnityEngine;

	internal class JuezhanCompare : IComparer
	{
		public int Compare(object x, object y)
		{
			// Z values -2.3 and 2.9 both floor to 2, so they compare equal.
			return Mathf.FloorToInt(Mathf.Abs(((BattleRole)x).battleRole.transform.localPosition.z)) - Mathf.FloorToInt(Mathf.Abs(((BattleRole)y).battleRole.transform.localPosition.z));
		}
	}
