/*
 * Fills id and lv from two ints and currentExp from a long, read in that order; bytesWrite writes
 * nothing.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;
using game.log;
public class ChongWuVO : IEntity 
{
	public int id;
	public int lv;
	public long currentExp;

	public ChongWuVO(){}

	public void bytesRead (IByteBuffer data)
	{
		id = data.readInt ();
		lv = data.readInt ();
		currentExp = data.readLong ();
	}
	public void bytesWrite(IByteBuffer data){}
}
