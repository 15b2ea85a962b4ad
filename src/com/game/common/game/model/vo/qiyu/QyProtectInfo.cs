/*
 * Decodes two bytes and then two id and count pairs of ints, in that order, into the fields;
 * bytesWrite sends nothing.
 */
using game.model.vo;
using com.game.net;

namespace com.game.common.game.model.vo.qiyu
{
    public class QyProtectInfo : global::game.model.vo.IEntity
    {
        public int state;
        public int driveNum;
        public int WuPinID1;
        public int num1;
        public int WuPinID2;
        public int num2;
        public QyProtectInfo() { }

        public void bytesRead(IByteBuffer data)
        {
            // state and driveNum are each read with readByte, unlike the four int reads after
            // them.
            state = data.readByte();
            driveNum = data.readByte();
            WuPinID1 = data.readInt();
            num1 = data.readInt();
            WuPinID2 = data.readInt();
            num2 = data.readInt();
        }

        public void bytesWrite(IByteBuffer data) { }
    }
}
