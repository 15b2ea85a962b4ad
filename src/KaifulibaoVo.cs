/*
 * Holds one decoded entry and its items; state comes from a cast of a raw byte, so values other
 * than 0, 1 and 2 are kept as unnamed enum values.
 */
using System.Collections.Generic;

public class KaifulibaoVo
{
    // 领取状态
    public enum LibaoState
    {
        NO_GET = 0,
        HAS_GET = 1,
        CAN_GET = 2
    }

    public int date;    //时间
    public LibaoState state;    //领取状态
    public List<LibaoItemVo> libaoItems = new List<LibaoItemVo>();
}

public class LibaoItemVo
{
    public int itemId;  // 道具id
    public int itemNum; // 道具数量
}
