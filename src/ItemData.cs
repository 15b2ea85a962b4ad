using UnityEngine;

/// <summary>
/// Marks a list cell with the position of the entry it shows in its list.
/// </summary>
public class ItemData : MonoBehaviour
{
    public int index;
}
