/*
 * Updates formation, disciple and cultivation state on the school record, dispatching on a leading
 * sub-id byte. Most cases change the record fetched from the HERO_PLAYER_INFO proxy and then may
 * notify listeners: REFURBISH on ZHENFA_FACADE after positions change, and XiuLianBiao or
 * XiuLianNetUp on XiuLian_Facade for cultivation. Some cases read a fixed header before testing
 * school for null, while others test first and then read.
 */
using System.Collections.Generic;

using game.facade.data;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;
using com.game.net;

using game.util;
using game.log;
using game.model.proxy;
using game.model.vo.jingmai;
using PureMVC.Patterns;

namespace com.game.net.game.model.service.zhenfa
{
	/// <summary>
	///	阵法指令服务类
	/// </summary>
	public class ZhenFaServer: IService {
		
		
		/// <summary>
		/// 构造函数 </summary>
		public ZhenFaServer() {
			
		}
		
		
		private const int HUAN_WEI_ZHI = 3;
		private const int DIZI_SKILL_UPDATE = 6;
		private const int REFURBISH_SINGLE_DIZI_SKILLS = 7;
		private const int DIZI_EQUIP_UPDATE = 8;
		private const int DIZI_EQUIP_UPDATE2 = 9;
		
		private const int CHUZHAN_SHENJIA_FRUSH = 10;
		
		private const int OPEN_XIAOHUOBAN = 33;
		
		public void processMessage(IByteBuffer data)
		{
			SchoolInfoVO school =(SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			int id = data.readByte();
			Log.log("communicate====================== id: " +id);
			switch(id)
			{
			case HUAN_WEI_ZHI:
				int leng=data.readByte();
				Dictionary<int,int> loc = new Dictionary<int,int>();
				
				for(int i=0;i<leng;i++)
				{
					int showDiziid=data.readInt();
					int dizipos=data.readByte();
					// Keys are positions and values are disciple ids; Dictionary.Add throws
					// ArgumentException on a repeated position.
					loc.Add(dizipos,showDiziid);
				}
				
				if(school==null) break;
				// The new map replaces the old one whole rather than being merged into it.
				school.locDic=loc;
				
				Facade.GetInstance("ZHENFA_FACADE").SendNotification("REFURBISH");
				break;
				
			case DIZI_SKILL_UPDATE:
				if(school==null) break;
				int diziSkillLen=data.readShort();
				for(int i=0;i<diziSkillLen;i++)
				{
					long skillId=data.readLong();
					int orderId=data.readInt();
					string diziStr=data.readUTF();
					for(int j=0;j<school.skillList.Count;j++)
					{
						// The long is compared to skillId and the int to orderId, and diZiStr is
						// set on every list entry that matches both, not just the first.
						if(skillId == school.skillList[j].skillId && orderId == school.skillList[j].orderId)
						{
							
							school.skillList[j].diZiStr=diziStr;
						}
					}
					
				}
				break;
			case REFURBISH_SINGLE_DIZI_SKILLS:
				long only=data.readLong();
				int showId2=data.readInt();
				if(school==null) break;
				// The skill count and skill records are read only for a known disciple; for an
				// unknown showId, those bytes stay in the buffer.
				if(school.diZiList.ContainsKey(showId2))
				{
					// The disciple's skills are cleared first, so after this case they hold
					// exactly the skills in this message.
					school.diZiList[showId2].skill.Clear();
					int skillLen=data.readByte();
					for(int i =0;i<skillLen;i++)
					{
						HeroPlayerSkillVO skill=new HeroPlayerSkillVO();
						skill.bytesReadForDiZi(data);
						school.diZiList[showId2].skill.Add(skill);
					}
				}
				break;
			case DIZI_EQUIP_UPDATE:
				if(school==null) break;
				int eqLen=data.readShort();
				for(int i=0;i<eqLen;i++)
				{
					long eqId=data.readLong();
					int id1=data.readInt();
					string name=data.readUTF();
					
					// Only the name of equipment already in equipList changes; ids that are not in
					// the list are skipped.
					if(school.equipList.ContainsKey(eqId))
					{
						school.equipList[eqId].name=name;
					}
				}
				break;
			case DIZI_EQUIP_UPDATE2:
				long onlydizi=data.readLong();
				int showdizi=data.readInt();
				int tempLen=data.readByte();
				if(school==null) break;
				if(school.diZiList.ContainsKey(showdizi))
				{
					// The disciple's equipment is rebuilt from scratch with references to
					// school.equipList entries, and a slot whose equip id is missing from
					// equipList is left out.
					school.diZiList[showdizi].equip.Clear();
					for(int i=0;i<tempLen;i++)
					{
						int place=data.readInt();
						long equipId=data.readLong();
						if(school.equipList.ContainsKey(equipId))
						{
							school.diZiList[showdizi].equip.Add(school.equipList[equipId]);
						}
					}
					
				}
				break;	
			case CHUZHAN_SHENJIA_FRUSH:
				if(school != null)
				{
					// The school's nowChuZhanShenJia is overwritten with a single int.
					school.nowChuZhanShenJia = data.readInt();
				}
				break;
			case 21:
				int xl_len = data.readByte();
				Log.LogError("刷新弟子修炼列表服务器返回成功:" + xl_len);
				// A zero count sends XiuLianBiao with no body; otherwise the body is a dictionary
				// keyed by ID.
				if(xl_len>0){
					Dictionary<int,XiuLianBiaoClient> dic = new Dictionary<int,XiuLianBiaoClient>();
					
					for(int index=0; index < xl_len; index ++){
						XiuLianBiaoClient xiulian_clint = new XiuLianBiaoClient();
						xiulian_clint.ID = data.readInt();
						xiulian_clint.ZhuangTai = data.readBoolean();
						Log.LogError("刷新弟子修炼列表 1111:" + index + " id:" +xiulian_clint.ID +" ZhuangTai:"+xiulian_clint.ZhuangTai) ;
						// For a repeated ID, the first entry read is kept.
						if(!dic.ContainsKey(xiulian_clint.ID)){
							dic.Add(xiulian_clint.ID,xiulian_clint);
						}
					}
					Log.LogError("刷新弟子修炼列表发送给客户端111111");
					Facade.GetInstance("XiuLian_Facade").SendNotification("XiuLianBiao",dic);
					Log.LogError("刷新弟子修炼列表发送给客户端222222");
				}
				else{
					Log.LogError("刷新弟子修炼列表 为空");
					Facade.GetInstance("XiuLian_Facade").SendNotification("XiuLianBiao");
				}
				break;
				
			case 24:
				if(school != null)
				{
					// Parsing the rest of the cultivation block is left to the school record,
					// after which listeners are told to refresh.
					school.byteWriteForXiuLian(data);

					Facade.GetInstance("XiuLian_Facade").SendNotification("XiuLianNetUp");
				}
				break;
			case 25:
				if(school != null)
				{
					int showId = data.readInt();
					Log.log("修炼非阻塞 9,25协议 ："+showId);
				
					if(school.diZiList.ContainsKey(showId))
					{
						HeroPlayerInfoVO heroDizi=school.diZiList[showId];
						// The cultivation object and its attribute map are created on first use
						// and reused afterwards; the map is cleared so it holds only this
						// message's attributes.
						if(heroDizi.diziXiuLian == null)
						{
							heroDizi.diziXiuLian = new DiZiXiuLian();
						}
						heroDizi.diziXiuLian.xinQing=data.readInt();
						Log.log("修炼非阻塞 9,25协议 ："+heroDizi.diziXiuLian.xinQing);
						heroDizi.diziXiuLian.chengGongLv=data.readInt();
						Log.log("修炼非阻塞 9,25协议 ："+heroDizi.diziXiuLian.chengGongLv);
						int attrLen = data.readByte();
						if(heroDizi.diziXiuLian.shuXingDic == null)
						{
							heroDizi.diziXiuLian.shuXingDic =new System.Collections.Generic.Dictionary<int,string>();
						}
						else
						{
							heroDizi.diziXiuLian.shuXingDic.Clear();
						}
						for(int i = 0;i<attrLen;i ++ )
						{
							int key = data.readShort();
							string val = data.readUTF();
							Log.log("修炼非阻塞 9,25协议 ："+key +"   "+val);
							// Each attribute is a short key and a UTF string; for a repeated key,
							// the first value is kept.
							if(!heroDizi.diziXiuLian.shuXingDic.ContainsKey(key))
							{
								heroDizi.diziXiuLian.shuXingDic.Add(key,val);
							}
						}
						school.diZiList[showId]=heroDizi;
						Facade.GetInstance("XiuLian_Facade").SendNotification("XiuLianNetUp");
					}
				}
				break;
			case OPEN_XIAOHUOBAN:
				xiaohuobanVO xvo = new xiaohuobanVO();
				xvo.bytesRead(data);
				break;
				
			}
		}
	}
}
