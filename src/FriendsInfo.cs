/*
 * Three buffer-backed records, each with a bytesRead that pulls its fields in a fixed order and a
 * bytesWrite that writes nothing. FriendsInfo reads one message with type and status,
 * FriendsInfoItem reads one roleId, name and level row and logs three of its fields, and
 * FriendsMsgInfo reads a sender flag, text and time.
 */
using game.model.vo;
using com.game.net;
using game.log;
public class FriendsInfo:IEntity
{
	public int messageId;
	public string Context;
	public long time;
	public int type;
	public int status;
	public FriendsInfo ()
	{
	
	}
	
	public void bytesRead (IByteBuffer data)
	{
		messageId = data.readInt();
		Context = data.readUTF();
		time = data.readLong();
		// type and status are each read with readByte, so the sender writes one byte for each
		// rather than a four-byte int.
		type = data.readByte();
		status = data.readByte();
	}
	
	public void bytesWrite (IByteBuffer data)
	{
	}
}

public class FriendsInfoItem:IEntity
{
	public int roleId;
	public string name;
	public int level;
	public int vip_level;
	public int msg_count;
	public FriendsInfoItem ()
	{
	
	}
	
	public void bytesRead (IByteBuffer data)
	{
		roleId = data.readInt();
		Log.log("_dll_______________roleId:"+roleId);
		name = data.readUTF();

		Log.log("_dll_______________name:"+name);
		level = data.readInt();
		vip_level = data.readInt();
		msg_count = data.readInt();


		Log.log("_dll_______________msg_count:"+msg_count);

	}
	public void bytesWrite (IByteBuffer data)
	{
	}
}

public class FriendsMsgInfo:IEntity
{
	public bool bMeSend;
	public string sContents;
	public long lTime;
	public FriendsMsgInfo ()
	{
	
	}
	
	public void bytesRead (IByteBuffer data)
	{
		bMeSend = data.readBoolean();
		sContents = data.readUTF();
		lTime = data.readLong();
	}

	public void bytesWrite (IByteBuffer data)
	{
	}
}
