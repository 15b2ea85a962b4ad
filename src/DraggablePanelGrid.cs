/*
 * Snaps a draggable panel to whole grid cells once dragging stops. Start takes over the panel's
 * drag-finished callback, and every second callback runs Center, which rounds the panel's local
 * position to the nearest multiple of the cell size along the grid's axis.
 */
using UnityEngine;

[AddComponentMenu("Quaroren/UI/DraggablePanel Grid")]
public class DraggablePanelGrid : MonoBehaviour
{
    public enum GridEffect
    {
        None,//无效果
        Center,  //每次拖拉结束回归中心
    }
    public GridEffect gridEffect = GridEffect.None;

    public UIDraggablePanel draggablePanel;

    UIDraggablePanel.OnDragFinished dragFinished;

    public UIGrid grid;

    UIGrid.Arrangement arrangement;

    bool lateUpdateDragFinished = false;

    float positionIndex = 240;
    int index;
    Vector3 draggablePanelV3 = Vector3.zero;
    // Use this for initialization
    void Start()
    {
        dragFinished += DragFinished;
        // Plain assignment replaces any handlers already on onDragFinished.
        draggablePanel.onDragFinished = dragFinished;
        arrangement = grid.arrangement;
        // Cell size along the scroll axis.
        positionIndex = (arrangement == UIGrid.Arrangement.Horizontal) ? grid.cellWidth :  grid.cellHeight;
    }

    void DragFinished()
    { 
        if (gridEffect == GridEffect.None)
            return;
        if (!lateUpdateDragFinished)
        {
            lateUpdateDragFinished = true;
        }
        else
        {
            lateUpdateDragFinished = false; 
             
            Center();
        }
    }
    void Center()
    {
        if (draggablePanel == null || lateUpdateDragFinished) return;
        draggablePanelV3 = draggablePanel.transform.localPosition;
        if (arrangement == UIGrid.Arrangement.Horizontal)
        {
            // Rounds to the nearest cell: x -370 with 240-wide cells is -1.54, so index -2 and x
            // becomes -480, a move of -110.
            index = int.Parse((draggablePanelV3.x / positionIndex).ToString("F0")); 
            draggablePanelV3.x =  (index) * positionIndex;
        }
        else
        {
            index = int.Parse((draggablePanelV3.y / positionIndex).ToString("F0"));
            draggablePanelV3.y = (index) * positionIndex; 
        }
        draggablePanel.MoveRelative(draggablePanelV3 - draggablePanel.transform.localPosition);
    }
     
}
