/// <summary>
/// Plain record filled by LveDuoRolesVO.bytesRead, which sizes diziID from diziNumber.
/// </summary>
public class RolesInfo
{
    public int roleId;
    public string nickName;
    public int level;
    public int diziNumber;
    public int[] diziID; 
    public RolesInfo()
    {
    }
}
