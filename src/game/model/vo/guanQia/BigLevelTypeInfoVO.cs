/*
 * Reads the isUseNoodles flag, a byte count and that many SmallLevelInfoVO records into smallArr
 * in buffer order; a count of 0 leaves an empty array.
 */
using UnityEngine;
using game.model.vo;
using com.game.net;
namespace game.model.vo.guanQia
{
	public class BigLevelTypeInfoVO : IEntity {
		public int type;
		//是否有中期Boss
		public bool isUseNoodles;
		public SmallLevelInfoVO[] smallArr;
		
		public BigLevelTypeInfoVO(){}
		
		public void bytesRead (IByteBuffer data)
		{
			isUseNoodles = data.readBoolean();
			int length = data.readByte ();
			smallArr = new SmallLevelInfoVO[length];
			for (int i = 0; i < length; i++) {
				SmallLevelInfoVO vo = new SmallLevelInfoVO();
				vo.bytesRead(data);
				smallArr[i] = vo;
			}
		}
		public void bytesWrite (IByteBuffer data)
		{
		}
	}
}
