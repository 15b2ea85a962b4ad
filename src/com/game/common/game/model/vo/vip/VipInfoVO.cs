/*
 * Decodes a byte, four ints and a closing byte into the fields in their declared order; bytesWrite
 * writes nothing.
 */
using game.model.vo;
using com.game.net;
using System.Xml.Serialization;

namespace com.game.common.game.model.vo.vip
{
    public class VipInfoVO : global::game.model.vo.IEntity
    {
        public int viplevel;
        public int goldadd;
        public int boxid;
        public int boxYuanJia;
        public int boxTeJia;
        public int giftStatus;

        public VipInfoVO() { }

        public void bytesRead(IByteBuffer data)
        {
            viplevel = data.readByte();
            goldadd = data.readInt();
            boxid = data.readInt();
            boxYuanJia = data.readInt();
            boxTeJia = data.readInt();
			// giftStatus is read last as a byte, after the four int values.
			giftStatus = data.readByte();
        }

        public void bytesWrite(IByteBuffer data)
        {
        }
    }
}
