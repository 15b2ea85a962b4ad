/*
 * Decodes a byte count of KaifulibaoVo entries from an IByteBuffer, each with a date int, a state
 * byte and a nested byte-counted list of item id and count int pairs; bytesWrite sends nothing.
 */
using com.game.net;
using System.Collections.Generic;
using game.model.vo;


public class KaifulibaoInfoVO : IEntity
{
    public int libaoNum;    // 礼包数量
    public List<KaifulibaoVo> kaifulibaoInfo = new List<KaifulibaoVo>();

	public KaifulibaoInfoVO(){}

	public void bytesRead (IByteBuffer data){
        libaoNum = data.readByte();
        for (int i = 0; i < libaoNum; i++)
        {
            KaifulibaoVo vo = new KaifulibaoVo();
            vo.date = data.readInt();
            vo.state = (KaifulibaoVo.LibaoState)data.readByte();
            // The item count is read once when the loop starts; e.g. a count of 2 consumes four
            // ints after it.
            for (int j = data.readByte(), k = 0; k < j; k++)
            {
                LibaoItemVo itemVo = new LibaoItemVo();
                itemVo.itemId = data.readInt();
                itemVo.itemNum = data.readInt();
                vo.libaoItems.Add(itemVo);
            }
            kaifulibaoInfo.Add(vo);
        }
	}

	public void bytesWrite (IByteBuffer data){
	}

}
