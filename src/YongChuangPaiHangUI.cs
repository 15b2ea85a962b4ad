/*
 * Shows the ranking panel for one tab and opens a ranked hero's details. Start picks a tab from
 * the player's diziNum and sends a YONGCHUANG_PAIHANG notification with that tab's index, and
 * GetData sends the same notification when the player clicks another tab. ResponseFrush takes the
 * reply, keeps it in _d, and rebuilds the grid with one row per entry. Each row's look button
 * calls ShowInfo, which turns the row back into a list index and requests that entry's hero by id.
 * ShowHeroInfo then hides this panel and opens diziAboutUI with the result.
 */
using UnityEngine;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using game.util;
using game.log;
using game.facade;

public class YongChuangPaiHangUI : MonoBehaviour {
	/// <summary>
	/// Panel position and clip range are saved in Awake, before any scrolling, and restored at the
	/// end of each ResponseFrush so that a new list starts at the top.
	/// </summary>
	private Vector3 pos;
	private Vector4 clip;
	private Transform grid;

	/// <summary>
	/// The last reply from ResponseFrush. ShowInfo indexes its "list", so ShowInfo depends on a
	/// refresh having already happened.
	/// </summary>
	private Dictionary _d;

	void Awake () {
		UIPanel panel = transform.Find ("Panel").GetComponent<UIPanel> ();
		pos = panel.transform.localPosition;
		clip = panel.clipRange;
	}

	// Use this for initialization
	void Start () {
		grid = transform.Find ("Panel/UIGrid");
		// Only diziNum values from 4 to 7 have a matching tab under "Tab". Any other value falls
		// back to tab 4; for example, 3 opens tab 4.
		int campLv = ZhangMenConfigData.getSelf ().getZhangMenData (KindUtil.GetHeroInfo ().campLv).diziNum;
		if(campLv<4 || campLv>7){
			transform.Find("Tab/"+4).GetComponent<UICheckbox>().startsChecked = true;
			Dictionary d = new Dictionary();
			d["index"]= 4;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG",d);
		}else{
			transform.Find("Tab/"+campLv).GetComponent<UICheckbox>().startsChecked = true;
			Dictionary  d = new Dictionary();
			d["index"]= campLv;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG",d);
		}
	}

	void Close(){
		GUIManage.Instance.CloseRequestUI(this.gameObject);
	}

	void GetData(GameObject target){
		// The tab object's name is the index, so tabs must have numeric names or Convert.ToInt16
		// throws.
		int campLv = Convert.ToInt16(target.name);
		Dictionary d = new Dictionary();
		d["index"]= campLv;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG",d);
	}
	
	public void ResponseFrush(Dictionary d){
		_d = d;
		//清除之前的
		while (grid.childCount > 0) {
			Transform t = grid.GetChild(0);
			t.parent = null;
			Destroy(t.gameObject);
		}
		// A negative rank shows the weishangbang text instead of a number.
		int oldRank = Convert.ToInt16(d["oldRank"]);
		transform.Find("info/old").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.ningzuoripaiming)+"："+(oldRank>=0?oldRank+"":FountController.instance.getInfo(FountController.instance.weishangbang));
		int rank = Convert.ToInt16(d["rank"]);
		transform.Find("info/now").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.yucejinripaiming)+"："+(rank>=0?rank+"":FountController.instance.getInfo(FountController.instance.weishangbang));

		List<YongChuangPaiHangInfo> list = (List<YongChuangPaiHangInfo>)d["list"];
		GameObject item = (GameObject)Resources.Load("UI/element/MojiaoItem");
		Log.log("list:"+list.Count);
		for (int i=0; i<list.Count; i++) {
			YongChuangPaiHangInfo info = list[i];
			GameObject go = (GameObject)Instantiate(item);
			go.transform.parent = this.grid;
			go.transform.localScale = Vector3.one;
			// The row is named by its list position; ShowInfo parses this name back to an index.
			go.name = i+"";

			go.transform.Find("info/LabelName").GetComponent<UILabel>().text = ""+info.name;
			go.transform.Find("info/lv").GetComponent<UILabel>().text = ""+info.lv;
			go.transform.Find("info/lvNum").GetComponent<UILabel>().text = ""+info.maxLevel;
			go.transform.Find("info/star").GetComponent<UILabel>().text = ""+info.maxStar;

			Transform rank1 = go.transform.Find("Group/rank1");
			// Two sprites show the rank. For 37, rank1 shows 3 and rank2 shows 7, with rank1 at x
			// -400. For 5, rank1 shows 5 at x -388 and rank2 is hidden.
			int rank2 = info.rank % 10;
			int rank1L = info.rank / 10;
			if(info.rank.ToString().Length>1) {
				rank1.localPosition = new Vector3(-400f,rank1.localPosition.y,rank1.localPosition.z);
				rank1.GetComponent<UISprite>().spriteName = ""+KindUtil.GetNumTexture1(rank1L);
				go.transform.Find("Group/rank2").GetComponent<UISprite>().spriteName = ""+KindUtil.GetNumTexture1(rank2);
			}else{
				rank1.localPosition = new Vector3(-388f,rank1.localPosition.y,rank1.localPosition.z);
				rank1.GetComponent<UISprite>().spriteName = ""+KindUtil.GetNumTexture1(rank2);
				go.transform.Find("Group/rank2").gameObject.SetActive(false);
			}

			// VIP levels use one or two sprites. For example, 12 shows vip1 as 1 and vip2 as 2,
			// while 7 shows only vip1.
			if(info.vip<10){
				go.transform.Find("Group/vip1").GetComponent<UISprite>().spriteName = ""+KindUtil.GetNum2(info.vip);
				go.transform.Find("Group/vip2").gameObject.SetActive(false);
			}else{
				go.transform.Find("Group/vip1").GetComponent<UISprite>().spriteName = ""+KindUtil.GetNum2(info.vip/10);
				go.transform.Find("Group/vip2").gameObject.SetActive(true);
				go.transform.Find("Group/vip2").GetComponent<UISprite>().spriteName = ""+KindUtil.GetNum2(info.vip%10);
			}

			// The button message sends the clicked button's GameObject to ShowInfo on this panel.
			UIButtonMessage msg = go.transform.Find("ButtonLook").gameObject.AddComponent<UIButtonMessage>();
			msg.target = this.gameObject;
			msg.functionName = "ShowInfo";
		}
		// Asks the grid to lay out the new rows on its next update.
		grid.GetComponent<UIGrid>().repositionNow = true;

		UIPanel panel = transform.Find ("Panel").GetComponent<UIPanel> ();
		panel.transform.localPosition = pos;
		panel.clipRange = clip;
    }

	void ShowInfo(GameObject target){
		// The target is the ButtonLook object; its parent is the row, whose name is the list
		// index.
		int i = Convert.ToInt16(target.transform.parent.name);//i=第几行
		Dictionary dd = new Dictionary();
		dd["index"]= ((List<YongChuangPaiHangInfo>)_d["list"])[i].id;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PAIHANG_GETHERO",dd);
	}

	/// <summary>
	/// The hero map is passed on to diziAboutUI under the key "otherList".
	/// </summary>
	public void ShowHeroInfo(Dictionary<int,game.model.vo.HeroPlayer.HeroPlayerInfoVO> d){
		this.gameObject.SetActive (false);
		Dictionary _d = new Dictionary ();
		_d ["otherList"] = d;
		GUIManage.Instance.RequestFirstUI2 ("diziAboutUI", _d);
	}
}
