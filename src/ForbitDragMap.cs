/*
 * Holds GuanQiaManager.isForbitDrag true exactly while this component is enabled.
 */
using UnityEngine;

public class ForbitDragMap : MonoBehaviour {

    void OnEnable()
    {
        GuanQiaManager.isForbitDrag = true;
    }
    void OnDisable()
    {
        GuanQiaManager.isForbitDrag = false;
    }
}
