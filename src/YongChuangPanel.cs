/*
 * Fills the entry panel with today's challenge summary from the player's chuang data and starts a
 * run or opens the ranking. Start caches the child transforms and then fills them. InitData
 * refills them on request. YongChuang checks two conditions before it opens MojiaoUI2 and sends
 * YONGCHUANG_PANEL.
 */
using UnityEngine;
using PureMVC.Patterns;
using game.log;
using game.facade;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;

public class YongChuangPanel : MonoBehaviour {
	private Transform maxLV;
	private Transform maxStar;
	private Transform yiChuang;
	private Transform shengYu;
	private Transform chuangBtn;
	// Use this for initialization
	void Start () {
		maxLV = transform.Find("group/Label");
		maxStar = transform.Find("group/Label1");
		yiChuang = transform.Find("group/Sprite (maojiao0)");
		shengYu = transform.Find("group/Sprite (maojiao3)");
		chuangBtn = transform.Find("RightPanel/ButtonContuine/Sprite (yongchuang)");
		Log.log("Start");
		InitInfo();
	}

	public void InitData(){
		Log.log("InitData");
		InitInfo();
	}

	/// <summary>
	/// Each block checks its cached transform, because the fields stay null until Start runs. An
	/// InitData call before Start therefore changes nothing.
	/// </summary>
	private void InitInfo(){
		YongChuangInfo info = KindUtil.GetHeroInfo().chuang;
		if(maxLV != null){
			maxLV.GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.benmengjinri) 
				+ info.maxYiChuang + FountController.instance.getInfo(FountController.instance.guandexing);
			maxStar.GetComponent<UILabel>().text =""+ info.maxStar;
		}
		if(yiChuang != null){
			// The counts are shown as sprites named by GetYiChuangNum.
			yiChuang.GetComponent<UISprite>().spriteName = GetYiChuangNum(info.yiChuang);
		}
		if(shengYu != null){
			// Remaining tries equal maxChuang minus yiChuang; for example, 3 - 1 = 2 gives
			// "maojiao2".
			shengYu.GetComponent<UISprite>().spriteName = GetYiChuangNum(info.maxChuang - info.yiChuang);
		}
		if(chuangBtn != null){
            // A nowGuanQian above 1 shows the "jixu" sprite, otherwise "yongchuang".
            chuangBtn.GetComponent<UISprite>().spriteName = info.nowGuanQian>1?"jixu":"yongchuang";
            SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
            if (heroInfo.chuang.maxChuang == heroInfo.chuang.yiChuang)
            {
                //为防止界面切换时候sprite未及时更改，设为灰色。
                chuangBtn.parent.Find("Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
            }
		}
	}

	void YongChuang(){
		SchoolInfoVO info = KindUtil.GetHeroInfo ();
		// Fewer than four entries in locDic stops the run and shows the zhishaoshangzhensiren
		// message.
		if (info.locDic.Count < 4) {
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.zhishaoshangzhensiren));
			return;
		}
        // When all of today's tries are used, the JinRiYongChuanZiShuDao message is shown instead.
        if (info.chuang.maxChuang == KindUtil.GetHeroInfo().chuang.yiChuang) {
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.JinRiYongChuanZiShuDao));
			return;
		}
		GUIManage.Instance.RequestFirstUI2 ("MojiaoUI2", new game.util.Dictionary ());
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("YONGCHUANG_PANEL");
	}

	void PaiHangBang(){
		GUIManage.Instance.RequestFirstUI2 ("MojiaopaihangUI", new game.util.Dictionary ());
	}
	
	/// <summary>
	/// A sprite must exist for every value passed in, for example "maojiao0".
	/// </summary>
	string GetYiChuangNum(int num){
		string s = "maojiao"+num.ToString();
		Debug_our.LogError("7");
		return s;
	}

	
}
