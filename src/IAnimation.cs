/*
 * Interface with update, end and isEnd, grouped in a region.
 */
using UnityEngine;

public interface IAnimation
{
	#region definition
	void update();
	void end();
	bool isEnd();
	#endregion
}
