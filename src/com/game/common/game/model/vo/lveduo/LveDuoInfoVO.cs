/*
 * Decodes three sections in a fixed order, each a short count followed by that many records, into
 * three dictionaries keyed by record id. readSuiPianInfo reads one record and adds it to whichever
 * dictionary the caller passes, so the section, not the record's own type byte, decides where it
 * lands.
 */
using System.Collections.Generic;
using game.model.vo;
using com.game.net;

namespace com.game.common.game.model.vo.lveduo
{
    public class LveDuoInfoVO : global::game.model.vo.IEntity
    {
        public int roleId;

        public int equipNumber;
        public Dictionary<int, SuiPianItem> equipItem;//装备碎片 key为碎片Id

        public int ZhenFaNumber;
        public Dictionary<int, SuiPianItem> ZhenFaItem;//阵法碎片 key为碎片Id

        public int SkillNumber;
        public Dictionary<int, SuiPianItem> SkillItem;//技能碎片 key为碎片Id

        public LveDuoInfoVO()
        {

        }

        public void bytesRead(IByteBuffer data)
        {
            roleId = data.readInt();
            equipNumber = data.readShort();
            // Each read builds new dictionaries, dropping results from any earlier call.
            equipItem = new Dictionary<int, SuiPianItem>();
            for (int i = 0; i < equipNumber; ++i)
            {
                readSuiPianInfo(equipItem,data);
            }

            ZhenFaNumber = data.readShort();
            ZhenFaItem = new Dictionary<int, SuiPianItem>();
            for (int i = 0; i < ZhenFaNumber; ++i)
            {
                readSuiPianInfo(ZhenFaItem, data);
            }


            SkillNumber = data.readShort();
            SkillItem = new Dictionary<int, SuiPianItem>();
            for (int i = 0; i < SkillNumber; ++i)
            {
                readSuiPianInfo(SkillItem, data);
            }
        }

        private void readSuiPianInfo(Dictionary<int, SuiPianItem> dic, IByteBuffer data)
        {
            SuiPianItem itemVo = new SuiPianItem();

            itemVo.SuiPianType = data.readByte();
            itemVo.SuiPianId = data.readInt();
            itemVo.removeTime = data.readLong();
            itemVo.enableCreateNumber = data.readInt();
            itemVo.HeChengNeedNumber = data.readByte();
            // The byte count sizes the array before the loop fills it; e.g. a count of 3 reads
            // three more ints.
            itemVo.SuiPianNumber = new int[itemVo.HeChengNeedNumber];
            for (int i = 0; i < itemVo.HeChengNeedNumber; ++i)
            {
                itemVo.SuiPianNumber[i] = data.readInt();
            }

            // Add throws if a section repeats an id, which stops the read partway.
            dic.Add(itemVo.SuiPianId,itemVo);
        }

        public void bytesWrite(IByteBuffer data)
        {

        }
    }
}
