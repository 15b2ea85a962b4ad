/*
 * Decodes a two-level structure: an int count of damubiaoVO entries, each an id, three flags and
 * an int count of its own xiaomubiaoVO children, which are read right after their parent.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;

public class MuBiaoInfoVO : IEntity
{
    public int damubiaoNum;
    public List<damubiaoVO> damubiaoInfo = new List<damubiaoVO>(); 

	public MuBiaoInfoVO(){}

	public void bytesRead (IByteBuffer data){
        damubiaoNum = data.readInt();
        for (int i = 0; i < damubiaoNum; i++)
        {
            damubiaoVO vo = new damubiaoVO();
            vo.id = data.readInt();
            vo.isDone = data.readBoolean();
            vo.isOpen = data.readBoolean();
            vo.isGet = data.readBoolean();
            vo.xiaomubiaoNum = data.readInt();
            // The parent is added before its children are read; this works because the list holds
            // a reference and the children are appended to that same object.
            damubiaoInfo.Add(vo);
            for (int j = 0; j < vo.xiaomubiaoNum; j++)
            {
                xiaomubiaoVO xiaovo = new xiaomubiaoVO();
                xiaovo.id = data.readInt();   
                xiaovo.isDone = data.readBoolean();
                vo.xiaomubiaoInfo.Add(xiaovo);
            }
        }
	}

	public void bytesWrite (IByteBuffer data){
	}
}

public class damubiaoVO
{
    public int id;
    public bool isDone;
    public bool isOpen;
    public bool isGet;
    public int xiaomubiaoNum;
    public List<xiaomubiaoVO> xiaomubiaoInfo = new List<xiaomubiaoVO>(); 
}

public class xiaomubiaoVO
{
    public int id;
    public bool isDone;
}
