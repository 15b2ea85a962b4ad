/*
 * Each frame, orbits this object around targetPos about world up, at rotSpeed degrees per second.
 */
using UnityEngine;
using System;

[Serializable()]
public partial class RotationTarget : MonoBehaviour {
	public virtual void Update()
	{
		transform.RotateAround(targetPos, Vector3.up, rotSpeed * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
