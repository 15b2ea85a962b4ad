// Stand-in for the weapon trail plugin's AnimationController: it drives the trails added to it
// along the character's animation. Nothing is animated; it keeps the list.
using System.Collections.Generic;
using UnityEngine;

public class AnimationController : MonoBehaviour
{
	private List<WeaponTrail> trails = new List<WeaponTrail>();

	public void AddTrail(WeaponTrail trail)
	{
		trails.Add(trail);
	}
}
