// Stand-in for the weapon trail plugin's WeaponTrail: a fading trail drawn behind a swung weapon.
// Nothing is drawn; it keeps the times it was started with.
using UnityEngine;

public class WeaponTrail : MonoBehaviour
{
	private float timeToTweenTo;
	private float fadeOutTime;

	/// <summary>
	/// Shows the trail over timeToTweenTo seconds, fading it out over fadeOutTime.
	/// </summary>
	public void StartTrail(float timeToTweenTo, float fadeOutTime)
	{
		this.timeToTweenTo = timeToTweenTo;
		this.fadeOutTime = fadeOutTime;
	}
}
