/*
 * Decodes boss-event replies by the QyBuBaiType given at construction. Most cases post QIYU_FRUSH
 * to the popup facade with "type" and, when there is one, "data". GetBoss instead posts GET_BOSS
 * with its own dictionary. Attack builds a full StartBattleInfo and posts START_BATTLE to the
 * network facade. Every path ends by hiding the loading indicator, after any notification has been
 * sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using game.controller;
using game.model.vo.HeroPlayer;
using game.util;
using game.model.vo.guanQia;
using game.log;
using com.game.common.game.model.vo.equip;
using PureMVC.Interfaces;
using com.game.net;
using game.facade;
using game.facade.app;

public class QyBuBaiResponse : BaseResponse
	{
		private QyBuBaiType   _type ;
		public QyBuBaiResponse (QyBuBaiType type)
		{
			_type = type;
		}
		public override void onFault (IByteBuffer data)
		{
			Log.LogError("onFault");
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
		}
		public override void onSuccess (com.game.net.IByteBuffer data)
		{
			Log.LogError("onSuccess");
			Dictionary js = new Dictionary();
			switch(_type)
			{
				case QyBuBaiType.GetBoss:
					Dictionary bossData = new Dictionary();
				    // Read order is id, open flag, then time, matching the stream layout.
				    bossData["id"]=data.readInt();
					bossData["isOpen"]=data.readBoolean();
					bossData["time"]=data.readInt();
					PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("GET_BOSS", bossData);	
					break;
				case QyBuBaiType.Open:
					QyBuBaiInfo response = new QyBuBaiInfo();
					response.bytesRead(data);
					js["data"]=response;
					js["type"]=_type;
					PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",js);
					break;
				case QyBuBaiType.Attack:
					// Attack layout: each side is a UTF name and a byte count of fighter records,
					// left side first, then the battle turns, then the results, the rewards and
					// the optional pets.
					ArrayList leftList = new ArrayList();
					ArrayList rightList = new ArrayList();
					
					string leftName = data.readUTF();
					int leftCount = data.readByte();
					
					for(int i = 0; i < leftCount; i++)
					{
						StartBattleData fighter = new StartBattleData();
						fighter.read(data);
						leftList.Add(fighter);
					}
					string rightName = data.readUTF();
					int rightCount = data.readByte();
					for(int i = 0; i < rightCount; i++)
					{
						StartBattleData fighter = new StartBattleData();
						fighter.read(data);
						rightList.Add(fighter);
					}
					ArrayList turnsStack = new ArrayList();
					int turnNum = data.readByte();
					// Turns are read until a turn number of -1 appears; each turn is followed by a
					// byte count of BattleData entries. The loop ends only if readByte yields -1.
					while(turnNum != -1)
					{
						BattleTurnData turnData = new BattleTurnData();
						turnData.turnNum = turnNum;
						
						
						int dataNum = data.readByte();
						for(int i = 0; i < dataNum; i++)
						{
							BattleData batData = new BattleData();
							batData.read(data);
							turnData.turnList.Add(batData);
						}
						
						turnsStack.Add(turnData);
						turnNum = data.readByte();
					}
					
					StartBattleInfo tempinfo = new StartBattleInfo();
					tempinfo.gqData =null;
					tempinfo.leftName = leftName;
					tempinfo.rightName = rightName;
					tempinfo.leftList = leftList;
					tempinfo.rightList = rightList;
					tempinfo.battleTurnStack = turnsStack;
					// After the turns come the win flag, star level byte, exp int, level-up flag,
					// disciple exp int and money int.
					bool isWin = data.readBoolean();

					tempinfo.isWin = isWin;
					tempinfo.starLv = data.readByte();

					tempinfo.exp = data.readInt();
					tempinfo.isLv = data.readBoolean();
					tempinfo.diZiExp = data.readInt();
					tempinfo.money = data.readInt();
					
					int diZiLvCount = data.readByte();
					tempinfo.diZiLv = new Dictionary<long,string>();
					// Each entry is an int key and a long. The long must be read to keep the
					// stream aligned, and every key maps to an empty string. A duplicate key makes
					// Add throw.
					for(int m = 0 ; m < diZiLvCount ; m ++)
					{
						tempinfo.diZiLv.Add(data.readInt(),string.Empty);
						long t = data.readLong();
					}
					int lenAward = data.readByte();
					
					tempinfo.award = new AwardItem[lenAward];
					for(int i = 0; i < lenAward ; i++)
					{
						AwardItem item = new AwardItem();
						item.type = data.readByte();
						item.id = data.readInt();
						// Only type 7 is followed by an equipment record, read by
						// EquipVO2.bytesRead. Other types are just the type byte and the int id.
						if(item.type == 7)
						{
							EquipVO2 equip = new EquipVO2();
							equip.bytesRead(data);
							item.equip = equip;
						}
						tempinfo.award[i] = item;
					}
					
					tempinfo.ewaiMoney = data.readInt();
					
					tempinfo.battleType = BattleType.BuBai;
					
					try
					{
						// The pet section is optional and is read only if bytes remain. Once it is
						// present, both side flags are read, and each true flag is followed by a
						// byte count of pet id and level int pairs.
						if(data.available() > 0)
						{
							bool isHave = data.readBoolean();
							if(isHave)
							{
								int num = data.readByte();
								tempinfo.LeftBattlePetList.Clear();
								for(int i = 0 ; i < num;i++)
								{
									BattlePetInfo battlepetinfo = new BattlePetInfo();
									battlepetinfo.petid = data.readInt();
									battlepetinfo.petLevel = data.readInt();
									tempinfo.LeftBattlePetList.Add(battlepetinfo);
								}
							}
							
							bool isHaveRight = data.readBoolean();
							if(isHaveRight)
							{
								int num = data.readByte();
								tempinfo.RightBattlePetList.Clear();
								for(int i = 0 ; i < num;i++)
								{
									BattlePetInfo battlepetinfo = new BattlePetInfo();
									battlepetinfo.petid = data.readInt();
									battlepetinfo.petLevel = data.readInt();
									tempinfo.RightBattlePetList.Add(battlepetinfo);
								}
							}
						}
					}
					catch(Exception)
					{
						throw;
					}
					PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE,tempinfo);
					break;
				case QyBuBaiType.Chongsheng:
					// Chongsheng, GuWu and BossScene post a refresh only when the leading boolean
					// is true; on false, only the loading indicator is hidden.
					if(data.readBoolean())
					{
						js["type"]=_type;
						PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",js);
					}
					break;
				case QyBuBaiType.GuWu:
					if(data.readBoolean())
					{
						js["type"]=_type;
						PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",js);
					}
					break;
				case QyBuBaiType.PaiHangBang:
					// PaiHangBang and GetPaihang share this layout: a byte count, then that many
					// QyBubaiPaihang records.
					int nums = data.readByte ();
					
					List<QyBubaiPaihang> items = new List<QyBubaiPaihang>();
					
					for(int i = 0 ; i< nums ; i++)
					{
						QyBubaiPaihang item = new QyBubaiPaihang();
						item.bytesRead(data);
						items.Add(item);
					}
					js["data"]=items;
					js["type"]=_type;
					PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",js);
					break;
				case QyBuBaiType.BossScene:
					if(data.readBoolean())
					{
						// The damage int comes before the state record, so the read order must
						// stay as it is.
						js["shanghai"]=data.readInt();
						QyStateChanged stateChanged = new QyStateChanged();
						stateChanged.bytesRead(data);
						js["data"]=stateChanged;
						js["type"]=_type;
						PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",js);
					}
					break;
				case QyBuBaiType.GetPaihang:
					int paihangCount = data.readByte ();
					
					List<QyBubaiPaihang> paihangItems = new List<QyBubaiPaihang>();
					
					for(int i = 0 ; i< paihangCount ; i++)
					{
						QyBubaiPaihang item = new QyBubaiPaihang();
						item.bytesRead(data);
						paihangItems.Add(item);
					}
					js["data"]=paihangItems;
					js["type"]=_type;
					PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",js);
					break;
			}
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);

		}
	}
