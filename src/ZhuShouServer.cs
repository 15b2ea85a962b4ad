/*
 * Applies server pushes that add, update or remove entries in two dictionaries, chengJiuInfos and
 * meiRiRenWuInfoVOs, held on the SchoolInfoVO kept by the HERO_PLAYER_INFO proxy. processMessage
 * reads a one-byte subtype, then an id, plus a rate for add and update, calls ZhuShouInfoVO.init,
 * and switches on vO.type to pick the dictionary. Each handled subtype then sends a notification
 * on the ZhuShou_FACADE facade with the same name it passed to init, carrying the same VO, so
 * listeners run after the dictionary has changed.
 */
using System.Collections.Generic;
using com.game.common.game.ZhuShou;
using com.game.common.game;
using com.game.net;
using game.facade.data;
using game.log;
using game.model.proxy;
using game.model.vo;
using PureMVC.Patterns;
using HeroPlayer = game.model.vo.HeroPlayer;

public class ZhuShouServer : IService
{
	public void processMessage(IByteBuffer data)
	{
		// The subtype byte is read before the null check, so it is consumed even when the message
		// is dropped.
		int num = data.readByte();
		HeroPlayer.SchoolInfoVO schoolInfoVO = (HeroPlayer.SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		// Without player data the message is dropped: no id or rate is read and no notification is
		// sent.
		if (schoolInfoVO == null)
		{
			return;
		}
		// Subtypes other than 2, 3 and 4 change nothing and send no notification.
		switch (num)
		{
		case 2:
		{
			ZhuShouInfoVO vO = new ZhuShouInfoVO();
			vO.id = data.readInt();
			vO.rate = data.readInt();
			vO.init("ZhuShouZengJia");
			Log.log(new object[]
			{
				"增加成就或每日任务:" + vO.type + "   " + vO.id + "  " + vO.rate
			});
			// Only type 1 or 2 changes a dictionary; any other type still reaches the notification
			// below.
			switch (vO.type)
			{
			case 1:
				// An id already present keeps its old rate, because the add never overwrites.
				if (!schoolInfoVO.chengJiuInfos.ContainsKey(vO.id))
				{
					Log.log(new object[]
					{
						"增加成就:" + vO.type + "   " + vO.id + "  " + vO.rate
					});
					schoolInfoVO.chengJiuInfos.Add(vO.id, new ChengJiuInfoVO(vO.id, vO.rate));
				}
				break;
			case 2:
				if (!schoolInfoVO.meiRiRenWuInfoVOs.ContainsKey(vO.id))
				{
					Log.log(new object[]
					{
						"增加每日任务:" + vO.type + "   " + vO.id + "  " + vO.rate
					});
					schoolInfoVO.meiRiRenWuInfoVOs.Add(vO.id, new MeiRiRenWuInfoVO(vO.id, vO.rate));
				}
				break;
			}
			Facade.GetInstance("ZhuShou_FACADE").SendNotification("ZhuShouZengJia", vO);
			break;
		}
		case 3:
		{
			ZhuShouInfoVO vO = new ZhuShouInfoVO();
			vO.id = data.readInt();
			vO.rate = data.readInt();
			vO.init("ZhuShouGengXin");
			Log.log(new object[]
			{
				string.Concat(new object[]
				{
					"更新成就或每日任务:",
					vO.type,
					"   ",
					vO.id,
					"  ",
					vO.rate
				})
			});
			switch (vO.type)
			{
			case 1:
				// An update for an id not yet added changes nothing, but the notification still
				// goes out.
				if (schoolInfoVO.chengJiuInfos.ContainsKey(vO.id))
				{
					Log.log(new object[]
					{
						string.Concat(new object[]
						{
							"更新成就:",
							vO.type,
							"   ",
							vO.id,
							"  ",
							vO.rate
						})
					});
					schoolInfoVO.chengJiuInfos[vO.id].rate = vO.rate;
				}
				break;
			case 2:
				if (schoolInfoVO.meiRiRenWuInfoVOs.ContainsKey(vO.id))
				{
					Log.log(new object[]
					{
						string.Concat(new object[]
						{
							"更新每日任务:",
							vO.type,
							"   ",
							vO.id,
							"  ",
							vO.rate
						})
					});
					schoolInfoVO.meiRiRenWuInfoVOs[vO.id].rate = vO.rate;
				}
				break;
			}
			Facade.GetInstance("ZhuShou_FACADE").SendNotification("ZhuShouGengXin", vO);
			break;
		}
		case 4:
		{
			// Removal reads only an id; unlike add and update, no rate follows it.
			ZhuShouInfoVO vO = new ZhuShouInfoVO();
			vO.id = data.readInt();
			vO.init("ZhuShouYiChu");
			Log.log(new object[]
			{
				"移除某项成就或每日任务:" + vO.type + "   " + vO.id + "  "
			});
			switch (vO.type)
			{
			case 1:
				// Removing an id that is not present changes nothing, and the notification is
				// still sent.
				if (schoolInfoVO.chengJiuInfos.ContainsKey(vO.id))
				{
					Log.log(new object[]
					{
						string.Concat(new object[]
						{
							"移除某项成就:",
							vO.type,
							"   ",
							vO.id,
							"  "
						})
					});
					schoolInfoVO.chengJiuInfos.Remove(vO.id);
				}
				break;
			case 2:
				if (schoolInfoVO.meiRiRenWuInfoVOs.ContainsKey(vO.id))
				{
					Log.log(new object[]
					{
						string.Concat(new object[]
						{
							"移除某项每日任务:",
							vO.type,
							"   ",
							vO.id,
							"  "
						})
					});
					schoolInfoVO.meiRiRenWuInfoVOs.Remove(vO.id);
				}
				break;
			}
			Facade.GetInstance("ZhuShou_FACADE").SendNotification("ZhuShouYiChu", vO);
			break;
		}
		}
	}
}
