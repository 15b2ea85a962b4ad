/*
 * Decodes a boss status message whose layout depends on isOpen.
 */
using game.model.vo;
using com.game.net;

public class QyBuBaiInfo : IEntity
{
	public int BossID;
	public int BossYuanshen;
	public bool isOpen;
	public string name;
	public int yuanshen;
	public int NextTimes;
	public long nowHp;
	public long maxHp;
	public int times;
	public int num;
	public bool isIn;

	public QyBuBaiInfo()
	{
	}
	public void bytesRead(IByteBuffer data) 
	{
		BossID = data.readInt();
		BossYuanshen = data.readInt();
		isOpen= data.readBoolean();
		// When closed, only name, yuanshen and NextTimes follow; when open, HP, times, num and
		// isIn follow instead. Fields of the branch not taken keep their previous or default
		// values.
		if(!isOpen){
			name = data.readUTF();
			yuanshen = data.readInt();
			NextTimes = data.readInt();
		}else{
			nowHp = data.readLong();
			maxHp = data.readLong();
			times = data.readInt();
			num = data.readInt();
			isIn = data.readBoolean();
		}
		
	}
		
		
	public void bytesWrite(IByteBuffer data)
	{
		
	}
}
