/*
 * MonoBehaviour whose only member is an empty Start, so it does nothing.
 */
using UnityEngine;

public class BuZuChongZhi : MonoBehaviour
{
	void Start ()
	{
	
	}
}
