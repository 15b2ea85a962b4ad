/*
 * Drives the screen of a challenge run, using the player's chuang data from KindUtil.GetHeroInfo.
 * InitData fills in the five attribute bonuses, the current stage as three digit sprites, the star
 * and award counts, three opponent portraits, and the sweep button. CheckToShowAttr opens an
 * attribute-choice popup whose callback, SelectAttr, sends the chosen index with
 * YONGCHUANG_SELECTATTR. StartAtk maps the clicked opponent button to a guanQia entry and sends
 * YONGCHUANG_ATTACK, at most once every two seconds. The other handlers close the screen, open the
 * ranking, send a sweep request, or show the tips.
 */
using UnityEngine;
using System;
using PureMVC.Patterns;
using game.log;
using game.util;
using game.facade;
using game.model.vo.HeroPlayer;
using System.Collections.Generic;

public class YongChuangUI : MonoBehaviour {
	/// <summary>
	/// Time.time of the last attack that was accepted. It starts at 0, so clicks in the first two
	/// seconds of play are also ignored.
	/// </summary>
	private float CurrentTime;
	// Use this for initialization
	void Start () {
      
	}

	public void InitData(){
		YongChuangInfo info = KindUtil.GetHeroInfo ().chuang;
		Log.log ("yInfo.addAttr.Count:" + info.nowAddAttr.Count);
		// When any bonus exists, entries 0 to 4 are all read, so nowAddAttr must then hold at
		// least five entries.
		if (info.nowAddAttr.Count > 0) {
			Log.log (info.nowAddAttr [0] ["data"]);
			// "data" is a fraction. For example, 0.15 becomes 15 and shows "+15%" in green
			// ([238e23]); a 0 shows "+0%" without the colour tag.
			int value = Convert.ToInt32(Convert.ToSingle(info.nowAddAttr[0]["data"])*100);
            Log.LogError("勇闯数据加成00》》" + value);
            Log.LogError("勇闯数据名字00》》" + info.nowAddAttr[0]["name"].ToString());
            // The "name" key is looked up in ShuXingJianSuoConfigData, and its show text is
            // displayed.
            transform.Find("group/Label1").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[0]["name"].ToString()].show;
            transform.Find("group/Label6").GetComponent<UILabel>().text = (value>0?"[238e23]":"") +  "+" + value + "%";
			value = Convert.ToInt32(Convert.ToSingle(info.nowAddAttr[1]["data"])*100);
            Log.LogError("勇闯数据加成11》》" + value);
            Log.LogError("勇闯数据名字11》》" + info.nowAddAttr[1]["name"].ToString());
            transform.Find("group/Label2").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[1]["name"].ToString()].show;
            transform.Find("group/Label7").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";
			value = Convert.ToInt32(Convert.ToSingle(info.nowAddAttr[2]["data"])*100);
            Log.LogError("勇闯数据加成22》》" + value);
            Log.LogError("勇闯数据名字22》》" + info.nowAddAttr[2]["name"].ToString());
            transform.Find("group/Label3").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[2]["name"].ToString()].show;
            transform.Find("group/Label8").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";
			value = Convert.ToInt32(Convert.ToSingle(info.nowAddAttr[3]["data"])*100);
            Log.LogError("勇闯数据加成33》》" + value);
            Log.LogError("勇闯数据名字33》》" + info.nowAddAttr[3]["name"].ToString());
            transform.Find("group/Label4").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[3]["name"].ToString()].show;
            transform.Find("group/Label9").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";
			value = Convert.ToInt32(Convert.ToSingle(info.nowAddAttr[4]["data"])*100);
            Log.LogError("勇闯数据加成44》》" + value);
            Log.LogError("勇闯数据名字44》》" + info.nowAddAttr[4]["name"].ToString());
            transform.Find("group/Label5").GetComponent<UILabel>().text = "" + ShuXingJianSuoConfigData.getSelf().data[info.nowAddAttr[4]["name"].ToString()].show;
            transform.Find("group/Label10").GetComponent<UILabel>().text = (value > 0 ? "[238e23]" : "") + "+" + value + "%";
		}
		// All three digits are reset to 0 first, so a short stage number keeps leading zeros; for
		// example, 7 shows 0,0,7 and 42 shows 0,4,2.
		transform.Find("group/bai").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(0);
		transform.Find("group/shi").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(0);
		transform.Find("group/ge").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(0);
		// Each character of the stage number is a single digit parsed back to an int for its
		// sprite.
		char[] nowG = info.nowGuanQian.ToString().ToCharArray ();
		if (nowG.Length == 1) {
			transform.Find("group/ge").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(nowG[0].ToString()));
		} else if (nowG.Length == 2) {
			transform.Find("group/shi").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(nowG[0].ToString()));
			transform.Find("group/ge").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(nowG[1].ToString()));
		} else {
			transform.Find("group/bai").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(nowG[0].ToString()));
			transform.Find("group/shi").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(nowG[1].ToString()));
			transform.Find("group/ge").GetComponent<UISprite>().spriteName = KindUtil.GetNumTexture(Convert.ToInt32(nowG[2].ToString()));
		}
		transform.Find("group/Label12").GetComponent<UILabel>().text = ""+info.nowStar;
		transform.Find("group/Label14").GetComponent<UILabel>().text = ""+info.shengYuStar;
		transform.Find("group/Label16").GetComponent<UILabel>().text = ""+info.shengYuGetAward;
		transform.Find("Label").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.benmengjinri) + info.maxYiChuang + FountController.instance.getInfo(FountController.instance.guandexing);
		transform.Find("Label1").GetComponent<UILabel>().text = ""+info.maxStar;

		List<ChuangGuanQia> infoList = info.guanQia;
		if (infoList != null && infoList.Count>0) {
			// guanQia[0] goes to Button3, [1] to Button2 and [2] to Button1, the same mapping that
			// StartAtk uses, so a non-empty list needs three entries.
			string modelId = DiZiCofigData.getSelf().dataDic[infoList[0].diZiId].showId;
			// Loads the body texture at role/<showId>/<showId>_shenti; the "as" cast yields null
			// if nothing loads.
			Texture2D t = Resources.Load ("role/"+modelId+"/"+modelId+"_shenti") as Texture2D;
			transform.Find("Button3/show").GetComponent<UITexture>().mainTexture = t;

			modelId = DiZiCofigData.getSelf().dataDic[infoList[1].diZiId].showId;
			t = Resources.Load ("role/"+modelId+"/"+modelId+"_shenti") as Texture2D;
			transform.Find("Button2/show").GetComponent<UITexture>().mainTexture = t;
			
			modelId = DiZiCofigData.getSelf().dataDic[infoList[2].diZiId].showId;
			t = Resources.Load ("role/"+modelId+"/"+modelId+"_shenti") as Texture2D;
			transform.Find("Button1/show").GetComponent<UITexture>().mainTexture = t;
		}

		// The sweep button shows only when at least one try has been used and the run is back at
		// stage 1.
		if (info.yiChuang != 0 && info.nowGuanQian == 1) {
			transform.Find("ButtonSaoDang").gameObject.SetActive(true);
		} else {
			transform.Find("ButtonSaoDang").gameObject.SetActive(false);
		}
		// ButtonSaoDang must already carry a UIButtonMessage; its handler is pointed at SaoDang on
		// every InitData.
		UIButtonMessage msg = transform.Find("ButtonSaoDang").GetComponent<UIButtonMessage>();
		msg.target = this.gameObject;
		msg.functionName = "SaoDang";
		
	}

	public bool CheckToShowAttr(){
		List<Dictionary> attrInfo = KindUtil.GetHeroInfo ().chuang.addAttr;
		// The popup opens only when addAttr is not empty, more than 3 stars remain, and the run is
		// past stage 1. The true result tells the caller that a choice is pending.
		if (attrInfo != null && attrInfo.Count>0 && KindUtil.GetHeroInfo ().chuang.shengYuStar>3 && KindUtil.GetHeroInfo ().chuang.nowGuanQian!=1) {
			Dictionary d = new Dictionary ();
			d ["target"] = this.gameObject;
			d ["functionName"] = "SelectAttr";
			// The popup is given this object and the name "SelectAttr" to call back.
			TanChuKuangControl.Instance.Show(TanChuKuangType.YongChuangAddAttr,d);
			return true;
		}
		return false;
	}

	void SelectAttr(Dictionary data){
		TanChuKuangControl.Instance.Close ();
		// SelectAttr expects the chosen option's index under "data".
		int index = Convert.ToInt32(data["data"]);
		Log.log ("select index:" + index);
		Dictionary d = new Dictionary ();
		d ["index"] = index;
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("YONGCHUANG_SELECTATTR", d);
	}

	
	void StartAtk(GameObject g){
		// Clicks within two seconds of the last accepted attack are dropped.
		if(Time.time - CurrentTime<2){
			return;
		}
		CurrentTime = Time.time;
		string name = g.name;
		int gIndex = 0;
		// Any other button name keeps gIndex 0 and attacks the first stage.
		if (name == "Button3") {
			gIndex = 0;
		}
		else if (name == "Button2") {
			gIndex = 1;
		}
	else if (name == "Button1") {
			gIndex = 2;
		}
		Dictionary d = new Dictionary ();
		d ["id"] = KindUtil.GetHeroInfo ().chuang.guanQia [gIndex].id;
		d ["index"] = gIndex;
		//标记关闭引导
		MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
		MainUICtroler.isCheck = true;
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("YONGCHUANG_ATTACK", d);
	}

	void Close(){
		GUIManage.Instance.CloseRequestUI (this.gameObject);
        // Once the screen is closed, QiYuControl refreshes its current pane.
        QiYuControl.Instance.UpdateNowPaneInfo();
	}

	void PaiHangBang(){
		GUIManage.Instance.RequestFirstUI2 ("MojiaopaihangUI", new game.util.Dictionary ());
	}

	void SaoDang(){
		// The sweep request carries no payload.
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("YONGCHUANG_SAODANG");
	}

	public void ShowTips(){
		// Nothing in this class hides the Tips object again.
		transform.Find ("Tips").gameObject.SetActive (true);
	}
}
