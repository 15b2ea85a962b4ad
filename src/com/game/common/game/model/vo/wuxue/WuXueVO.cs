/// <summary>
/// 武学数据
/// </summary>
namespace com.game.common.game.model.vo.wuxue
{
    using global::game.model.vo;

    public class WuXueVO : IEntity
    {
        public int Id;   //武学ID
        public long loc; //佩戴位置
        public int level;//武学等级
        public int shenjia;//武学身价
        public int zhanzhenqi;//战阵气加成


        public WuXueVO()
        {

        }
        /// <summary>
        /// Reads only id, an eight-byte location and a short level, in that order. shenjia and
        /// zhanzhenqi are not filled here and keep their default of zero.
        /// </summary>
        public void bytesRead(com.game.net.IByteBuffer data)
        {
            Id = data.readInt();
            loc = data.readLong();
            level = data.readShort();
        }
        public void bytesWrite(com.game.net.IByteBuffer data)
        {
        }
    }
}
