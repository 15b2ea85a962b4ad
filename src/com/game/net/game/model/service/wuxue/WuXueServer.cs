/*
 * Applies martial-art skill messages to the shared school record. Sub-id WUXUE_INIT builds a list
 * of WuXueVO from a short count and sends it as EQUIP_INIT on WUXUE_FACADE without touching school
 * state. ADD_SKILL adds or replaces a skill, REM_SKILL removes skills by id pairs, and
 * UPDATE_SKILL replaces a list entry and updates the matching skill of a disciple.
 */
using System;
using System.Collections.Generic;

using game.facade.data;
using com.game.common.game.model.vo.wuxue;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.log;
using PureMVC.Patterns;
using com.game.net;

namespace com.game.net.game.model.service.wuxue
{
	/// <summary>
	///	武学指令服务类
	/// </summary>
	public class WuXueServer: IService
	{
		public const int WUXUE_INIT = -1;//初始化武学
		public const int ADD_SKILL = 1;//添加武学
		public const int REM_SKILL = 2;//删除武学
		public const int UPDATE_SKILL = 3;//技能更新
		
		public WuXueServer(){

		}
		
		
		public void processMessage(IByteBuffer data)
		{
			SchoolInfoVO school =(SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			int id = data.readByte();
			Log.log("communicate====================== id: " +id);
			switch(id)
			{
			case WUXUE_INIT:
				int len=data.readShort();
                Log.log("size = " + len);
                List<WuXueVO> wuxuelist = new List<WuXueVO>();
				for(int i=0;i<len;i++)
				{
                    WuXueVO pVo = new WuXueVO();
					pVo.bytesRead(data);
					wuxuelist.Add(pVo);
				}
				Facade.GetInstance("WUXUE_FACADE").SendNotification("EQUIP_INIT", wuxuelist);
				break;
			case ADD_SKILL:
				if(school!=null)
				{
					HeroPlayerSkillVO skillVo=new HeroPlayerSkillVO();
					skillVo.bytesRead(data);
					// Contains uses the VO's own equality; on a match, entries with the same
					// skillId are removed and the new VO is appended at the end.
					if(!school.skillList.Contains(skillVo))
					{
						school.skillList.Add(skillVo);
					}
					else
					{
						for(int i=0;i<school.skillList.Count;i++)
						{
							if(school.skillList[i].skillId == skillVo.skillId)
							{
								school.skillList.RemoveAt(i);
							}
						}
						school.skillList.Add(skillVo);
					}
				}
				break;
				
			case REM_SKILL:
				if(school!=null)
				{
					int skillLen=data.readByte();
					// Each removal record is a long followed by an int, and skillLen records are
					// read in sequence.
					for(int i=0;i<skillLen;i++)
					{
						long orderId=data.readLong();
						int skillId=data.readInt();
						school.skillList.RemoveAll(delegate(HeroPlayerSkillVO skill)
						{
							return skill.orderId == skillId && skill.skillId == orderId;
						});
					}
				}
				break;
				
			case UPDATE_SKILL:
				HeroPlayerSkillVO skillVo2=new HeroPlayerSkillVO();
				skillVo2.bytesRead(data);
				int diziid=data.readInt();
				Log.log(skillVo2.orderId+" 技能等级<<<<<<<<<   "+skillVo2.skillId+"    "+skillVo2.lv+"   "+diziid);
				// The VO and the disciple id are read before this check, so the buffer is consumed
				// even when school is null.
				if(school==null) break;
				
				for(int j=0;j<school.skillList.Count;j++)
				{
					if(school.skillList[j].skillId==skillVo2.skillId)
					{
						school.skillList[j]=skillVo2;
						break;
					}
				}
				
				// For a known disciple, only lv is copied into its matching skill, so the disciple
				// keeps its own skill object.
				if(school.diZiList.ContainsKey(diziid))
				{
					for(int j=0;j<school.diZiList[diziid].skill.Count;j++)
					{
						if(school.diZiList[diziid].skill[j].skillId==skillVo2.skillId)
						{
							Log.log(skillVo2.lv+" 技能等级<<<<<<<<<    "+diziid+"   "+skillVo2.orderId);
							school.diZiList[diziid].skill[j].lv=skillVo2.lv;
							break;
						}
					}
				}
				else
				{
					// Otherwise, the first disciple found holding a skill with this skillId loses
					// that skill, and the method returns at once.
					foreach (HeroPlayerInfoVO vo in school.diZiList.Values)
					{
						for(int i=0,leni= vo.skill.Count;i<leni;i++)
						{
							if (vo.skill[i].skillId == skillVo2.skillId)
							{
								vo.skill.RemoveAt(i);
								return;
							}
						}
					}
				}
				break;
			}
		}
	}
}
