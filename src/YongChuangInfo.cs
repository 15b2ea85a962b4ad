/*
 * Fills a progress record from a server byte buffer. bytesRead takes the fixed-width counters and
 * then the current attribute list. bytesReadForChuang separately reads the selectable attributes
 * and then the level list. Each list is rebuilt on every read, so earlier entries are dropped.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;
using game.log;
using game.util;

public class YongChuangInfo : IEntity
{
	public int yiChuang;
	public int maxChuang;
	public int maxYiChuang;//已闯过的最高层
	public int maxStar;
	public List<Dictionary> nowAddAttr;
	public List<ChuangGuanQia> guanQia;
	public int nowStar;
	public int shengYuStar;
	public int nowGuanQian;
	public int shengYuGetAward;
	public int shengYuGetAttr;
	public List<Dictionary> addAttr;
	public int paiMing;

	public YongChuangInfo()
	{
	}
	#region IEntity 成员
	
	public void bytesRead(IByteBuffer data)
	{
		bytesReadForBase (data);
		bytesReadForAttr (data);
	}
    /// <summary>
    /// Field order and widths must match the server's layout exactly: two bytes, then five shorts,
    /// then two bytes, then one int.
    /// </summary>
    public void bytesReadForBase(IByteBuffer data){
        yiChuang = data.readByte ();
        maxChuang = data.readByte ();
        maxYiChuang = data.readShort ();
        maxStar = data.readShort ();
        nowStar = data.readShort ();
        shengYuStar = data.readShort ();
        nowGuanQian = data.readShort ();
        shengYuGetAward = data.readByte ();
        shengYuGetAttr = data.readByte ();
        paiMing = data.readInt ();
    }
    public void bytesReadForAttr(IByteBuffer data){

        // A one-byte count comes before the entries, and each entry is two UTF strings stored
        // under name and data.
        int nowNum = data.readByte ();
		nowAddAttr = new List<Dictionary> ();

        for (int i = 0; i < nowNum; i++) {
            Dictionary attr = new Dictionary ();
            attr ["name"] = data.readUTF ();
            attr ["data"] = data.readUTF ();
            nowAddAttr.Add (attr);
        }
    }

    /// <summary>
    /// The selectable attributes are read first, so the level list starts right after them in the
    /// buffer. Each level is a byte index, a short id and an int diZiId.
    /// </summary>
    public void bytesReadForChuang(IByteBuffer data){
        bytesReadForSelectAttr(data);
        

        int num = data.readByte ();
        Log.log ("num:" + num);
        guanQia = new List<ChuangGuanQia> ();
        for (int i = 0; i < num; i++) {
            ChuangGuanQia vo = new ChuangGuanQia();
            vo.index = data.readByte();
            vo.id = data.readShort();
            vo.diZiId = data.readInt();
            guanQia.Add(vo);
        }
    }
    public void bytesReadForSelectAttr(IByteBuffer data){
        int num = data.readByte();
        addAttr = new List<Dictionary> ();
        Log.log ("num:" + num);
        for (int i = 0; i < num; i++) {
            Dictionary attr = new Dictionary ();
            // Unlike bytesReadForAttr, each entry here carries a leading byte, stored under index.
            attr ["index"] = data.readByte ();
            attr ["name"] = data.readUTF ();
            attr ["data"] = data.readUTF ();
            addAttr.Add (attr);
        }
    }
	public void bytesWrite(IByteBuffer data)
	{
	}
	#endregion
}
