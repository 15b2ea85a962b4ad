/*
 * Decodes the player's whole account snapshot in one pass, from base resources through goods,
 * equipment, skills, disciples and further lists to baoshi entries. The stream carries no tags, so
 * bytesRead must call each reader in exactly this order. The bytesWriteFor* methods read from the
 * buffer, and bytesRead reuses them for the header. Disciples are parsed through
 * HeroPlayerInfoVO.bytesRead, which looks equipment up by onlyId, so equipList is filled first.
 * The remaining methods update single parts in place or search the tables.
 */
using System;
using System.Collections.Generic;
using game.log;
using game.model.vo.goods;
using game.model.vo.guanQia;
using game.model.vo.HeroPlayer;
using game.model.vo.jingmai;
using game.model.vo.yuanfen;
using com.game.common.game.model.vo.equip;
using game.facade.data;
using game.model.proxy;
using com.game.common.game.model.vo.vip;
using com.game.common.game.ZhuShou;

namespace game.model.vo.HeroPlayer
{
	public class SchoolInfoVO:IEntity
	{
		public int id;
		public string campName;
		public long campWeiWang;
		public int campLv;
		public int maxDiZiLv;
		public int maxDiZiStrengthenLv;
		public long money;
		public long yuanBao;
		//体力
		public int tiLi;
		public int nextTiLi;
		public int allTiLi;
		//元气值
		public int yuanQi;
		public int nextYuanQi;
		public int allYuanQi;

        //key位置信息 1.key:装备ID>>>位置    2.key:技能位置>>技能ID
        public Dictionary<int,int> locDic = new Dictionary<int, int>();
		public Dictionary<int,HeroPlayerInfoVO> diZiList;
		/// <summary>
		/// Keyed by onlyId and never reset by bytesRead, so reading into the same instance twice
		/// throws on duplicate keys.
		/// </summary>
		public Dictionary<long,EquipVO2> equipList = new Dictionary<long, EquipVO2> ();
		public Dictionary<int,HunPoInfoVO> hunPoList;
		public List<BigLevelInfoVO> bigLvList;
		/// <summary>
		/// Keyed by each item's loc, not its id; getGoodsByGoodsId scans the values to search by
		/// id.
		/// </summary>
		public Dictionary<int, GoodsVO> goodsList;
		public List<HeroPlayerSkillVO> skillList;//金库中技能列表
		public long nowZhenFaId;//当前选中的阵法
		public int nowChuZhanShenJia;//当前出战弟子的身价
		public Dictionary<long, ZhenFaInfoVO> zhenFaList;
		public int vipLvl;//Vip等级
		public int chongZhiGold;//充值人民币
		public int getUpLevelGold;//距离升级充值金额
		public Dictionary<int,VipInfoVO> vipList;//vip礼包信息
		public int hasChickenNum;//剩余复活鸡数量（鼎引仙芝）
		public int hasYuanQiDanNum;//剩余元气丹数量
		//仙盟名数据
		public Dictionary<int,ChengJiuInfoVO> chengJiuInfos = new Dictionary<int, ChengJiuInfoVO>();
		public Dictionary<int,MeiRiRenWuInfoVO> meiRiRenWuInfoVOs = new Dictionary<int, MeiRiRenWuInfoVO>();
        /** 玩家头像ID*/
        public string headId;
		/** 用询仙草系统 **/
		public YongChuangInfo chuang;
		//引导数据key：引导步骤 value：领取状态   >>>>>>>>>true=代表 已经领取
		public Dictionary<String, int> guideData;
		//怡福斋仙女列表
		public Dictionary<int,weishouVO> weiShouinfoVO=new Dictionary<int, weishouVO> ();
        public int ShengWang;
		//每个仙女所在格子位置.如果没有在格子上，则key对应的仙女在格子上的位置为0;如果在格子上，则为格子数量
		public Dictionary<int,long> wSsZweizhi=new Dictionary<int, long> ();
		/** 八卦孔信息map<装备唯一id，孔数信息>   只有装备上有八卦孔才建立key */
		public Dictionary<long,zhuangbeikongmapVO> zhuangbeikongmapinfoVOs=new Dictionary<long, zhuangbeikongmapVO> ();
		///装备上的宝石信息
		public Dictionary<int,baoshimapVO> baoshimapinfoVOs=new Dictionary<int, baoshimapVO> ();
        //服务的版本号
        public int YuanShen;
        /// <summary>
        /// Count widths differ by block: shorts for goods, equipment, skills and zhenFa; bytes for
        /// slots, disciples, hunPo, vip, guide, chengJiu, meiRi and weiShou placements; ints for
        /// big levels, weiShou, zhuangbeikong and baoshi.
        /// </summary>
        public void bytesRead(com.game.net.IByteBuffer data)
		{
			// Base block first, then headId; bytesWriteForBaseInfo gives the field order.
			bytesWriteForBaseInfo (data);
			//再次玩家头像
			bytesWriteForHead(data);
			int i = 0;
			//长度short型  物品列表(客户端发送长度得server发送的一样)
			int goodsListLen = data.readShort();
			goodsList = new Dictionary<int, GoodsVO>();

			for (i = 0; i < goodsListLen; i++)
			{
				GoodsVO vo = new GoodsVO();
				vo.bytesRead(data);
				// Dictionary.Add throws on a repeated key here and in the later keyed tables,
				// except meiRiRenWu and weiShou, which skip repeats.
				goodsList.Add(vo.loc,vo);
			}
			//长度  装备列表
			int equipListLen = data.readShort();
			// Must come before the disciple block, whose equipment lookup relies on the onlyId
			// keys stored here.
			for (i = 0; i < equipListLen; i++)
			{
				EquipVO2 vo2 = new EquipVO2();
				vo2.bytesRead(data);
				equipList.Add(vo2.onlyId,vo2);
			}

			//长度  技能列表
			int skillListLen = data.readShort();
			skillList = new List<HeroPlayerSkillVO>();
			for (i = 0; i < skillListLen; i++)
			{
				HeroPlayerSkillVO heroPlayerSkillVO = new HeroPlayerSkillVO();
				heroPlayerSkillVO.bytesRead(data);
				skillList.Add(heroPlayerSkillVO);

			}
			//长度  阵法列表
			int zhenFaListLen = data.readShort();
			zhenFaList = new Dictionary<long, ZhenFaInfoVO>();
			for (i = 0; i < zhenFaListLen; i++)
			{
				ZhenFaInfoVO zhenFaInfoVO = new ZhenFaInfoVO();
				zhenFaInfoVO.bytesRead(data);
				zhenFaList.Add(zhenFaInfoVO.zhenFaId, zhenFaInfoVO);
			}
			this.nowZhenFaId = data.readLong();
			this.nowChuZhanShenJia = data.readInt();
			//装备和技能位置信息
			var locByte = data.readByte ();
			for (i=0; i<locByte; i++) {
				var id = data.readInt();
				var loc = data.readByte();
				locDic.Add(loc, id);
			}
			//长度  弟子列表
			int diZiListLen = data.readByte();
			diZiList = new Dictionary<int, HeroPlayerInfoVO>();
			for (i = 0; i < diZiListLen; i++)
			{
				HeroPlayerInfoVO vo = new HeroPlayerInfoVO();
				vo.bytesRead(data);
				// Keyed by showId; byteWriteForXiuLian and byteWriteForXiuLianShuXing find
				// disciples by this key.
				diZiList.Add(vo.showId,vo);	
			}
			//长度  魂魄列表
			int hunPoListLen = data.readByte();
			hunPoList = new Dictionary<int, HunPoInfoVO>();
			for (i = 0; i < hunPoListLen; i++)
			{
				HunPoInfoVO vo = new HunPoInfoVO();
				vo.bytesRead(data);
				hunPoList.Add(vo.id,vo);	
			}
			//大关卡信息
			int lenBigLv = data.readInt();
			bigLvList = new List<BigLevelInfoVO>();
			for (i = 0; i < lenBigLv; i++)
			{
				BigLevelInfoVO biglvVO = new BigLevelInfoVO();
				biglvVO.bytesRead(data);
				bigLvList.Add(biglvVO);
			}
			vipLvl = data.readByte();
			chongZhiGold = data.readInt();
			getUpLevelGold = data.readInt();
			int lenVipl = data.readByte ();
			vipList = new Dictionary<int, VipInfoVO> ();
			for (i = 0; i < lenVipl; i++) {
				VipInfoVO vo = new VipInfoVO ();
				vo.bytesRead (data);
				// Keyed by arrival index 0..n-1, not by anything inside the entry.
				vipList.Add (i, vo);
			}
			this.hasChickenNum = data.readByte ();
			this.hasYuanQiDanNum = data.readByte ();
			this.chuang = new YongChuangInfo ();
			this.chuang.bytesRead (data);
			this.guideData = new Dictionary<string, int> ();
			int guideStepCount = data.readByte ();
			// Steps are keyed "1" to "n" as strings, each with one status byte; for example, a
			// count of 3 gives keys "1", "2" and "3".
			for (i = 1; i <= guideStepCount; ++i) {
				this.guideData.Add (i.ToString (), data.readByte ());
			}
			//仙盟名数据
			var chengjiuInfoLen =  data.readByte ();
			for (i = 0; i < chengjiuInfoLen; i++) {
				var chengjiuInfoVO = new ChengJiuInfoVO ();
				chengjiuInfoVO.bytesRead (data);
				chengJiuInfos.Add (chengjiuInfoVO.id, chengjiuInfoVO);
			}
			//MeiRiRenWuInfoVO
			var meirirenwuLen =  data.readByte ();
			Log.log ("每日任务 len:"+meirirenwuLen);
			for (int j = 0; j < meirirenwuLen; j++) {
				MeiRiRenWuInfoVO  meiRiRenWuInfoVO = new MeiRiRenWuInfoVO ();
				meiRiRenWuInfoVO.bytesRead (data);
				// A repeated id keeps the first entry.
				if (!meiRiRenWuInfoVOs.ContainsKey(meiRiRenWuInfoVO.id)) {
					meiRiRenWuInfoVOs.Add (meiRiRenWuInfoVO.id, meiRiRenWuInfoVO);
				}
			}
            //服务器的版本号
            try
            {
                // If this read throws, the exception is discarded, YuanShen keeps its previous
                // value and parsing continues.
                YuanShen = data.readInt();
			}
			catch(Exception ex)
			{
				
			}
            //尾兽的上阵数据
            int weiShouShangZhen= data.readByte();
            // Each placement long is stored under its index i, so the wSsZweizhi keys run from 0
            // to n-1.
            for (i = 0; i < weiShouShangZhen; i++)
			{
				long onlyId = data.readLong ();
				Log.log("尾兽上阵位置唯一ID："+onlyId);
				wSsZweizhi.Add (i, onlyId);
			}
			int weiShouShuLen = data.readInt ();
			for (i = 0; i < weiShouShuLen; i++) {
				weishouVO vo = new weishouVO ();
				vo.bytesRead (data);
				addWeiShou (vo);
			}
			// Read to move past this flag; it is only logged.
			bool jb = data.readBoolean ();
			Log.log ("bool++++++"+jb);
			///八卦孔信息
			int zbkNum = data.readInt();
			Log.log("当前总孔数量:  "+zbkNum);
			// Runs from 1 to zbkNum inclusive, which still reads exactly zbkNum entries, keyed by
			// only_equipId.
			for (i = 1; i <= zbkNum; ++i)
			{
				zhuangbeikongmapVO zbkvo =new zhuangbeikongmapVO();
				zbkvo.bytesRead(data);
				Log.log ("装备孔zbkvo.equipId  :"+zbkvo.only_equipId);
				this.zhuangbeikongmapinfoVOs.Add (zbkvo.only_equipId, zbkvo);
			}
			//宝石信息
			int  baoshiNum = data.readInt ();
            Log.log("当前总宝石数 ： "+baoshiNum.ToString());
            for (i=1; i<=baoshiNum; ++i) {
				baoshimapVO baoshivo = new baoshimapVO();
				baoshivo.bytesRead (data);
				this.baoshimapinfoVOs.Add (baoshivo.baoshi_id, baoshivo);//根据宝石的ID来个性化出来
			}
        }

        /// <summary>
        /// Reads only headId, which comes second in the snapshot, right after the base block.
        /// </summary>
        public void bytesWriteForHead(com.game.net.IByteBuffer data)
		{
			headId = data.readUTF ();
		}
		/// <summary>
		/// long campWeiWang, then int campLv, maxDiZiLv and maxDiZiStrengthenLv; the base block
		/// contains the same four fields after campName.
		/// </summary>
		public void bytesWriteForUpLv(com.game.net.IByteBuffer data)
		{
			campWeiWang = data.readLong();
			campLv = data.readInt();
			maxDiZiLv = data.readInt();
			maxDiZiStrengthenLv = data.readInt();
		}
		public void bytesWriteForUpShengWang(com.game.net.IByteBuffer data){
			ShengWang = data.readInt();
			Log.log (" ========= SchoolInfoVO ....... 声望:"+ShengWang );
		}
        /**
		 * 弟子修炼保存修炼产生加成到服务端
		 * */
        public void byteWriteForXiuLian(com.game.net.IByteBuffer data)
        {
            
            // Reads a long disciple id and an int config id. Only when diZiList holds that config
            // id and its disciple's id matches does it go on to read the type byte and int value;
            // otherwise those bytes stay unread. Type 9 sets xinQing, 10 sets chengGongLv, and any
            // other type changes neither.
            long diziid = data.readLong();//弟子唯一id
            int configId = data.readInt();
            if (diZiList.ContainsKey(configId))
            {
                HeroPlayerInfoVO hero = diZiList[configId];
                if (hero.diziXiuLian != null && hero.id==diziid)
                {
                    int typee = Convert.ToInt16(data.readByte());//9：心情；10：成功率
                    int heNum = data.readInt();
                    if (typee == Convert.ToInt16("9"))
                    {
                        hero.diziXiuLian.xinQing = heNum;
                     }
                    else if (typee == Convert.ToInt16("10"))
                    {
                        hero.diziXiuLian.chengGongLv =heNum;
                    }
					diZiList [configId] = hero;
                }
            }
        }

        /// <summary>
        /// Adds a cultivation bonus locally without touching any buffer. The XiuLian entry's
        /// zengjialeixing maps to an attribute key, and zengjiashuxing × beishu is added to that
        /// key's string value. For example, stored "1.5" with zengjiashuxing 2 and beishu 3 becomes
        /// "7.5", and a missing key is added as "6". An unknown disciple or a null lookup does
        /// nothing.
        /// </summary>
        public void byteWriteForXiuLianShuXing(int diziID, int xiulianID, int beishu)
        {
            if (diZiList.ContainsKey(diziID))
            {
                HeroPlayerInfoVO hero = diZiList[diziID];
                if (hero.diziXiuLian != null)
                {
                    XiuLianData TxiulianDta = XiuLianConfigData.getSelf().getXiiuLianDataDic(xiulianID);
                    if (TxiulianDta!=null)
                    {
                        ShuXingJianSuoData shuXingkeyData = ShuXingJianSuoConfigData.getSelf().getShuXingKeyData(TxiulianDta.zengjialeixing);
                        if (shuXingkeyData != null)
                        {
                            if (hero.diziXiuLian.shuXingDic.ContainsKey(shuXingkeyData.id))
                            {
                                float valueF=Convert.ToSingle(hero.diziXiuLian.shuXingDic[shuXingkeyData.id]) + Convert.ToSingle(TxiulianDta.zengjiashuxing * beishu);
                                hero.diziXiuLian.shuXingDic[shuXingkeyData.id] = Convert.ToString(valueF);
							}
                            else
                            {
                                hero.diziXiuLian.shuXingDic.Add(shuXingkeyData.id, Convert.ToString(TxiulianDta.zengjiashuxing * beishu));
                            }
                            diZiList[diziID] = hero;
                        }
                    }

                }
            }
        }



		/**
		 * 基本信息
		 * int+int+int+int+int+int+int
		 */
		public void bytesWriteForBaseInfo(com.game.net.IByteBuffer data)
		{
			// Order: int id, UTF campName, the four bytesWriteForUpLv fields, long money, long
			// yuanBao, then seven ints from ShengWang to allYuanQi.
			id = data.readInt();
			Log.log ("id:"+id);
			campName = data.readUTF();
			Log.log ("campName:"+campName);
			bytesWriteForUpLv(data);
			money = data.readLong();
			Log.log ("money:"+money);
			yuanBao = data.readLong();
			Log.log ("yuanBao:"+yuanBao);
			ShengWang = data.readInt();
			//体力
			tiLi = data.readInt();
			nextTiLi = data.readInt();
			allTiLi = data.readInt();
			//元气值
			yuanQi = data.readInt();
			nextYuanQi = data.readInt();
			allYuanQi = data.readInt();
		}


        /// <summary>
        /// Empty; nothing is serialised back.
        /// </summary>
        public void bytesWrite(com.game.net.IByteBuffer data)
		{
		}

		/// <summary>
		/// Beasts are keyed by position 0..n-1; one whose onlyId is already held is dropped.
		/// </summary>
		public void addWeiShou (weishouVO vo)
		{
			// Linear scan over the held entries; the new key is the current Count.
			foreach (weishouVO old in weiShouinfoVO.Values) {
				if (old.onlyId == vo.onlyId) {
					return;
				}
			}
			weiShouinfoVO.Add (weiShouinfoVO.Count, vo);
		}

		/** 用BASE类型获取物品 */
		public GoodsVO getGoodsByGoodsId (int id)
		{
			// Linear scan that returns the first value with a matching id; null when none matches
			// or goodsList was never read.
			if (goodsList != null) {
				foreach(GoodsVO vo in goodsList.Values){
					if (vo.id == id) {
						return vo;
					}
				}
			}
			return null;
		}
	}
}
