using UnityEngine;

public partial class RotationTarget
{
    /// <summary>
    /// The point the object circles around the vertical axis.
    /// </summary>
    public Vector3 targetPos;

    /// <summary>
    /// Degrees per second.
    /// </summary>
    public float rotSpeed;
}
