/*
 * Turns a yongchuang attack reply into a StartBattleInfo and starts the battle. Both outcomes hide
 * the loading indicator first, and a fault only logs the language message. battleData reads the
 * buffer strictly in wire order: sides, turns, result fields, dizi entries, awards, currency and
 * optional pets. It then posts START_BATTLE on the NET_FACADE. The constructor's dictionary is not
 * read from the buffer; it is passed through as gqData.
 */
using game.facade;
using game.facade.app;
using game.log;
using game.model.vo.guanQia;
using com.game.net;
using game.util;
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using com.game.common.game.model.vo.equip;

public class YongChuangAttackResponse : BaseResponse
{
	/// <summary>
	/// Passed through unchanged into StartBattleInfo.gqData.
	/// </summary>
	private Dictionary _d;

	public YongChuangAttackResponse(Dictionary d)
	{
		this._d = d;
	}

	public override void onFault(IByteBuffer data)
	{
		Log.log(new object[]
		{
			"selrelia YongChuangAttackResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data)
		});
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		Log.log(new object[]
		{
			"selrelia YongChuangAttackResponse success"
		});
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
		// Loading is already hidden here, so an exception while parsing does not leave the
		// indicator showing.
		this.battleData(data, BattleType.YONG_CHUANG);
	}

	public void battleData(IByteBuffer data, BattleType bLv)
	{
		ArrayList leftList = new ArrayList();
		ArrayList rightList = new ArrayList();
		// Each side is a UTF name, then a byte count, then that many StartBattleData records; the
		// left side is read in full before the right.
		string leftName = data.readUTF();
		int leftCount = (int)data.readByte();
		for (int i = 0; i < leftCount; i++)
		{
			StartBattleData startBattleData = new StartBattleData();
			startBattleData.read(data);
			leftList.Add(startBattleData);
		}
		string rightName = data.readUTF();
		int rightCount = (int)data.readByte();
		for (int j = 0; j < rightCount; j++)
		{
			StartBattleData startBattleData = new StartBattleData();
			startBattleData.read(data);
			rightList.Add(startBattleData);
		}
		ArrayList turnStack = new ArrayList();
		// Turns repeat until a turn number of -1, and each turn holds a byte count of BattleData
		// actions. Example: 1, 2, two actions, 2, 0, -1 gives two turns, the second one empty.
		for (int k = (int)data.readByte(); k != -1; k = (int)data.readByte())
		{
			BattleTurnData battleTurnData = new BattleTurnData();
			battleTurnData.turnNum = k;
			int actionCount = (int)data.readByte();
			for (int l = 0; l < actionCount; l++)
			{
				BattleData battleData = new BattleData();
				battleData.read(data);
				battleTurnData.turnList.Add(battleData);
			}
			turnStack.Add(battleTurnData);
		}
		StartBattleInfo startBattleInfo = new StartBattleInfo();
		startBattleInfo.gqData = this._d;
		startBattleInfo.leftName = leftName;
		startBattleInfo.rightName = rightName;
		startBattleInfo.leftList = leftList;
		startBattleInfo.rightList = rightList;
		startBattleInfo.battleTurnStack = turnStack;
		// These result fields carry no tags, so they must be read in exactly this order.
		bool isWin = data.readBoolean();
		startBattleInfo.isWin = isWin;
		startBattleInfo.starLv = (int)data.readByte();
		startBattleInfo.battleType = bLv;
		startBattleInfo.exp = data.readInt();
		startBattleInfo.isLv = data.readBoolean();
		startBattleInfo.diZiExp = data.readInt();
		startBattleInfo.money = data.readInt();
		int diZiCount = (int)data.readByte();
		// Each dizi entry is an int key followed by a long. Only the key is kept, mapped to an
		// empty string, and a repeated key makes Add throw.
		startBattleInfo.diZiLv = new System.Collections.Generic.Dictionary<long, string>();
		for (int m = 0; m < diZiCount; m++)
		{
			startBattleInfo.diZiLv.Add((long)data.readInt(), string.Empty);
			long num5 = data.readLong();
			Log.log(new object[]
			{
				m + "   " + num5
			});
		}
		int awardCount = (int)data.readByte();
		startBattleInfo.award = new AwardItem[awardCount];
		for (int n = 0; n < awardCount; n++)
		{
			AwardItem awardItem = new AwardItem();
			awardItem.type = (int)data.readByte();
			awardItem.id = data.readInt();
			// Only type 7 awards carry an EquipVO2 body after the id.
			if (awardItem.type == 7)
			{
				EquipVO2 equip = new EquipVO2();
				equip.bytesRead(data);
				awardItem.equip = equip;
			}
			startBattleInfo.award[n] = awardItem;
		}
		startBattleInfo.yuanBao = data.readInt();
		startBattleInfo.star = (int)data.readByte();
		Log.log(new object[]
		{
			"yuanBao:" + startBattleInfo.yuanBao
		});
		Log.log(new object[]
		{
			"star:" + startBattleInfo.star
		});
		// Positive money and yuanBao become type 8 items with ids 13000002 and 13000001, placed
		// before the server awards. Example: money 500, yuanBao 0 and two awards give three items,
		// with the money item first.
		List<AwardItem> extraAwards = new List<AwardItem>();
		if (startBattleInfo.money > 0)
		{
			AwardItem moneyAward = new AwardItem
			{
				type = 8,
				id = 13000002,
				num = startBattleInfo.money
			};
			extraAwards.Add(moneyAward);
		}
		if (startBattleInfo.yuanBao > 0)
		{
			AwardItem yuanBaoAward = new AwardItem
			{
				type = 8,
				id = 13000001,
				num = startBattleInfo.yuanBao
			};
			extraAwards.Add(yuanBaoAward);
		}
		List<AwardItem> allAwards = new List<AwardItem>();
		allAwards.AddRange(extraAwards);
		allAwards.AddRange(startBattleInfo.award);
		startBattleInfo.award = allAwards.ToArray();
		startBattleInfo.ewaiMoney = data.readInt();
		try
		{
			// Pets are read only if bytes remain after ewaiMoney, so shorter replies still parse.
			// Each side is a flag, then a byte count, then pairs of int id and level.
			if (data.available() > 0)
			{
				if (data.readBoolean())
				{
					int leftPetCount = (int)data.readByte();
					startBattleInfo.LeftBattlePetList.Clear();
					for (int i = 0; i < leftPetCount; ++i)
					{
						BattlePetInfo battlePet = new BattlePetInfo();
						battlePet.petid = data.readInt();
						battlePet.petLevel = data.readInt();
						startBattleInfo.LeftBattlePetList.Add(battlePet);
					}
				}

				if (data.readBoolean())
				{
					int rightPetCount = (int)data.readByte();
					startBattleInfo.RightBattlePetList.Clear();
					for (int i = 0; i < rightPetCount; ++i)
					{
						BattlePetInfo battlePet = new BattlePetInfo();
						battlePet.petid = data.readInt();
						battlePet.petLevel = data.readInt();
						startBattleInfo.RightBattlePetList.Add(battlePet);
					}
				}
			}
		}
		catch (Exception)
		{
			throw;
		}
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, startBattleInfo);
	}
}
