/*
 * Disciple bond entry with an activation flag, bond data and a string attribute map. bytesRead
 * consumes nothing and bytesWrite throws, so decoding leaves every field at its default.
 */
using System;
using com.game.net;
using game.model.vo;
using System.Collections.Generic;

 namespace game.model.vo.yuanfen
{
    /// <summary>
    /// 弟子缘分
    /// </summary>
    public class YuanFenInfoVO : IEntity
    {
        public bool isJiHuo;            //是否激活  
        public DiZiYuanFenData yfData;
        /// <summary>
        /// Stays null until assigned, since nothing here creates the dictionary.
        /// </summary>
        public Dictionary<string, string> attr;

        public YuanFenInfoVO()
        {
        }

        public void bytesRead(IByteBuffer data)
        {
        }


        public void bytesWrite(IByteBuffer data)
        {
            throw new NotImplementedException();
        }

    }
}
