/*
 * Holds progress for one large stage: an int id, then three unsigned-byte star counts, read in
 * that fixed wire order. All fields stay -1 until bytesRead runs, and bytesWrite is empty.
 */
using game.model.vo;
using com.game.net;

public class GuanQiaJinDuVo:IEntity
{
    /*大关卡ID*/
	public int DaGuanID=-1;
	
	/*普通难度所获得的星星数*/
	public int PutongStarsNumbers=-1;
	
	/*高手难度所获得的星星数*/
	public int GaoshouStarsNumbers=-1;
	
	/*宗师难度所获得的星星数*/
	public int ZongShiStarsNumbers=-1;
	public GuanQiaJinDuVo()
	{
	}
	public void bytesRead (IByteBuffer data)
	{
		DaGuanID=data.readInt();
		PutongStarsNumbers=data.readUnsignedByte();
		GaoshouStarsNumbers=data.readUnsignedByte();
		ZongShiStarsNumbers=data.readUnsignedByte();
	}
	public void bytesWrite (IByteBuffer data)
	{
	}
}
