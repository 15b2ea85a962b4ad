/*
 * Shows a player record popup in one of two modes, chosen by the type of the object passed to
 * UpdateData2. A PlayerInfo shows that player's line-up, record and formation and offers a
 * challenge checkbox and a details button. A LunJianInfoVO shows the local player's record and
 * takes the line-up, worth and active formation from the HERO_PLAYER_INFO proxy; it hides the
 * challenge section and wires the formation and training buttons. Both modes fill slots 1 to 7
 * from locDic through DiZiCofigData and draw the experience bar with expShow. The challenge is
 * sent from OnActivate, which the checkbox calls and which ignores its first call.
 */
using System;
using System.Collections.Generic;
using com.game.common.game.model.vo.lunjian;
using game.facade.data;
using game.facade.net;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;
using UnityEngine;

public class LJPlayerInfoControl : GUIControl
{
	/// <summary>
	/// Set in InitData rather than Awake, so it stays null until InitData has run.
	/// </summary>
	public static LJPlayerInfoControl Instance
	{
		get
		{
			return LJPlayerInfoControl.player;
		}
	}

	protected override void InitData()
	{
		LJPlayerInfoControl.player = this;
	}

	/// <summary>
	/// Truncates toward zero to two decimals: 0.6667 gives a fraction of 66.67, which becomes 66,
	/// so the result is 0.66.
	/// </summary>
	private float Round(float f)
	{
		float fraction = f - (float)((int)f);
		fraction *= 100f;
		int hundredths = (int)fraction;
		return (float)((int)f) + (float)hundredths / 100f;
	}

	public override void UpdateData(object[] v)
	{
		// Always uses the first argument and a fixed remaining-challenge count of 5.
		this.UpdateData2(v[0], 5);
	}

	public void UpdateData2(object v, int _leftTiaoZhanCount)
	{
		this.leftTiaoZhanCount = _leftTiaoZhanCount;
		if (v is PlayerInfo)
		{
			this.playerInfo = (PlayerInfo)v;
			// Slot transforms are named "1" to "7". Positions found in locDic show that disciple
			// and the rest are hidden.
			for (int i = 1; i <= 7; i++)
			{
				if (this.playerInfo.locDic.ContainsKey(i))
				{
					DiZiData diziData = DiZiCofigData.getSelf().dataDic[this.playerInfo.locDic[i]];
					this.UpdateItem(diziData, i);
				}
				else
				{
					this.DelItem(i);
				}
			}
			// Hides the own-formation buttons, unchecks the checkbox and makes this object its
			// event receiver so that OnActivate receives its toggles.
			base.transform.FindChild("buzheng").gameObject.SetActive(false);
			base.transform.FindChild("tiaozhan/Checkbox").GetComponent<UICheckbox>().isChecked = false;
			base.transform.FindChild("tiaozhan/Checkbox").GetComponent<UICheckbox>().eventReceiver = base.transform.gameObject;
			UITools.SetUILabel(base.transform.FindChild("Info/Label2"), this.playerInfo.shenjia + string.Empty);
			UITools.SetUILabel(base.transform.FindChild("Info/Label4"), this.playerInfo.totalMatch + FountController.instance.getInfo(FountController.instance.chang));
			UITools.SetUILabel(base.transform.FindChild("Info/Label6"), this.playerInfo.winMatch + FountController.instance.getInfo(FountController.instance.chang));
			// Losses are computed as total minus wins.
			UITools.SetUILabel(base.transform.FindChild("Info/Label8"), this.playerInfo.totalMatch - this.playerInfo.winMatch + FountController.instance.getInfo(FountController.instance.chang));
			// With no matches the rate is 0, which avoids dividing by zero. Otherwise 2 wins of 3
			// gives Round(0.6667) = 0.66, shown as 66%.
			UITools.SetUILabel(base.transform.FindChild("Info/Label10"), ((this.playerInfo.totalMatch == 0) ? 0f : (100f * this.Round(Convert.ToSingle(this.playerInfo.winMatch) / Convert.ToSingle(this.playerInfo.totalMatch)))) + "%");
			UITools.SetUILabel(base.transform.FindChild("Info/Label15"), this.playerInfo.exp.ToString());
			UITools.SetUILabel(base.transform.FindChild("Info/LabelName"), this.playerInfo.playerName);
			this.expShow(this.playerInfo.level, this.playerInfo.expScale);
			// A zhenFaId of -1 means no formation, and the four slot elements are hidden.
			if (this.playerInfo.zhenFaId != -1L)
			{
				base.transform.FindChild("slot/Label").gameObject.SetActive(true);
				base.transform.FindChild("slot/Sprite (MPXX0039)").gameObject.SetActive(true);
				base.transform.FindChild("slot/Texture").gameObject.SetActive(true);
				base.transform.FindChild("slot/Sprite (lunjianxiulian09)").gameObject.SetActive(true);
				ZhenFaData zhenFaData = ZhenFaConfigData.getSelf().dataDic[this.playerInfo.zhenFaId];
				UITools.SetUILabel(base.transform.FindChild("slot/Label"), this.playerInfo.zhenFaLvl.ToString());
				UITools.SetUISprite(base.transform.FindChild("slot/Sprite (MPXX0039)"), zhenFaData.pinZhi);
				UITools.SetUITexture(base.transform.FindChild("slot/Texture"), "Icons/icon/" + zhenFaData.icon.ToString());
			}
			else
			{
				base.transform.FindChild("slot/Label").gameObject.SetActive(false);
				base.transform.FindChild("slot/Sprite (MPXX0039)").gameObject.SetActive(false);
				base.transform.FindChild("slot/Texture").gameObject.SetActive(false);
				base.transform.FindChild("slot/Sprite (lunjianxiulian09)").gameObject.SetActive(false);
			}
			// Clicking tiaozhan/Button calls onClickInfo on this object.
			UIButtonMessage tiaoZhanButtonMessage = base.transform.FindChild("tiaozhan/Button").gameObject.AddComponent<UIButtonMessage>();
			tiaoZhanButtonMessage.target = base.gameObject;
			tiaoZhanButtonMessage.trigger = UIButtonMessage.Trigger.OnClick;
			tiaoZhanButtonMessage.functionName = "onClickInfo";
			return;
		}
		if (v is LunJianInfoVO)
		{
			LunJianInfoVO lunJianInfoVO = (LunJianInfoVO)v;
			// In this mode the line-up, worth, formation and name come from the proxy's
			// SchoolInfoVO, and only the match record and experience come from the VO passed in.
			SchoolInfoVO schoolInfoVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			for (int j = 1; j <= 7; j++)
			{
				if (schoolInfoVO.locDic.ContainsKey(j))
				{
					DiZiData diziData = DiZiCofigData.getSelf().dataDic[schoolInfoVO.locDic[j]];
					this.UpdateItem(diziData, j);
				}
				else
				{
					this.DelItem(j);
				}
			}
			UITools.SetUILabel(base.transform.FindChild("Info/Label2"), schoolInfoVO.nowChuZhanShenJia + string.Empty);
			base.transform.FindChild("tiaozhan").gameObject.SetActive(false);
			UITools.SetUILabel(base.transform.FindChild("Info/Label4"), lunJianInfoVO.totalMatch + FountController.instance.getInfo(FountController.instance.chang));
			UITools.SetUILabel(base.transform.FindChild("Info/Label6"), lunJianInfoVO.winMatch + FountController.instance.getInfo(FountController.instance.chang));
			UITools.SetUILabel(base.transform.FindChild("Info/Label8"), lunJianInfoVO.totalMatch - lunJianInfoVO.winMatch + FountController.instance.getInfo(FountController.instance.chang));
			// Same rate rule as the other branch: 0 when no matches, otherwise truncated to two
			// decimals and scaled by 100.
			float winRate = 0f;
			if (lunJianInfoVO.totalMatch != 0)
			{
				winRate = this.Round(Convert.ToSingle(lunJianInfoVO.winMatch) / Convert.ToSingle(lunJianInfoVO.totalMatch));
			}
			UITools.SetUILabel(base.transform.FindChild("Info/Label10"), winRate * 100f + "%");
			UITools.SetUILabel(base.transform.FindChild("Info/Label15"), lunJianInfoVO.exp.ToString());
			this.expShow(lunJianInfoVO.level, lunJianInfoVO.expScale);
			UIButtonMessage zhenFaButtonMessage = base.transform.FindChild("buzheng/ButtonBuzheng").gameObject.AddComponent<UIButtonMessage>();
			zhenFaButtonMessage.target = base.gameObject;
			zhenFaButtonMessage.trigger = UIButtonMessage.Trigger.OnClick;
			zhenFaButtonMessage.functionName = "onClickZhenFa";
			UIButtonMessage xiuLianButtonMessage = base.transform.FindChild("buzheng/Button").gameObject.AddComponent<UIButtonMessage>();
			xiuLianButtonMessage.target = base.gameObject;
			xiuLianButtonMessage.trigger = UIButtonMessage.Trigger.OnClick;
			xiuLianButtonMessage.functionName = "OnClickXiuLian";
			if (schoolInfoVO.nowZhenFaId != -1L)
			{
				base.transform.FindChild("slot/Label").gameObject.SetActive(true);
				base.transform.FindChild("slot/Sprite (MPXX0039)").gameObject.SetActive(true);
				base.transform.FindChild("slot/Texture").gameObject.SetActive(true);
				base.transform.FindChild("slot/Sprite (lunjianxiulian09)").gameObject.SetActive(true);
				ZhenFaInfoVO zhenFaInfoVO = new ZhenFaInfoVO();
				// Scans the owned formations for nowZhenFaId and keeps the last match. If none
				// matches, a new ZhenFaInfoVO with default fields is used.
				foreach (ZhenFaInfoVO ownedZhenFaVO in schoolInfoVO.zhenFaList.Values)
				{
					if (ownedZhenFaVO.zhenFaId == schoolInfoVO.nowZhenFaId)
					{
						zhenFaInfoVO = ownedZhenFaVO;
					}
				}
				// Config is looked up by the owned formation's orderId here, while the PlayerInfo
				// branch uses zhenFaId directly.
				ZhenFaData zhenFaData = ZhenFaConfigData.getSelf().dataDic[zhenFaInfoVO.orderId];
				UITools.SetUILabel(base.transform.FindChild("slot/Label"), zhenFaInfoVO.zhenFaLv.ToString());
				UITools.SetUISprite(base.transform.FindChild("slot/Sprite (MPXX0039)"), zhenFaData.pinZhi);
				UITools.SetUITexture(base.transform.FindChild("slot/Texture"), "Icons/icon/" + zhenFaData.icon.ToString());
			}
			else
			{
				base.transform.FindChild("slot/Label").gameObject.SetActive(false);
				base.transform.FindChild("slot/Sprite (MPXX0039)").gameObject.SetActive(false);
				base.transform.FindChild("slot/Texture").gameObject.SetActive(false);
				base.transform.FindChild("slot/Sprite (lunjianxiulian09)").gameObject.SetActive(false);
			}
			UITools.SetUILabel(base.transform.FindChild("Info/LabelName"), schoolInfoVO.campName);
		}
	}

	public void onClickInfo()
	{
		// Unity defers Destroy until the end of the frame, so playerInfo can still be read on the
		// next line. It is set only in PlayerInfo mode.
		UnityEngine.Object.Destroy(base.gameObject);
		NetFacade.GetInstance().SendNotification("VIEW_XIANGQING_C", this.playerInfo.playerId);
	}

	public void onClickZhenFa()
	{
		PublicBGCtroler.instance.HideTheTextureBG();
		// The parent is read before destroying this object, then hidden, and the "Manoeuver" UI is
		// opened at GUILevel Three.
		GameObject parentObject = base.transform.parent.gameObject;
		UnityEngine.Object.Destroy(base.gameObject);
		parentObject.SetActive(false);
		GameObject manoeuverUI = GUIManage.Instance.RequestFirstUI2("Manoeuver");
		GUILevel guiLevel = manoeuverUI.GetComponent<GUILevel>();
		guiLevel.level = GUILevel.SelectGUILevel.Three;
	}

	/// <summary>
	/// From level 3 upward the three labels show level-1, level and level+1, with the slider in the
	/// right half, so level 10 at expScale 0.4 gives 9, 10, 11 and 0.7. Below level 3 the labels
	/// are fixed at 1, 2, 3: level 1 or lower fills the left half (0.4 gives 0.2), and level 2
	/// fills the right half (0.4 gives 0.7).
	/// </summary>
	private void expShow(int level, float expScale)
	{
		if (level < 3)
		{
			UITools.SetUILabel(base.transform.FindChild("Info/Label11"), "1");
			UITools.SetUILabel(base.transform.FindChild("Info/Label12"), "2");
			UITools.SetUILabel(base.transform.FindChild("Info/Label13"), "3");
			if (level < 2)
			{
				base.transform.FindChild("Info/Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f * expScale;
			}
			else
			{
				base.transform.FindChild("Info/Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f + 0.5f * expScale;
			}
		}
		else
		{
			UITools.SetUILabel(base.transform.FindChild("Info/Label11"), (level - 1).ToString());
			UITools.SetUILabel(base.transform.FindChild("Info/Label12"), level.ToString());
			UITools.SetUILabel(base.transform.FindChild("Info/Label13"), (level + 1).ToString());
			base.transform.FindChild("Info/Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f + 0.5f * expScale;
		}
	}

	/// <summary>
	/// Does nothing when the slot is missing. It never sets the slot active, so a slot hidden
	/// earlier by DelItem stays hidden. The portrait path is "role/{showId}/{showId}_touxiang".
	/// </summary>
	private void UpdateItem(DiZiData diziData, int loc)
	{
		Transform slotTransform = base.transform.FindChild(loc.ToString());
		if (slotTransform != null)
		{
			this.SetUISprite(slotTransform.FindChild("Sprite (MPXX0039)"), diziData.quality);
			// Quality above 4 shows the biaozhi marker with a sprite set for 5 and for 6. Higher
			// values keep whatever sprite the marker already had.
			if (diziData.quality > 4)
			{
				slotTransform.Find("biaozhi").gameObject.SetActive(true);
				if (diziData.quality == 5)
				{
					slotTransform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
				}
				else if (diziData.quality == 6)
				{
					slotTransform.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
				}
			}
			else
			{
				slotTransform.Find("biaozhi").gameObject.SetActive(false);
			}
			UITools.SetUITexture(slotTransform.FindChild("Texture"), "role/" + diziData.showId + "/" + diziData.showId + "_touxiang");
		}
	}

	private void DelItem(int loc)
	{
		Transform slotTransform = base.transform.FindChild(loc.ToString());
		slotTransform.gameObject.SetActive(false);
	}

	/// <summary>
	/// The checkbox event receiver gets OnActivate(bool). The first call only sets isSend, and
	/// after that only a true state acts. With zero challenges left a popup is shown. Otherwise a
	/// TIAOZHAN_C request is sent unless the target is the local hero. The popup closes in either
	/// case, and the checkbox is disabled first so it cannot act again.
	/// </summary>
	private void OnActivate(bool state)
	{
		if (this.isSend && state)
		{
			if (this.leftTiaoZhanCount == 0)
			{
				base.transform.transform.FindChild("tiaozhan/Checkbox").GetComponent<UICheckbox>().enabled = false;
				Dictionary popupData = new Dictionary();
				popupData["id"] = 13000007;
				TanChuKuangControl.Instance.Show(TanChuKuangType.TiaoZhan, popupData);
			}
			else
			{
				base.transform.transform.FindChild("tiaozhan/Checkbox").GetComponent<UICheckbox>().enabled = false;
				// In own-record mode playerInfo is null, so nothing is sent but the popup still
				// closes.
				if (this.playerInfo != null)
				{
					if (KindUtil.GetHeroInfo().id == this.playerInfo.playerId)
					{
						SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.bunengtiaozhanziji));
					}
					else
					{
						Dictionary challengeData = new Dictionary();
						// The request carries the target's level under "index" and its player id
						// under "id".
						challengeData["index"] = this.playerInfo.level;
						challengeData["id"] = this.playerInfo.playerId;
						Debug.Log("开始挑战  " + this.playerInfo.level + "        " + this.playerInfo.playerId);
						MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
						MainUICtroler.isCheck = true;
						NetFacade.GetInstance().SendNotification("TIAOZHAN_C", challengeData);
					}
				}
			}
			this.Close();
		}
		this.isSend = true;
	}

	/// <summary>
	/// Qualities 0 and 1 share a sprite. Any value outside 0 to 4, including 5 and 6, leaves an
	/// empty sprite name.
	/// </summary>
	private void SetUISprite(Transform trans, int quality)
	{
		string spriteName = string.Empty;
		switch (quality)
		{
		case 0:
		case 1:
			spriteName = "17";
			break;
		case 2:
			spriteName = "19";
			break;
		case 3:
			spriteName = "18";
			break;
		case 4:
			spriteName = "16";
			break;
		}
		trans.GetComponent<UISprite>().spriteName = spriteName;
	}

	private void OnClickXiuLian()
	{
		// Below the required camp level, a message naming that level is shown and the popup stays
		// open. Otherwise the popup is destroyed and diziAboutUI opens with showUI set to 3.
		if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DiziXiLianLevelID))
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.qindengjidayu) + ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DiziXiLianLevelID) + FountController.instance.getInfo(FountController.instance.jicainengjinru));
			return;
		}
		UnityEngine.Object.Destroy(base.gameObject);
		Dictionary uiData = new Dictionary();
		uiData["showUI"] = 3;
		GUIManage.Instance.RequestFirstUI2("diziAboutUI", uiData);
		PublicBGCtroler.instance.HideTheTextureBG();
	}

	/// <summary>
	/// Set only by the PlayerInfo branch of UpdateData2.
	/// </summary>
	private PlayerInfo playerInfo;

	private static LJPlayerInfoControl player;

	/// <summary>
	/// False until OnActivate has run once, so the checkbox's first callback does not send a
	/// challenge.
	/// </summary>
	private bool isSend;

	/// <summary>
	/// Set on every UpdateData2 call. OnActivate only tests it for zero.
	/// </summary>
	private int leftTiaoZhanCount;
}
