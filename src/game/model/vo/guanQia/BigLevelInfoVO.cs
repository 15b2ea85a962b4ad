/*
 * Reads one record: its id, then a byte count of type-tagged BigLevelTypeInfoVO entries stored in
 * slvList by type. bytesRead_special reads the same prefix, followed by a byte count of
 * difficultyToAward entries keyed by difficulty level.
 */
using UnityEngine;
using System.Collections.Generic;
using game.model.vo;
using game.log;
using com.game.net;

namespace game.model.vo.guanQia
{
	public class BigLevelInfoVO : IEntity {
		public int id;
		public Dictionary<int,BigLevelTypeInfoVO> slvList;

        public Dictionary<int, difficultyToAward> DifficultyToAwards;
		
		public  BigLevelInfoVO(){}
		
		public void bytesRead (IByteBuffer data)
		{
			//闯关配表ID
			id = data.readInt ();
			//其他信息描述
			int count = data.readByte ();
			slvList =new Dictionary<int, BigLevelTypeInfoVO>();
			for (int i = 0; i < count; i++) {
				//系列类型 （FanCheng,一个大关问）
				int type = data.readByte ();
				BigLevelTypeInfoVO vo = new BigLevelTypeInfoVO ();
				vo.bytesRead (data);
				// The type byte comes before each nested record and BigLevelTypeInfoVO.bytesRead
				// does not read it, so it is set afterwards; a repeated type overwrites the
				// earlier entry.
				vo.type = type;
				slvList[type] = vo;
			}
		}
        public void bytesRead_special(IByteBuffer data)
        {
            //闯关配表ID
            id = data.readInt();
            //其他信息描述
            int count = data.readByte();
            slvList = new Dictionary<int, BigLevelTypeInfoVO>();
            for (int i = 0; i < count; i++)
            {
                //系列类型 （FanCheng,一个大关问）
                int type = data.readByte();
                BigLevelTypeInfoVO vo = new BigLevelTypeInfoVO();
                vo.bytesRead(data);
                vo.type = type;
                slvList[type] = vo;
            }


            DifficultyToAwards = new Dictionary<int, difficultyToAward>();
            // Each award entry is four bytes in this order; Add throws ArgumentException if two
            // entries share a dificultyLevel, unlike the overwrite used for slvList.
            int Count2 = data.readByte();
            for (int i = 0; i < Count2; i++)
            {
                difficultyToAward award=new difficultyToAward();
                award.dificultyLevel=data.readByte();
                award.currentStarsNumber=data.readByte();
                award.maxStarsNumber=data.readByte();
                award.LingQuFlag=data.readByte();
                DifficultyToAwards.Add(award.dificultyLevel, award);
            }

        }
		public void bytesWrite (IByteBuffer data)
		{
		}
	}

    /// <summary>
    /// difficultyToAward is a plain holder for one award row read by bytesRead_special.
    /// </summary>
    public class difficultyToAward {
        public int dificultyLevel;
        public int currentStarsNumber;
        public int maxStarsNumber;
        public int LingQuFlag;
    
    }
}
