/// <summary>
/// Record built by LveDuoInfoVO.readSuiPianInfo, which sizes SuiPianNumber from HeChengNeedNumber.
/// </summary>
public class SuiPianItem
{
    public int SuiPianType;
    public int SuiPianId;
    public long removeTime;
    public int enableCreateNumber;
    public int HeChengNeedNumber;
    public int[] SuiPianNumber;
    public SuiPianItem()
    {
    }
} 
