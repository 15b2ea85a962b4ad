/*
 * Reads messageId, Context, time and two boolean flags from a buffer in that fixed order;
 * bytesWrite leaves the buffer untouched.
 */
using game.model.vo;
using com.game.net;
using game.log;
public class EnYuanSystemInfo:IEntity
{
	public int messageId;
	public string Context;
	public long time;
	public bool isHas;
	public bool isGet;
	public EnYuanSystemInfo ()
	{

	}
	
	public void bytesRead(IByteBuffer data)
	{
		messageId = data.readInt();
		Context = data.readUTF();
		time = data.readLong();
		isHas = data.readBoolean();
		isGet = data.readBoolean();
	}
	
	public void bytesWrite (IByteBuffer data)
	{
	}

}
