/*
 * Decodes a plunder battle reply into a StartBattleInfo and starts the battle. onSuccess calls
 * battleData with BattleType.Lve_Duo, and battleData reads the whole buffer in a fixed order:
 * award item, role id, both sides' names and units, battle turns, result fields, optional item ids
 * and optional pet lists. It then posts START_BATTLE on the net facade. Only after battleData
 * returns does onSuccess hide the loading indicator, so an exception during parsing leaves the
 * indicator shown.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.controller;
using game.util;
using game.facade.app;
using PureMVC.Patterns;
using game.facade;
using System.Collections;
using game.facade.pop;

public class LveDuoAttackResponse : BaseResponse
{

	public LveDuoAttackResponse():base(){
		
	}
	
	public override void onFault(IByteBuffer data) {
		
	}
	
	public override void onSuccess(IByteBuffer data) {
		//读取逻辑
		battleData(data,BattleType.Lve_Duo);
		GameFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);

	}

	/// <summary>
	/// Every read depends on the one before it, so a field added, dropped or reordered here shifts
	/// every later read.
	/// </summary>
	public void battleData(IByteBuffer data,BattleType bLv){
		game.model.vo.guanQia.AwardItem item = new game.model.vo.guanQia.AwardItem();
		// The award item is read as type byte, id int and num byte, and becomes the single entry
		// of award.
		item.type = data.readByte();
		item.id = data.readInt();
		item.num = data.readByte();
		int roleID = data.readInt();
		
		ArrayList leftList = new ArrayList();
		ArrayList rightList = new ArrayList();
		
		string leftName = data.readUTF();
		// Each side is a name string followed by a count byte and that many StartBattleData
		// records.
		for(int i=data.readByte(),j = 0;j<i;j++){
			StartBattleData startBattleData = new StartBattleData();
			startBattleData.read(data);
			leftList.Add(startBattleData);
		}
		
		string rightName = data.readUTF();
		int jLen = data.readByte();
		for(int j=0;j<jLen;j++){
			StartBattleData startBattleData = new StartBattleData();
			startBattleData.read(data);
			rightList.Add(startBattleData);
		}
		
		ArrayList battleTurnStack = new ArrayList();
		// Turns form a list ended by a byte read as -1. For example, the bytes 1, 2, two
		// BattleData, 2, 0, -1 give two turns: turn 1 with two actions and turn 2 with none.
		for(int battleNum = data.readByte(); battleNum != -1;battleNum = data.readByte()){
			BattleTurnData battleTurnData = new BattleTurnData();
			battleTurnData.turnNum = battleNum;
			int battleLen = data.readByte();
			for(int l=0;l<battleLen;l++){
				BattleData battleData = new BattleData();
				battleData.read(data);
				battleTurnData.turnList.Add(battleData);
			}
			battleTurnStack.Add(battleTurnData);
		}
		StartBattleInfo startBattleInfo = new StartBattleInfo();
		startBattleInfo.gqData = null;
		startBattleInfo.leftName = leftName;
		startBattleInfo.rightName = rightName;
		startBattleInfo.leftList = leftList;
		startBattleInfo.rightList = rightList;
		startBattleInfo.battleTurnStack = battleTurnStack;
		// The result block follows the turns: win flag, star level byte, exp int, level flag,
		// diZiExp int, money int.
		bool isWin = data.readBoolean();
		startBattleInfo.isWin = isWin;
		startBattleInfo.starLv = (int)data.readByte();
		startBattleInfo.battleType = bLv;
		startBattleInfo.exp = data.readInt();
			startBattleInfo.isLv = data.readBoolean();
			startBattleInfo.diZiExp = data.readInt();
			startBattleInfo.money = data.readInt();
			int num = data.readByte();
			startBattleInfo.diZiLv = new System.Collections.Generic.Dictionary<long, string>();
			// Each entry reads an int, stored as a key with an empty string, and then a long; a
			// repeated int key makes Dictionary.Add throw ArgumentException.
			for (int i = 0; i < num; i++)
			{
				startBattleInfo.diZiLv.Add(data.readInt(), string.Empty);
				long lv=data.readLong();
			}
			startBattleInfo.award = new game.model.vo.guanQia.AwardItem[1];
			startBattleInfo.award[0] = item;
			startBattleInfo.roleID=roleID;
		// This byte is consumed to keep the position aligned and is not stored.
		data.readByte();
		if (startBattleInfo.isWin)
		{
			// The item-id list is present in the reply only after a win.
			int wuPinCount = data.readByte();
			for (int j = 0; j < wuPinCount; j++)
			{
				int id = data.readInt();
				startBattleInfo.WuPinID.Add(id);
			}

		}
		try
		{
			// The pet sections are optional: when the buffer is exhausted here, both pet lists are
			// left as they are. Otherwise each side has a flag, and when the flag is true a count
			// byte follows with that many pairs of pet id and level ints.
			if (data.available() > 0)
			{
				if (data.readBoolean())
				{
					int k = data.readByte();
					startBattleInfo.LeftBattlePetList.Clear();
					for (int i = 0; i < k; i++)
					{
						BattlePetInfo info = new BattlePetInfo();
						info.petid = data.readInt();
						info.petLevel = data.readInt();
						startBattleInfo.LeftBattlePetList.Add(info);
					}
				}
				if (data.readBoolean())
				{
					int count = data.readByte();
					startBattleInfo.RightBattlePetList.Clear();
					for (int i = 0; i < count; i++)
					{
						BattlePetInfo info = new BattlePetInfo();
						info.petid = data.readInt();
						info.petLevel = data.readInt();
						startBattleInfo.RightBattlePetList.Add(info);
					}
				}
			}
		}
		catch (System.Exception)
		{
			throw;
		}
		// Posted before onSuccess hides the loading indicator.
		GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE,startBattleInfo);
		
	}
}
