/*
 * Handles scene messages by sub-id. Sub-id 3 carries a success flag; when it is true, a level
 * record follows that replaces the entry with the same id in the school's bigLvList or is appended
 * to it, and a "2" notification then goes to the pop-up facade. SystemInfo (4) reads a language
 * response and shows it in a system window.
 */
using System;
using game.facade.data;
using game.util;
using game.model.vo.guanQia;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade;
using PureMVC.Patterns;
using com.game.net;

namespace com.game.net.game.model.service.scene
{
	/// <summary>
	///	场景指令服务类
	/// </summary>
	public class SceneServer : IService
	{
	
		public const int SystemInfo=4;//通告
		
		
		/// <summary>
		/// 构造函数 </summary>
		public SceneServer()
		{
		}
		
		
		public void processMessage(IByteBuffer data)
		{
			int id = data.readByte();
			switch(id)
			{
			
				case 3:
					Boolean isSuc=data.readBoolean();
					if(isSuc)
					{
						BigLevelInfoVO vo=new BigLevelInfoVO();
						vo.bytesRead(data);
						
						SchoolInfoVO ss=(SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
						// index stays -1 when no entry has the same id, and that selects the
						// append branch below.
						int index=-1;
						for(int i=0;i<ss.bigLvList.Count;i++)
						{
							if(ss.bigLvList[i].id==vo.id)
							{
								index=i;
								break;
							}
						}
						if(index!=-1)
						{
							ss.bigLvList[index ]=vo;
						}
						else
						{
							ss.bigLvList.Add(vo);
						}
						Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("2");
					}
					break;
				case SystemInfo:
					LanguageData msg =LanguageKit.getLanguageReponse(data);
					NoticeManager.sendSysWindow(msg);	
					break;
			}
		}

	
	}
}
