/*
 * Keeps a fixed pool of draggabelUIunits item objects under a grid and reuses them while a
 * draggable panel scrolls through a larger list of ints. Start fills the data, builds the pool,
 * works out line counts and thresholds from the grid arrangement, then attaches DragFinished to
 * the panel and updateDraggabelFunc to updateDraggabel. Every second drag-finished notification
 * reads the scrollbar value, snaps the panel to the nearest line in Center mode, and compares that
 * value with the one stored after the last move. In Tab mode, reaching an edge twice swaps to the
 * previous or next page; in Line mode, crossing a threshold shifts the shown window by
 * lineModeUpUIIndex items through the delegate.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Start uses grid, draggablePanel and target without null checks, so all three must be set before
/// it runs; the pooled items are children of grid, which is how grid.Reposition lays them out.
/// </summary>
[AddComponentMenu("Quaroren/UI/DraggablePanel Dynamic")]
/// <summary>
/// Allows dragging of the specified scroll view using a mouse or a touch.
/// This script works with both Grid as well as Table.
/// </summary>
public class DraggabelPanelDynamic : MonoBehaviour
{
    /// <summary>
    /// Cloned once per pool slot; each clone needs a child named Label holding a UILabel, or
    /// createTransforms and the update handler throw on it.
    /// </summary>
    public GameObject target;

    public UIDraggablePanel draggablePanel;

    public UIGrid grid;

    /// <summary>
    /// Copied from grid in Start; Horizontal selects cell width, the horizontal scrollbar and x
    /// movement, anything else the vertical equivalents.
    /// </summary>
    UIGrid.Arrangement arrangement;

    UIScrollBar scrollBar;

    /// <summary>
    /// Pool of item transforms; entry i is the object named Unit_i, and handlers write data into it
    /// by that index.
    /// </summary>
    List<Transform> unitS = new List<Transform>();

    /// <summary>
    /// Full data set; only a window of it sits on the pooled objects at any time.
    /// </summary>
    List<int> Datas = new List<int>();

    public DraggabelDragType draggabelDragType = DraggabelDragType.Center;

    /// <summary>
    /// Size of one cell along the scroll axis; Start replaces it with grid.cellWidth or cellHeight,
    /// so 240 only stands until then.
    /// </summary>
    float positionIndex = 240;
    /// <summary>
    /// Pool size and Tab page size; must not exceed Datas.Count, since createTransforms reads
    /// Datas[i] for each slot.
    /// </summary>
    public int draggabelUIunits = 12;  
    
    int maxTabUnit = 4; //  DraggabelUIDataType.Line 一行有几个
    /// <summary>
    /// For a vertical arrangement draggabelX is items per row and draggabelY the rows left visible;
    /// for horizontal the two roles swap.
    /// </summary>
    public int draggabelX = 4;
    public int draggabelY = 1;
    /// <summary>
    /// Line the scrollbar rests on, recomputed from scrollValue after each handled drag.
    /// </summary>
    int indexLine = 0;
    float indexScrollValue;
    /// <summary>
    /// Edge handling needs two drags in a row that end at 0 or 1, so this keeps the value from the
    /// last drag that changed it.
    /// </summary>
    float lastScrollValue = 0;

	internal int maxLine = 2; //Grid模式从Tab中直接获取
	internal int maxLineUnit = 4; //Grid模式从Tab中直接获取
	internal int maxTab = 10; //Grid
	int scrollValueMaxLine;//因draggabelX 的存在  scrollBar.scrollValue 不是 1
	/// <summary>
	/// Page p shows Datas from p * draggabelUIunits onward; valid pages run from 0 to maxTab - 1.
	/// </summary>
	int indexTab = 0; //Grid最后一标签页面
	internal int lineModeMaxLine = 10; //Line模式

	/// <summary>
	/// One past the last data index placed in the pool; starts at draggabelUIunits and moves in
	/// steps of lineModeUpUIIndex.
	/// </summary>
	int lineModeIndexLine;//Line模式刷新 从第几行开始
	int lineModeSubDraggabelUI;//Line模式固定 前面不变的数据

	public int lineModeUpUIIndex = 4;//Line模式每次向上(左)刷新多少行(列)
	/// <summary>
	/// Net count: each forward refresh adds one and each backward refresh subtracts one.
	/// </summary>
	int lineModeUp; //Line模式刷新次数

	/// <summary>
	/// A forward drag ending at or past line lineModeUpTwo, or a backward drag ending at or before
	/// lineModeUpFirst, triggers a Line refresh.
	/// </summary>
	int lineModeUpFirst;//Line模式刷新时 下边界
	int lineModeUpTwo;//Line模式刷新时 上边界
	/// <summary>
	/// Toggled by DragFinished so that only every second notification does any work.
	/// </summary>
	bool lateUpdateDragFinished = false;
    /// <summary>
    /// 彩蛋标签分切换模式  彩蛋分页长按换页模式    彩蛋标签整页切换模式  
    /// </summary>
    public enum DraggabelCaiDanType
    {
        One,//"彩蛋标签分切换模式", 
        Mush,//"彩蛋分页长按换页模式", 
    }

    public enum DraggabelDragType
    {
        None,//无效果
        Center,  //每次拖拉结束回归中心
    }

    public DraggabelCaiDanType draggabelType = DraggabelCaiDanType.One;
    public enum DraggabelUIDataType
    {
        Tab,//"以标签页的形式 改变UI的数据", 
        Line,//"以行(列)的形式 改变UI的数据"
    }
    public DraggabelUIDataType draggabelUIDataType = DraggabelUIDataType.Tab;
   
    /// <summary>
    /// start and end bound the data range, indexMode is how many pool entries to rewrite, isAdd
    /// gives the direction, and the pool list is passed by ref.
    /// </summary>
    public delegate void UpdateDraggabel(DraggabelPanelDynamic draggabelPanelDynamic,List<int> datas,bool isAdd, int start, int end, int indexMode, ref List<Transform> uiTrans);
    /// <summary>
    /// Public so other code can add handlers; Start adds updateDraggabelFunc, and every call site
    /// skips the call while this is null.
    /// </summary>
    public UpdateDraggabel updateDraggabel;
    /// <summary>
    /// Data must be filled before the pool is built, because createTransforms reads Datas.
    /// </summary>
    void Start()
    {
        DataTest();
        createTransforms();
        //更新数据
        maxTabUnit = draggabelX*draggabelY;
        indexTab = 0; 
        indexLine = 0;  
        lineModeUp = 0;
        // The pool first shows Datas[0] to Datas[draggabelUIunits - 1], so the window end starts
        // at draggabelUIunits.
        lineModeIndexLine = draggabelUIunits;
		lastScrollValue = 0;
        indexScrollValue = 0;
        arrangement = grid.arrangement;
        
        if(arrangement == UIGrid.Arrangement.Horizontal)
        {
            positionIndex = grid.cellWidth;
            scrollBar = draggablePanel.horizontalScrollBar;
            if (draggabelType == DraggabelCaiDanType.One)
            {
				// In One mode every pooled item counts as its own line.
				maxLine = draggabelUIunits;
				lineModeMaxLine = Datas.Count;
            }
            else
            {
				// Ceiling division: 12 units with draggabelY 5 gives 2 remainder 2, so 3 columns.
				maxLine = draggabelUIunits % draggabelY == 0 ? draggabelUIunits / draggabelY : draggabelUIunits / draggabelY + 1;
				lineModeMaxLine = Datas.Count % draggabelY == 0 ? Datas.Count - draggabelX / draggabelY : Datas.Count / draggabelY + 1 - draggabelX;                  
            }
			scrollValueMaxLine = maxLine-draggabelX;
        }
        else
        {
            positionIndex = grid.cellHeight;
            scrollBar = draggablePanel.verticalScrollBar;
            if (draggabelType == DraggabelCaiDanType.One)
            {
				// Ceiling of units over items per row: 12 units at 4 per row gives 3 rows, 13
				// would give 4.
				maxLine = draggabelUIunits % draggabelX == 0 ? draggabelUIunits / draggabelX : draggabelUIunits / draggabelX + 1;
				lineModeMaxLine = Datas.Count % draggabelX == 0 ? Datas.Count / draggabelX : Datas.Count / draggabelX + 1;
            }
            else
            {
				maxLine = draggabelUIunits % draggabelX == 0 ? draggabelUIunits / draggabelX : draggabelUIunits / draggabelX + 1;
				lineModeMaxLine = Datas.Count % draggabelX == 0 ? Datas.Count - draggabelY / draggabelX : Datas.Count / draggabelX + 1 - draggabelY;
            }
			scrollValueMaxLine = maxLine-draggabelY;
        }
		lineModeUpFirst = lineModeUpUIIndex;
		lineModeUpTwo = maxLine - lineModeUpUIIndex;
		lineModeSubDraggabelUI = draggabelUIunits - lineModeUpUIIndex;
        // Page count by ceiling division: 85 items at 12 per page is 7 remainder 1, so 8 pages,
        // the last showing only Datas[84].
        maxTab = Datas.Count % draggabelUIunits == 0 ? Datas.Count / draggabelUIunits : Datas.Count / draggabelUIunits + 1;
        // Uses += so handlers already on the panel are kept.
        draggablePanel.onDragFinished += DragFinished;
        updateDraggabel += updateDraggabelFunc;
        Debug_our.LogError("positionIndex:" + positionIndex + "maxLine:" + maxLine + " draggabelUIunits:" + draggabelUIunits + " maxTab:" + maxTab + " draggabelX:" + draggabelX + " draggabelY:" + draggabelY);
		Debug_our.LogError(draggabelUIDataType+"   "+draggabelDragType+"   "+draggabelType+ " maxLine:" + maxLine + " lineModeMaxLine:" + lineModeMaxLine + " lineModeUpUIIndex:" + lineModeUpUIIndex + " lineModeUpFirst:" + lineModeUpFirst + " lineModeUpTwo:" + lineModeUpTwo);
    }

    /// <summary>
    /// Clones target for each pool slot, parents it under the grid at zero offset, and labels it
    /// with the matching data value.
    /// </summary>
    void createTransforms()
    {
        for (int i = 0; i < draggabelUIunits; i++)
        {
            unitS.Add((Instantiate(target) as GameObject).transform);
            setUnit(grid.transform, unitS[i], Vector3.zero, Vector3.one, "Unit_" + i);
            unitS[i].FindChild("Label").GetComponent<UILabel>().text = Datas[i].ToString();
        }
    }

    /// <summary>
    /// Fills Datas with the 85 values 0 to 84.
    /// </summary>
    void DataTest()
    {
        for (int i = 0; i < 85; i++)
        {
            Datas.Add(i);
        }
        Debug_our.LogError("DataTest  111111111111111: " + Datas.Count);
    }
    /// <summary>
    /// The parent is set first so that the local position and scale apply relative to the grid.
    /// </summary>
    void setUnit(Transform parnet, Transform trans, Vector3 position, Vector3 scale, string name)
    {
        trans.parent = parnet;
        trans.localPosition = position;
        trans.localScale = scale;
        trans.name = name;
    }

    /// <summary>
    /// The first notification only sets the flag; the second clears it and runs DragEnd.
    /// </summary>
    void DragFinished()
    { 
        if (!lateUpdateDragFinished)
        {
            lateUpdateDragFinished = true;
        }
        else
        {
            lateUpdateDragFinished = false;
            DragEnd();
        }
    }
    void DragEnd()
    {
        if (draggablePanel == null || lateUpdateDragFinished) return;
        
        DragTypeFunction();

        DragFunctionScollBar();
    }

    void DragTypeFunction()
    {
        if (draggabelDragType == DraggabelDragType.Center)
        {
            indexScrollValue = scrollBar.scrollValue;
            indexLine = int.Parse((indexScrollValue * scrollValueMaxLine).ToString("F0")); 
            
            Vector3 vector3 = draggablePanel.transform.localPosition;
            
            if (arrangement == UIGrid.Arrangement.Horizontal)
            {
                vector3.x = -indexLine * positionIndex;
            }
            else
            {
                vector3.y = indexLine * positionIndex;
            }
            // MoveRelative takes the offset from the current position, not the target position.
            draggablePanel.MoveRelative(vector3 - draggablePanel.transform.localPosition);
        }
    }
    /// <summary>
    /// Chooses between an edge case, where the drag ends at 0 or 1 and the last move ended there
    /// too, and a plain move compared against lastScrollValue.
    /// </summary>
    void DragFunctionScollBar()
    {
        indexScrollValue = scrollBar.scrollValue;
        indexLine = int.Parse((indexScrollValue * scrollValueMaxLine).ToString("F0"));

        // Both 0 means the previous drag already ended at the start, so this one pushes past it.
        if (lastScrollValue == 0 && indexScrollValue == 0)
        {
            if (draggabelUIDataType == DraggabelUIDataType.Tab)
            {
                if (indexTab > 0)
                {
                    indexTab--;
                    if (updateDraggabel != null)
                    {
                        // Going from page 2 to page 1 passes start 12 and end 24, so the pool
                        // shows Datas[12] to Datas[23].
                        updateDraggabel(this, Datas, false, indexTab * draggabelUIunits, (indexTab + 1) * draggabelUIunits, draggabelUIunits, ref unitS);
                    }
                    TabReset();
                }
            }
            else
            { 
                LineUpUIData(false);
 
            }
            // Returning leaves lastScrollValue at 0, so another drag that ends at the start pages
            // back again.
            return;
        }
        if (indexScrollValue == 1 && lastScrollValue == 1)
        {
            if (draggabelUIDataType == DraggabelUIDataType.Tab)
            {
                // With 8 pages, indexTab stops at 7.
                if (indexTab + 1 < maxTab)
                {
                    indexTab++;
                    if (updateDraggabel != null)
                    {
                        // Page 7 passes start 84 and end 96; the handler shows Datas[84], hides
                        // the other 11 items and calls TabReset, which this branch does not call
                        // itself.
                        updateDraggabel(this, Datas, true, indexTab * draggabelUIunits, (indexTab + 1) * draggabelUIunits, draggabelUIunits, ref unitS);
                    }
                }  
            }else{ 
                LineUpUIData(true);
 
            }
            return;
        }
        if (indexScrollValue > lastScrollValue)
        {
            Debug_our.LogError("向上(左)翻行(列)  : " + indexScrollValue);
            if (draggabelUIDataType == DraggabelUIDataType.Line)
            {
                Debug_our.LogError(" indexLine:" + indexLine + " lineModeUpFirst:" + lineModeUpFirst + " lineModeUpTwo:" + lineModeUpTwo + "     " + (indexLine >= lineModeUpTwo));
                if (indexLine >= lineModeUpTwo)
                {
                    Debug_our.LogError(" Line模式更新基数 向上(左)翻行(列) ");
                    //时开始刷新此方法
                    LineUpUIData(true);
                }
            }
            // Stored only when the value changed, so the edge checks above can see two equal
            // readings in a row.
            lastScrollValue = indexScrollValue;
        }
        else if (indexScrollValue < lastScrollValue)
        {
            Debug_our.LogError("向下(右)翻行(列)  : " + indexScrollValue);
            Debug_our.LogError(" indexLine:" + indexLine + " lineModeUpFirst:" + lineModeUpFirst + " lineModeUpTwo:" + lineModeUpTwo + "    " + (indexLine <= lineModeUpFirst));
            if (indexLine <= lineModeUpFirst)
            {
                Debug_our.LogError(" Line模式更新基数 向下(右)翻行(列)  ");
                //向下(右)翻行(列)   时开始刷新此方法
                LineUpUIData(false);
            }
            lastScrollValue = indexScrollValue;
        }
    }

    /// <summary>
    /// Tab模式重置
    /// </summary>
    public void TabReset()
    {
        // Zeroing lastScrollValue makes the next drag that ends at the start count as a second
        // one, so it pages back.
        indexLine = 0;
        lastScrollValue = 0;
        indexScrollValue = 0;
        grid.Reposition();
        draggablePanel.ResetPosition();
        draggablePanel.UpdateScrollbars(true);
    }

    /// <summary>
    /// Line模式 更新基数
    /// </summary>
    void LineUpUIData(bool isAdd)
    {
        Debug_our.LogError(" Line模式 更新基数 lineModeIndexLine: " + lineModeUp + "    " + lineModeIndexLine);
        if (isAdd)
        {
            Debug_our.LogError(" Line模式 更新基数 向上(左)翻行(列) " + (lineModeIndexLine + lineModeUpUIIndex) + "     " + (Datas.Count + lineModeUpUIIndex));
            // Adding lineModeUpUIIndex to both sides cancels out, so this tests lineModeIndexLine
            // < Datas.Count: with 85 items, 84 still moves to 88, and after that the step stops.
            if (lineModeIndexLine + lineModeUpUIIndex < Datas.Count + lineModeUpUIIndex)
            {
                lineModeUp++;//向下(右)翻行(列)  
                lineModeIndexLine += lineModeUpUIIndex;
                // From 12 to 16, the call passes start 4, end 16 and count 4; the handler reads
                // Datas[12] to Datas[15] into the first four pooled items.
                if (updateDraggabel != null)
                {
                    //2015.06.03 Quaroren changed lineModeUpUIIndex -> draggabelUIunits   因修正 draggabelUIunits  UI数值错误所致
                    updateDraggabel(this, Datas, true, lineModeIndexLine - draggabelUIunits, lineModeIndexLine, lineModeUpUIIndex, ref unitS);
                }
            }
            else
            {
                Debug_our.LogError(" Line模式 更新基数 数据已经到头");
            }
        }else{
            Debug_our.LogError(" Line模式 更新基数 向下(右)翻行(列) " + lineModeIndexLine + "     " + (draggabelUIunits + lineModeUpUIIndex));
            // The window end cannot drop below draggabelUIunits: from 16 it returns to 12, then
            // stops.
            if (lineModeIndexLine >= draggabelUIunits + lineModeUpUIIndex)
            {
                lineModeUp--;
                Debug_our.LogError(" Line模式 更新基数 向下(右)翻行(列)  ");
                lineModeIndexLine -= lineModeUpUIIndex;
                // Passes isAdd false; the handler added in Start rewrites labels only when isAdd
                // is true, so with that handler alone this step only moves the counters.
                if (updateDraggabel != null)
                {
                    //2015.06.03 Quaroren changed lineModeUpUIIndex -> draggabelUIunits   因修正 draggabelUIunits  UI数值错误所致
                    updateDraggabel(this, Datas, false, lineModeIndexLine - draggabelUIunits, lineModeIndexLine, lineModeUpUIIndex, ref unitS);
                }
            }
            else
            {
                Debug_our.LogError(" Line模式 更新基数 数据已经到头");
            }
        }
        Debug_our.LogError(" Line模式 更新基数 lineModeIndexLine: " + lineModeUp);
    }

    /// <summary>
    /// In Tab mode, fills the first draggabelUINumber pooled items from start, hides those past the
    /// data and resets the panel; in Line mode, adding writes new items into the first pooled
    /// slots.
    /// </summary>
    void updateDraggabelFunc(DraggabelPanelDynamic draggabelPanelDynamic, List<int> datas, bool isAdd,int start,int end,int draggabelUINumber, ref List<Transform> uiTrans)
    {
        Debug_our.LogError(" updateDraggabelFunc 1111 "+isAdd + "   " + start + "     " + end + "   " + draggabelUINumber);
        if (draggabelPanelDynamic.draggabelUIDataType == DraggabelUIDataType.Tab)
        {
            // start equal to Datas.Count passes this check and hides every item.
            if (start <0 || datas.Count < start)
            {
                Debug_our.LogError("updateDraggabelFunc   >>>>>>>>>>>> ");
                return; 
            }
            
            for (int i = 0; i < draggabelUINumber; i++)
            {
                // Reactivates items that an earlier partial last page hid.
                if (datas.Count > i + start)
                {
                    if(!uiTrans[i].gameObject.activeSelf)
                        uiTrans[i].gameObject.SetActive(true);
                    uiTrans[i].FindChild("Label").GetComponent<UILabel>().text = datas[i + start].ToString();
                }
                else
                {
                    uiTrans[i].gameObject.SetActive(false);
                }

            }
            // Returns the panel to the start so the new page is read from its beginning.
            draggabelPanelDynamic.TabReset();
        }else if (draggabelPanelDynamic.draggabelUIDataType == DraggabelUIDataType.Line){
            if (start < 0 || datas.Count < start)
            {
                Debug_our.LogError("updateDraggabelFunc   >>>>>>>>>>>> ");
                return;
            }
            if (isAdd)
            {
                // New data begins at start plus lineModeSubDraggabelUI, which is the old window
                // end: 4 plus 8 is 12.
                int index = lineModeSubDraggabelUI;
                for (int i = 0; i < draggabelUINumber; i++)
                {
                    if (datas.Count > start+index + i)
                    {
                        if (!uiTrans[i].gameObject.activeSelf)
                            uiTrans[i].gameObject.SetActive(true);
                        uiTrans[i].FindChild("Label").GetComponent<UILabel>().text = datas[start + index + i].ToString();
                    }
                    else
                    {
                        uiTrans[i].gameObject.SetActive(false);
                    } 
                }
            }
                 
        }
    }
}
