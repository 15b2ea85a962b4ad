using UnityEngine;

// Trails are split into sections to keep old sections
// and create new ones which simplifies rendering and fading
internal class TronTrailSection
{
    public Vector3 point;
    public Vector3 upDir;
    // when this trail section was created
    public float time;

    public TronTrailSection()
    {
    }

    /// <summary>
    /// This constructor leaves upDir at Vector3.zero.
    /// </summary>
    public TronTrailSection(Vector3 p, float t)
    {
        point = p;
        time = t;
    }
};
