/*
 * Decodes one disciple from a server byte stream into plain fields, a skill list, equipment, a
 * jingmai map, yuanfen tables and cultivation data. bytesRead and bytesReadForOtherHero share
 * btyesReadBase and read the same layout except for equipment. The own-disciple path looks
 * equipment up in the SchoolInfoVO held by the HERO_PLAYER_INFO proxy. The other-player path
 * builds equipment straight from the stream. Both build yuanfen tables from DiZiCofigData and
 * DiZiYuanFenConfigData before marking server-listed ids active, so those configs must already be
 * loaded. bytesReadForYuanFen later refreshes one yuanfen type on an instance that is already
 * built.
 */
using System;
using System.Collections.Generic;
using game.log;
using game.facade.data;
using game.model.proxy;
using game.model.vo.guanQia;
using game.model.vo.jingmai;
using game.model.vo.yuanfen;
using com.game.common.game.model.vo.equip;

namespace game.model.vo.HeroPlayer
{
	public class HeroPlayerInfoVO:IEntity
	{
		public long id;
		public int showId;
		public int lv;
		public int breakLv;
		public long exp;
		public long needExp;
		public int price;
		public int nowZhenQi;
		public int maxZhenQi;
		public int qiXue;
		public int wuLi;
		public int neiLi;
		public int shenFa;
		public int fangYu;
		public int mingZhong;
		/// <summary>
		/// Each *Plus string is read with readUTF right after its int stat in bytesReadForAttr.
		/// </summary>
		public string mingZhongPlus;
		public int shanBi;
		public string shanBiPlus;
		public int baoJi;
		public string baoJiPlus;
		public int kangBao;//抗暴
		public string kangBaoPlus;
		public int huiXin;
		public string huiXinPlus;
		public int loc;
		public List<HeroPlayerSkillVO> skill;
		/// <summary>
		/// The read methods never clear this list, so entries are appended to any already held.
		/// </summary>
		public List<EquipVO2> equip = new List<EquipVO2>();
		/**缘分*/
		public Dictionary<int,Dictionary<int,YuanFenInfoVO>> yuanfen;
		/**经脉(key:位置，value经脉对象) */
		public Dictionary<int,JingMaiInfoVO> jingmai;
		/// <summary>
		/// Created with the object and filled in place by both read paths; shuXingDic keeps the
		/// first value when an attribute id repeats.
		/// </summary>
		public DiZiXiuLian diziXiuLian = new DiZiXiuLian();

        public HeroPlayerInfoVO()
		{
		}

        /// <summary>
        /// Layout: long id, int showId, the base block, skills, equipment, jingmai, four
        /// activated-yuanfen groups, then cultivation data. The stream has no field tags, so every
        /// read must stay in this order.
        /// </summary>
        public void bytesRead(com.game.net.IByteBuffer data)
        {

            Log.LogError("弟子序列化111");
            // The cast needs the proxy's Data to be a SchoolInfoVO. SchoolInfoVO.bytesRead fills
            // its equipList before it parses disciples, and the onlyId lookups below depend on
            // that order.
            SchoolInfoVO schoolInfoVO = (SchoolInfoVO) DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			id = data.readLong();
            Log.LogError("Id》》》》" + id);
            showId = data.readInt();
			// Must run before the yuanfen setup below, because the grade-6 check there tests the
			// breakLv read here.
			btyesReadBase(data);
			// A byte count, then entries in bytesReadForDiZi layout; the list is replaced, not
			// appended to.
			int skillLength = data.readByte();
			skill = new List<HeroPlayerSkillVO>();
			for (int i = 0; i < skillLength; i++)
			{
				HeroPlayerSkillVO heroPlayerSkillVO = new HeroPlayerSkillVO();
				heroPlayerSkillVO.bytesReadForDiZi(data);
				skill.Add(heroPlayerSkillVO);
			}
            Log.LogError("弟子技能序列");
            // Each entry is int equipId, long onlyId and a short. All three are read so the
            // position advances, but an item is kept only when its onlyId is already in equipList;
            // the others are skipped.
            int equipLength = data.readByte();
			for (int i = 0; i < equipLength; i++)
			{
				int equipId = data.readInt();
				long onlyId = data.readLong();
				int beishu = data.readShort();
				if(schoolInfoVO.equipList.ContainsKey(onlyId))
				{
					equip.Add(schoolInfoVO.equipList[onlyId]);
				}
			}
            Log.LogError("弟子装备序列化111");

			// Keyed by each entry's loc, parsed by JingMaiInfoVO.bytesRead; a repeated loc makes
			// Dictionary.Add throw.
			this.jingmai = new Dictionary<int, JingMaiInfoVO> ();
			int jingMaiLen = data.readByte ();
			for (int i = 0; i < jingMaiLen; i++) {
				JingMaiInfoVO jingmaiVO = new JingMaiInfoVO ();
				jingmaiVO.bytesRead (data);
                Log.LogError("经脉>>" + i + ">>>>>>>" + jingmaiVO.loc);
                this.jingmai.Add(jingmaiVO.loc, jingmaiVO);
			}

			Log.log ("start get yuan fen info");
			//初始化缘分
			this.yuanfen = new Dictionary<int,Dictionary<int,YuanFenInfoVO>> ();
			// All four per-type tables must exist before config entries and activations are placed
			// in them by type.
			this.yuanfen [YuanFenType.DIZI] = new Dictionary<int,YuanFenInfoVO> ();
			this.yuanfen [YuanFenType.ZHUANGBEI] = new Dictionary<int,YuanFenInfoVO> ();
			this.yuanfen [YuanFenType.JINENG] = new Dictionary<int,YuanFenInfoVO> ();
			this.yuanfen [YuanFenType.ZHENFA] = new Dictionary<int,YuanFenInfoVO> ();
			// showId must be a key of DiZiCofigData's dataDic, or the indexer throws.
			string yfIdsconfigStr = DiZiCofigData.getSelf ().dataDic [showId].yuanfenId;
			string[] yfIdss = new string[]{ };
			// "-1" means no yuanfen. Otherwise ids are separated by ';'; for example "101; -1;102"
			// yields 101 and 102 after trimming and skipping -1. Convert.ToInt32 throws on a
			// non-numeric piece.
			if (yfIdsconfigStr != "-1")
            {
				yfIdss = yfIdsconfigStr.Split (';');
			}
			for (int i = 0; i < yfIdss.Length; i++) {
				YuanFenInfoVO yfData = new YuanFenInfoVO ();
				int yfId = Convert.ToInt32 (yfIdss [i].Trim ());
				if (yfId == -1) {
					continue;
				}	
				Log.LogError (i + "yfDataId" + yfId);
				Log.LogError (DiZiYuanFenConfigData.getSelf ().dataDic.ContainsKey (yfId).ToString ());
				yfData.yfData = DiZiYuanFenConfigData.getSelf ().dataDic [yfId];
                Log.LogError(i+ "vo.yfData"+yfData.yfData.id);
                // The config entry's type picks the inner table. A type outside the four keys, or
                // an id already in that table, throws.
                this.yuanfen [yfData.yfData.type].Add (yfData.yfData.id, yfData);
			}
			// At breakLv 6 or above, the Grade_6_abiliy entry, unless it is -1, is added to the
			// table for its own type on top of the listed ones.
			if (this.breakLv >= 6 && DiZiCofigData.getSelf ().dataDic [this.showId].Grade_6_abiliy != -1) {
				YuanFenInfoVO supperYuanFenInfoVO = new YuanFenInfoVO ();
				int supperYuanFenId = DiZiCofigData.getSelf ().dataDic [this.showId].Grade_6_abiliy;
				supperYuanFenInfoVO.yfData = DiZiYuanFenConfigData.getSelf ().dataDic [supperYuanFenId];
				this.yuanfen [supperYuanFenInfoVO.yfData.type].Add (supperYuanFenInfoVO.yfData.id, supperYuanFenInfoVO);
			}
			//激活的弟子缘分
			YuanFenType.DIZI = data.readByte ();
			int yfLen = data.readByte ();
			for (int i = 0; i < yfLen; i++) {
				int yfId = data.readInt ();
				this.yuanfen [YuanFenType.DIZI] [yfId].isJiHuo = true;
			}
			//解析激活的装备缘分
			YuanFenType.ZHUANGBEI = data.readByte ();
			yfLen = data.readByte ();
			for (int i = 0; i < yfLen; i++) {
				int yfId = data.readInt ();
                Log.LogError(" 从服务端传过来的装备yfid"+yfId);
				this.yuanfen [YuanFenType.ZHUANGBEI] [yfId].isJiHuo = true;
			}
			//解析激活的技能缘分
			Log.LogError ("弟子序列化3333333333333");
			YuanFenType.JINENG = data.readByte ();
			Log.log ("JINENG:" + YuanFenType.JINENG);
			yfLen = data.readByte ();
			Log.log ("JINENGlen:" + yfLen);
            Log.log("jineng ID:" + showId + "  "+ wuLi +"   "+ shenFa + "   " + neiLi);
			for (int i = 0; i < yfLen; i++) {
				int yfId = data.readInt ();
                Log.LogError("正在解析技能缘分》》》" + yfId);
				this.yuanfen [YuanFenType.JINENG] [yfId].isJiHuo = true;
			}
			//解析激活的阵法缘分
			Log.LogError ("弟子序列化44444444444");
			YuanFenType.ZHENFA = data.readByte ();
			Log.log ("ZHENFA:" + YuanFenType.ZHENFA);
			yfLen = data.readByte ();
			for (int i = 0; i < yfLen; i++) {
				int yfId = data.readInt ();
				this.yuanfen [YuanFenType.ZHENFA] [yfId].isJiHuo = true;
			}
            Log.LogError("弟子序列化5555555555555555");
            //弟子新增修炼信息 start
            diziXiuLian.xinQing = data.readInt();
            Log.LogError("弟子  xinQing :" + diziXiuLian.xinQing);
            diziXiuLian.chengGongLv = data.readInt();
            int shuXingLen = data.readByte();
            Log.LogError("弟子  shuxing len :" + shuXingLen);
            if (shuXingLen > 0)
            {
                int shuXingID = 0; string shuXingStr = string.Empty;
                for (int i = 0; i < shuXingLen; i++)
                {
                    shuXingID = data.readShort();
                    Log.LogError("弟子  shuxing id 2222 :" + shuXingLen);
                    shuXingStr = data.readUTF();
                    Log.LogError("弟子  shuxing shuXingStr 1111 :" + shuXingStr);
                    // A repeated attribute id keeps its first value; its string is still read so
                    // the stream stays aligned.
                    if (!diziXiuLian.shuXingDic.ContainsKey(shuXingID))
                    {
                        diziXiuLian.shuXingDic.Add(shuXingID, shuXingStr);
                    }
                }
            }
            //弟子新增修炼信息 end
            Log.LogError("弟子序列化完毕");
        }

        /// <summary>
        /// Same order as bytesRead, except that each equipment entry is int equipId, long onlyId,
        /// short lv and short starLv, built into a new EquipVO2 rather than looked up. No proxy is
        /// needed.
        /// </summary>
        public void bytesReadForOtherHero(com.game.net.IByteBuffer data)
        {
			id = data.readLong();
			showId = data.readInt();
			btyesReadBase(data);
			int skillLength = data.readByte();
			skill = new List<HeroPlayerSkillVO>();
			for (int i = 0; i < skillLength; i++)
			{
				HeroPlayerSkillVO heroPlayerSkillVO = new HeroPlayerSkillVO();
				heroPlayerSkillVO.bytesReadForDiZi(data);
				skill.Add(heroPlayerSkillVO);
			}
			int equipLength = data.readByte();
			for (int i = 0; i < equipLength; i++)
			{
				EquipVO2 vo2 = new EquipVO2();
				vo2.equipId = data.readInt();
				vo2.onlyId = data.readLong();
				vo2.lv = data.readShort();
				vo2.starLv = data.readShort();
				equip.Add(vo2);
            }
            //其它人物经脉信息
            this.jingmai = new Dictionary<int, JingMaiInfoVO>();
            int jingMaiLen = data.readByte();
            for (int i = 0; i < jingMaiLen; i++)
            {
                JingMaiInfoVO jingmaiVO = new JingMaiInfoVO();
                jingmaiVO.bytesRead(data);
                this.jingmai.Add(jingmaiVO.loc, jingmaiVO);
            }
            //=============初始化弟子缘分===================
            this.yuanfen = new Dictionary<int, Dictionary<int, YuanFenInfoVO>>();
            this.yuanfen[YuanFenType.DIZI] = new Dictionary<int, YuanFenInfoVO>();
            this.yuanfen[YuanFenType.ZHUANGBEI] = new Dictionary<int, YuanFenInfoVO>();
            this.yuanfen[YuanFenType.JINENG] = new Dictionary<int, YuanFenInfoVO>();
            this.yuanfen[YuanFenType.ZHENFA] = new Dictionary<int, YuanFenInfoVO>();
            string yfIdsconfigStr = DiZiCofigData.getSelf().dataDic[this.showId].yuanfenId;
            string[] yfIdss = new string[] { };
            if (yfIdsconfigStr != "-1")
            {
                yfIdss = yfIdsconfigStr.Split(';');
            }
            for (int i = 0; i < yfIdss.Length; i++)
            {
                YuanFenInfoVO yfData = new YuanFenInfoVO();
                int yfId = Convert.ToInt32(yfIdss[i].Trim());
                if (yfId == -1)
                {
                    continue;
                }
                yfData.yfData = DiZiYuanFenConfigData.getSelf().dataDic[yfId];
                this.yuanfen[yfData.yfData.type].Add(yfData.yfData.id, yfData);
            }
            //至上缘分
            if (this.breakLv >= 6 && DiZiCofigData.getSelf().dataDic[this.showId].Grade_6_abiliy != -1)
            {
                YuanFenInfoVO supperYuanFenInfoVO = new YuanFenInfoVO();
                int supperYuanFenId = DiZiCofigData.getSelf().dataDic[this.showId].Grade_6_abiliy;
                supperYuanFenInfoVO.yfData = DiZiYuanFenConfigData.getSelf().dataDic[supperYuanFenId];
                this.yuanfen[supperYuanFenInfoVO.yfData.type].Add(supperYuanFenInfoVO.yfData.id, supperYuanFenInfoVO);
            }
            //激活的弟子缘分
            YuanFenType.DIZI = data.readByte();
            int yfLen = data.readByte();
            for (int i = 0; i < yfLen; i++)
            {
                int yfId = data.readInt();
                this.yuanfen[YuanFenType.DIZI][yfId].isJiHuo = true;
            }
            //解析激活的装备缘分
            YuanFenType.ZHUANGBEI = data.readByte();
            yfLen = data.readByte();
            for (int i = 0; i < yfLen; i++)
            {
                int yfId = data.readInt();
                this.yuanfen[YuanFenType.ZHUANGBEI][yfId].isJiHuo = true;
            }
            //解析激活的技能缘分
            YuanFenType.JINENG = data.readByte();
            yfLen = data.readByte();
            for (int i = 0; i < yfLen; i++)
            {
                int yfId = data.readInt();
                this.yuanfen[YuanFenType.JINENG][yfId].isJiHuo = true;
            }
            //解析激活的阵法缘分 
            YuanFenType.ZHENFA = data.readByte();
            yfLen = data.readByte();
            for (int i = 0; i < yfLen; i++)
            {
                int yfId = data.readInt();
                this.yuanfen[YuanFenType.ZHENFA][yfId].isJiHuo = true;
            }
            //弟子新增修炼信息 start
            diziXiuLian.xinQing = data.readInt();
            diziXiuLian.chengGongLv = data.readInt();
            int shuXingLen = data.readByte();
            if (shuXingLen > 0)
            {
                int shuXingID = 0; string shuXingStr = string.Empty;
                for (int i = 0; i < shuXingLen; i++)
				{
                    shuXingID = data.readShort();
                    shuXingStr = data.readUTF();
                    if (!diziXiuLian.shuXingDic.ContainsKey(shuXingID))
                    {
                        diziXiuLian.shuXingDic.Add(shuXingID, shuXingStr);
                    }
                }
            }
            //弟子新增修炼信息  end
        }

        /// <summary>
        /// Header shared by both disciple reads: int lv, int breakLv, long exp, long needExp, then
        /// price, the zhenqi pair, the attributes and a loc byte.
        /// </summary>
        public void btyesReadBase(com.game.net.IByteBuffer data)
        {
			lv = data.readInt();
			breakLv = data.readInt();
			exp = data.readLong();
			needExp = data.readLong();
			bytesReadForShenJia(data);
			bytesReadForZhenQi(data);
			bytesReadForAttr(data);
			loc = data.readByte();
        }
        /// <summary>
        /// Updates only breakLv; the yuanfen tables that depend on it are not rebuilt here.
        /// </summary>
        public void btyesReadbreakLv(com.game.net.IByteBuffer data)
        {
            breakLv = data.readInt();
        }
        public void bytesReadForShenJia(com.game.net.IByteBuffer data)
        {
			price = data.readInt();
        }

        public void bytesReadForZhenQi(com.game.net.IByteBuffer data)
        {
			nowZhenQi = data.readInt();
			maxZhenQi = data.readInt();
        }

        /// <summary>
        /// Five int stats, then five int/UTF pairs, in field-declaration order from qiXue to
        /// huiXinPlus.
        /// </summary>
        public void bytesReadForAttr(com.game.net.IByteBuffer data)
        {
			qiXue = data.readInt();
			wuLi = data.readInt();
			neiLi = data.readInt();
			shenFa = data.readInt();
			fangYu = data.readInt();
			mingZhong = data.readInt();
			mingZhongPlus = data.readUTF();
			shanBi = data.readInt();
			shanBiPlus = data.readUTF();
			baoJi = data.readInt();
			baoJiPlus = data.readUTF();
			kangBao = data.readInt();
			kangBaoPlus = data.readUTF();
			huiXin = data.readInt();
			huiXinPlus = data.readUTF();
        }
		/**解析缘分 */
		public void bytesReadForYuanFen(com.game.net.IByteBuffer data){
			// A full replacement for one type: every entry of that type is reset to inactive, then
			// only the listed ids are set. For example, with {101 active, 102} and a message
			// listing 102, only 102 ends active. The type and each id must be keys built by an
			// earlier bytesRead, or the indexer throws.
			int type =  data.readByte();
			foreach(KeyValuePair<int,YuanFenInfoVO> kv in this.yuanfen[type]){
				kv.Value.isJiHuo = false;
			}
			int yuanFenIdLen = data.readByte();
			for (int i = 0; i < yuanFenIdLen; i++) {		
				int id = data.readInt();
				this.yuanfen[type][id].isJiHuo = true;
			}
		}

        /// <summary>
        /// Empty; nothing is serialised back.
        /// </summary>
        public void bytesWrite(com.game.net.IByteBuffer data)
        {
        }
    }
}
/// <summary>
/// Per-disciple cultivation state. SchoolInfoVO.byteWriteForXiuLianShuXing parses the attribute
/// values as floats and stores them back as strings.
/// </summary>
public class DiZiXiuLian
{
    public int xinQing = 0;
    public int chengGongLv = 0;
    public Dictionary<int, string> shuXingDic = new Dictionary<int, string>();
}
