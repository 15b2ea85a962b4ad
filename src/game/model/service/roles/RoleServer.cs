/*
 * Keeps the player's school record and its disciples in step with role messages from the server.
 * processMessage reads a sub-id byte and then does one of two things. It either decodes a payload
 * into new value objects and sends them to a facade, or it writes fields of the school record or
 * of one disciple found by showId, sometimes followed by a refresh notification. Disciples in
 * diZiList are keyed by the int showId, and the long sent ahead of each showId is read before it.
 */
using System;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using game.model.proxy;
using game.model.proxy.roles;
using game.model.gamestatus;
using game.model.vo.goods;
using game.model.proxy.txts;
using game.facade;
using game.log;
using game.model.vo.guanQia;
using game.model.proxy.roles;
using game.facade.data;
using game.util;
using game.model.vo.HeroPlayer;
using game.model.vo.jingmai;
using com.game.common.game.model.vo.equip;
using com.game.net;

namespace game.model.service.roles
{
	/// <summary>
	/// 角色信息
	/// </summary>
	public class RoleServer : IService
	{
		private const int TYPE_HERO_ATTACK_MODE = 1;
		
		private const int HERO_ALL_INFO = 2;
		
		public const int STORE_MONEY=3;//元宝兑换
		
		public const int STORE_BINGMONEY=4;
		
		private const int VIP_INFO_CHANGE = 5;
		
		private const int UPDATA_SCHOOLINFO = 6;
		
		private const int UPDATA_DIZIINFO = 7;
		
		private const int UPDATA_YUANBAO = 8;
		
		private const int UPDATA_MONEY = 9;
		
		private const int UPDATA_DIZIEXP = 10;
		
		private const int SCHOOLINFO_FRUSH = 11;
		
		private const int SINGLE_YUANFEN = 13;
		private const int ALL_YUANFEN = 12;
		
		//弟子属性刷新
		private const int DIZI_SHUXING=14;
		//弟子真气刷新
		private const int DIZI_ZHENQI=15;
		
		private const int DIZI_SHENJIA=16;
		
		private const int DIZI_ADD_DEL=17;
		
		private const int HUNPO_FRUSH=18;
		
		private const int TILI_FRUSH=19;
		
		private const int YUANQI_FRUSH=20;
		
		private const int WEIWANG_FRUSH = 21;
		
		private const int SHANGZHEN_FRUSH = 22;
		
		private const int DIZI_JINGMAI_FRUSH = 23;
		//同步服务器 弟子被删除（弟子被开除或放入秘境）
		private const int DIZI_MORE_DEL = 24;
		
		private const int Name_FRUSH = 25;
		
		private const int Sheng_Wang = 26;

        private const int UPDATA_YUANSHEN = 27;
		
		private HeroPlayerInfoProxy rolesplayer;
		
		private TxtsProxy txt = (TxtsProxy)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY);
		
		public RoleServer()
		{
			rolesplayer=(HeroPlayerInfoProxy)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO);
		}
		
		public void processMessage(IByteBuffer data)
		{
			SchoolInfoVO school = null;
			// The proxy is checked before Data is taken, so school stays null when no
			// HERO_PLAYER_INFO proxy is registered.
			if(DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO)!=null)
			{
				school = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			}
			int id = data.readByte();
			Log.LogError("communicate  ====================== id: " +id);
			switch(id)
			{
			case TYPE_HERO_ATTACK_MODE:
				int len = data.readByte();

                Dictionary<int, GoodsVO> itemList = new Dictionary<int, GoodsVO>();
				// Decodes a byte-counted list of GoodsVO keyed by id and sends it as notification
				// "13" on facade "13"; Add throws if two goods in one message share an id.
				for(int i=0;i<len;i++)
				{
					GoodsVO pVo=new GoodsVO();
					pVo.bytesRead((IByteBuffer)data);

                    itemList.Add( pVo.id, pVo );
				}
                Facade.GetInstance("13").SendNotification("13", itemList);
				break;
			case STORE_MONEY:

				// A single GoodsVO is decoded and sent as BAG_USE_GOODS on facade "13".
				GoodsVO succGoods=new GoodsVO();
				succGoods.bytesRead((IByteBuffer)data);
				Facade.GetInstance("13").SendNotification("BAG_USE_GOODS",succGoods);
				break;
            case STORE_BINGMONEY:
				// Decodes a byte-counted list of EquipVO and sends it as EQUIP_INIT on
				// EQUIP_FACADE.
				int ll=data.readByte();
                List<EquipVO> equiplist=new List<EquipVO>();
				for(int i=0;i<ll;i++)
				{
                    EquipVO pVo=new EquipVO();
					pVo.bytesRead(data);
					equiplist.Add(pVo);
				}
                Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_INIT", equiplist);
				break;
			case VIP_INFO_CHANGE:
					Log.log("VIP_INFO_CHANGE===================>");
					if(school != null)
					{
						school.vipLvl=data.readByte();
						school.chongZhiGold=data.readInt();
						school.getUpLevelGold=data.readInt();
						int leg = data.readByte();
						// Each record overwrites the existing vipList entry at the same index, and
						// the list is never grown here.
						for(int i =0 ;i<leg;i++)
						{
							if(i < school.vipList.Count)
							{
								school.vipList[i].viplevel = data.readByte();
								school.vipList[i].goldadd = data.readInt();
								school.vipList[i].boxid =  data.readInt();
                                school.vipList[i].boxYuanJia = data.readInt();
                                school.vipList[i].boxTeJia = data.readInt();
								school.vipList[i].giftStatus = data.readByte();
							}
						}
						school.hasChickenNum=data.readByte();
						school.hasYuanQiDanNum=data.readByte();
						Facade.GetInstance("VIP_FACADE").SendNotification("UPDATA_VIP");
					}
				break;
			case UPDATA_SCHOOLINFO:
					if(school != null)
					{
						school.bytesWriteForUpLv(data);
						// The SCHOOLINFO_FRUSH notification is shared by several cases, and its
						// body string (campLv, tili or yuanqi) tells which part changed.
						Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SCHOOLINFO_FRUSH","campLv");
					}
					break;
			case UPDATA_DIZIINFO:
				if(school != null && school.diZiList != null)
				{
					long onlydizi = data.readLong();
					int showId = data.readInt();
					// Level, exp and needExp are read only when the disciple exists, and only then
					// is Update_DiZiLevel sent with that disciple.
					if(school.diZiList.ContainsKey(showId))
					{
						school.diZiList[showId].lv = data.readInt();
						school.diZiList[showId].exp = data.readLong();
						school.diZiList[showId].needExp = data.readLong();
						Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("Update_DiZiLevel",school.diZiList[showId]);
					}
				}
				break;
			case UPDATA_YUANBAO:
				if(school == null) break;
				// yuanBao is replaced by the long read, and the store facade is told to refresh
				// it.
				school.yuanBao = data.readLong();
				Facade.GetInstance("STORE_FACADE").SendNotification("UPDATA_YANBAO");
				break;
			case UPDATA_MONEY:
					if(school != null){school.money = data.readLong();}
				break;
			case UPDATA_DIZIEXP:
				if(school != null && school.diZiList != null)
				{
					long onlydizi = data.readLong();
					int showId2 = data.readInt();
					if(school.diZiList.ContainsKey(showId2))
					{
						// Only exp is updated here; level and needExp come from UPDATA_DIZIINFO.
						school.diZiList[showId2].exp = data.readLong();
					}
				}
				break;
			case SCHOOLINFO_FRUSH:
				if(school == null) break;
				school.bytesWriteForBaseInfo(data);
				break;
			case SINGLE_YUANFEN:
				if(school != null)
				{
					long onlydizi = data.readLong();
					if(school.diZiList != null)
					{
						int showId19 = data.readInt();
						if(school.diZiList.ContainsKey(showId19) && school.diZiList[showId19] != null)
						{
							school.diZiList[showId19].bytesReadForYuanFen(data);
						}
					}
					// YUANFENINFO_FRUSH is sent whenever school is non-null, even if diZiList is
					// null or the disciple is unknown.
					Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("YUANFENINFO_FRUSH");
				}
				break;
			case ALL_YUANFEN:
					if(school != null)
					{
						if(school.diZiList != null)
						{
							// The count is read only when diZiList is non-null. If any showId is
							// unknown, its yuanfen bytes (type byte, count byte, that many ints)
							// are read and dropped so later iterations stay aligned.
							int cishu = data.readByte();
							for(int i =0;i<cishu;i++)
							{
								long onlydizi = data.readLong();
								int showId19 = data.readInt();
								if(school.diZiList.ContainsKey(showId19) && school.diZiList[showId19] != null)
								{
									school.diZiList[showId19].bytesReadForYuanFen(data);
								}
								else
								{
									data.readByte();
									int yuanFenIdLen = data.readByte();
									for(int j = 0; j < yuanFenIdLen; j++)
									{
										data.readInt();
									}
								}
							}
						}
						Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("YUANFENINFO_FRUSH");
					}
				break;
			case DIZI_SHUXING:
				if(school != null && school.diZiList != null)
				{
					long onlydizi = data.readLong();
					int showId3 = data.readInt();
					// This case and the other cases down to SHANGZHEN_FRUSH index diZiList without
					// ContainsKey, so an unknown showId throws KeyNotFoundException.
					HeroPlayerInfoVO diziInfoVo =(HeroPlayerInfoVO)school.diZiList[showId3];
					diziInfoVo.bytesReadForAttr((IByteBuffer)data);
				}
				break;
			case DIZI_ZHENQI://弟子真气
				if(school != null && school.diZiList != null)
				{
					long onlydizi = data.readLong();
					int showId4 = data.readInt();
					HeroPlayerInfoVO diziInfoVo =(HeroPlayerInfoVO)school.diZiList[showId4];
					diziInfoVo.nowZhenQi=data.readInt();
					diziInfoVo.maxZhenQi=data.readInt();
				}
				break;
			case DIZI_SHENJIA:
				if(school != null && school.diZiList != null)
				{
					long onlydizi = data.readLong();
					int showId5 = data.readInt();
					HeroPlayerInfoVO diziInfoVo =(HeroPlayerInfoVO)school.diZiList[showId5];
					diziInfoVo.bytesReadForShenJia(data);
					// The school parses more bytes from the same buffer right after the disciple's
					// data, so the disciple reader must stop exactly at the end of its own data.
					school.bytesWriteForHead(data);

				}
				break;
			case DIZI_ADD_DEL:
				if(school != null)
				{
					int addOrDel=data.readByte();
					// 1 adds the disciple, or overwrites it if its showId already exists; 2
					// removes the disciple by id; other values read nothing further.
					if(addOrDel==1)
					{
						HeroPlayerInfoVO addVo=new HeroPlayerInfoVO();
						addVo.bytesRead(data);
						if(school.diZiList.ContainsKey(addVo.showId))
						{
							school.diZiList[addVo.showId]=addVo;
						}
						else
						{
							school.diZiList.Add(addVo.showId,addVo);
						}
					}
					else if(addOrDel==2)
					{
						int archid=data.readInt();
						if(school.diZiList.ContainsKey(archid))
						{
							school.diZiList.Remove(archid);
						}
					}
				}
				break;
			case HUNPO_FRUSH:
				if(school != null && school.hunPoList!=null)
				{
					// The loop counts down from the byte read and applies each key/count pair. For
					// an existing key 7, a count of 3 sets num to 3 and a count of 0 or less
					// removes the entry. For a missing key, only a positive count creates an
					// entry.
					for(int i=data.readByte();i>0;i--)
					{
						int key=data.readInt();
						int num=data.readInt();
						if(school.hunPoList.ContainsKey(key))
						{
							if(num>0)
							{
								school.hunPoList[key].num=num;
							}
							else
							{
								school.hunPoList.Remove(key);
							}
						}
						else
						{
							if(num>0)//不存在（增加），大于0就增加
							{
                                HunPoInfoVO hun = new HunPoInfoVO();
                                hun.id = key;
                                hun.num = num;
								school.hunPoList.Add(key,hun);
							}
						}
					}
				}
				break;
			case TILI_FRUSH:
				if(school != null)
				{
					// Chicken count, current stamina, next stamina and total stamina come in that
					// order; YUANQI_FRUSH uses the same layout for yuanQi.
					school.hasChickenNum=data.readByte();
					school.tiLi=data.readInt();
					school.nextTiLi=data.readInt();
					school.allTiLi=data.readInt();
					Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SCHOOLINFO_FRUSH","tili");
				}
				break;
			case YUANQI_FRUSH:
				Log.log("YUANQI_FRUSH===================> 元气刷新");
				if(school != null)
				{
					school.hasYuanQiDanNum=data.readByte();
					school.yuanQi=data.readInt();
					Log.log("YUANQI_FRUSH===================> 元气刷新："+school.yuanQi);
					school.nextYuanQi=data.readInt();
					school.allYuanQi=data.readInt();
					Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SCHOOLINFO_FRUSH","yuanqi");
				}
				break;
			case WEIWANG_FRUSH:
				Log.log("WEIWANG_FRUSH===================> 威望刷新");
				if(school != null && school.diZiList != null)
				{
					// campWeiWang is written only when diZiList is also non-null.
					school.campWeiWang = data.readLong();
					Log.log("WEIWANG_FRUSH===================> 威望刷新:"+school.campWeiWang);
				}
				break;
			case SHANGZHEN_FRUSH:
				Log.log("SHANGZHEN_FRUSH===================>");
				if(school != null && school.diZiList != null)
				{
					long onlydizi = data.readLong();
					int showId6= data.readInt();
					HeroPlayerInfoVO diziInfoVo =(HeroPlayerInfoVO)school.diZiList[showId6];
					// The disciple's formation position arrives as a single byte.
					diziInfoVo.loc=data.readByte();
				}
				break;
			case DIZI_JINGMAI_FRUSH:
				if(school != null)
				{
					long dizionly = data.readLong();
					int showId7 = data.readInt();
					if(school.diZiList.ContainsKey(showId7))
					{
						// A missing meridian slot is created with loc set to the slot id before
						// its refresh bytes are read into it.
						int jingid=data.readByte();
						if(school.diZiList[showId7].jingmai.ContainsKey(jingid))
						{
							JingMaiInfoVO jing = (JingMaiInfoVO)school.diZiList[showId7].jingmai[jingid];
							jing.bytesReadFrush(data);
						}
						else
						{
							JingMaiInfoVO jing=new JingMaiInfoVO();
							jing.loc=jingid;
							jing.bytesReadFrush(data);
							school.diZiList[showId7].jingmai.Add(jingid,jing);
						}
					}
				}
				break;
			case DIZI_MORE_DEL:
				if(school != null)
				{
					// The count is a short, and each record is a long plus a showId; unknown ids
					// are skipped.
					int delLen = data.readShort();
					for(int i =0;i<delLen;i++)
					{
						long onlyId = data.readLong();
						int showId12= data.readInt();
						if(school.diZiList.ContainsKey(showId12))
						{
							school.diZiList.Remove(showId12);
						}
					}
				}
				break;
			case Sheng_Wang:
				if(school != null)
				{
					school.bytesWriteForUpShengWang(data);
				}
			// ShengWang_Update is sent even when school is null.
			Facade.GetInstance("DiZi_FACADE").SendNotification("ShengWang_Update");
				break;
			case Name_FRUSH:
				school.campName = data.readUTF();
				break;
            case UPDATA_YUANSHEN:
                // Convert.ToInt32 throws OverflowException when the long is outside the int range.
                school.YuanShen = Convert.ToInt32(data.readLong());
                break;
			}
		}
		
		protected void log(string msg)
		{
		}

		protected HeroPlayerInfoVO changAttrc(HeroPlayerInfoVO heroInfo,IByteBuffer data)
		{
            return heroInfo;
		}

		/// <summary>
		/// 初始化经脉相关信息
		/// </summary>
		private void initPassages(IByteBuffer data)
		{
			// Reads exactly eight one-byte ids in order and registers them as the data of a new
			// proxy under PASSAGES_INIT__PROXY.
			ArryList<int> changeList=new ArryList<int>();
			for(int i=0 ;i<8; i++)
			{
				int changeId=data.readByte();
				changeList.push(changeId);
			}
			DataFacade.GetInstance().RegisterProxy(new Proxy(ProxyName.PASSAGES_INIT__PROXY,changeList));
			
		}
		
		/// <summary>
		/// 得到当前游戏状态
		/// </summary>
		public GameState getHeroState()
		{
			// Casts the data of the GAME_STATUS_PROXY proxy to GameState; the cast throws
			// InvalidCastException if the data is of another type.
			return (GameState)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.GAME_STATUS_PROXY).Data;
		}
		
	}
}
