/*
 * Lists legions one page at a time, with a join button on each row, and rebuilds the rows from a
 * JunTuanInfoListVO in InitAndData. Paging and goto send JuntuanList requests through
 * JUNTUAN_MANAGE, clamped to 1..pageTotal just as in the member list. A join click sends either
 * RequstJoin or CancelRequst depending on the button's label and remembers that button in
 * ClickBtn. JoinCallback and CancelCallback later relabel the remembered button.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.facade;

public class  JunTuanListControl : GUIControl {
	static JunTuanListControl instance;
	public JunTuanListControl () {}
	
	// 数据缓存
	JunTuanInfoListVO data;
	public static JunTuanListControl Instance {
		get {
			return instance;
		}
	}
	
	/// <summary>
	/// Records the DraggablePanel's initial position and clip so that each refill resets the
	/// scroll.
	/// </summary>
	void Awake () {
		instance = this;
		UIPanel panel = this.transform.Find("DraggablePanel").GetComponent<UIPanel>(); 
		pos = panel.transform.localPosition; 
		clip = panel.clipRange;
	}
	
	Vector3 pos;
	Vector4 clip;
	
	protected override void InitData () {
	}

	public override void UpdateData (params object[] v) {
	}


	// 判断是否需要重新初始化成员列表
	public void InitAndData (game.util.Dictionary dic) {
		// Deletes rows named juntuanListItem0, juntuanListItem1, … until a name is missing; the
		// names are assigned by index below.
		int index = 0;
		while (true) {
			Transform item = this.transform.FindChild("DraggablePanel/UIGrid/juntuanListItem" + index);
			if (item != null)
				NGUITools.Destroy(item.gameObject);
			else
				break;
			index ++;
		}
		data = (JunTuanInfoListVO)dic [VOKeys.DATA];
		List<JunTuanInfoVo> list = data.list;
		GameObject o = (GameObject)Resources.Load ("UI/element/juntuanListItem");
		for (int i = 0; i < list.Count; i ++) {
			Transform tran = ((GameObject)GameObject.Instantiate(o)).transform;
			tran.parent = this.transform.FindChild ("DraggablePanel/UIGrid");
			tran.localPosition = -Vector3.forward;
			tran.localRotation = Quaternion.identity;
			tran.localScale = Vector3.one;
			tran.name = "juntuanListItem" + i;
			// Stores the whole VO on the row root, so RequstJoinJunTuan can read JunTuanID and
			// member counts from the button's parent.
			tran.GetComponent<GUIItem>().GameProperty = list[i];
			Transform info = tran.Find ("info");
			UITools.SetUILabel (info.Find ("name"), list [i].JunTuanName);
			UITools.SetUILabel (info.Find ("lv"), "Lv" + list [i].JunTuanLevel.ToString ());
			UITools.SetUILabel (info.Find ("tuanzhang"), list [i].LeaderName);
			UITools.SetUILabel (info.Find ("duiyuan"), list [i].CurrentNum + "/" + list [i].MaxNum);
			UITools.SetUILabel (info.Find ("zongshenjia"), list [i].JunTuanShenJia.ToString());
			// Declarations longer than 15 characters show their first 15 characters plus "..."; a
			// 20-character declaration becomes 15 characters and "...".
			if (list [i].Declaration.Length > 15) {
				string str = list [i].Declaration.Substring (0, 15);
				UITools.SetUILabel (info.Find ("xuanyan"), str + "...");
			} else {
				UITools.SetUILabel (info.Find ("xuanyan"), list [i].Declaration);
			}
			// isRequest 1 shows the shenqingzhong text and 0 shows the shenqing text; any other
			// value keeps the prefab label.
			if (list [i].isRequest == 1)
				UITools.SetUILabel (tran.Find ("ButtonGet/Label"), FountController.instance.getInfo(FountController.instance.shenqingzhong));
			else if (list [i].isRequest == 0)
				UITools.SetUILabel (tran.Find ("ButtonGet/Label"),  FountController.instance.getInfo(FountController.instance.shenqing));
			UIButtonMessage message = tran.Find ("ButtonGet").GetComponent<UIButtonMessage>();
			message.functionName = "RequstJoinJunTuan";
			message.target = this.gameObject;
		}	
		UITools.SetUILabel (this.transform.FindChild ("LabelPage"), data.pageNo + "/" + data.pageTotal);
		UIPanel panel = this.transform.Find("DraggablePanel").GetComponent<UIPanel>();
		panel.transform.localPosition = pos; 
		panel.clipRange = clip; 
		this.transform.FindChild ("DraggablePanel/UIGrid").GetComponent<UIGrid> ().repositionNow = true;	
	}
	
	// 翻页的处理
	private void onClickPage (GameObject gameObj) {
		if (gameObj.name == "ButtonDown") {
			if (data.pageNo < data.pageTotal) {
				game.util.Dictionary dic = new game.util.Dictionary ();
				dic [VOKeys.TYPE] = JunTuanType.JuntuanList;
				dic [VOKeys.DATA] = (data.pageNo + 1);
				global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
			}
		} else {
			if (data.pageNo > 1) {
				game.util.Dictionary dic = new game.util.Dictionary ();
				dic [VOKeys.TYPE] = JunTuanType.JuntuanList;
				dic [VOKeys.DATA] = (data.pageNo - 1);
				global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
			}
		}
	}
	
	// 页码跳转
	private void onClickGoto (GameObject gameObj) {
		int pageValue = 0;
		if (!int.TryParse (this.transform.FindChild ("ButtonLabel/Label").GetComponent<UILabel> ().text, out pageValue)) {
			return;
		}
		if (pageValue > data.pageTotal)
			pageValue = data.pageTotal;
		if (pageValue < 1)
			pageValue = 1;
		if (pageValue != data.pageNo) {
			game.util.Dictionary dic = new game.util.Dictionary ();
			dic [VOKeys.TYPE] = JunTuanType.JuntuanList;
			dic [VOKeys.DATA] = pageValue;
			global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
		}
	}

	// 点击申请加入军团的回调
	GameObject ClickBtn;
	/// <summary>
	/// The clicked button must be a direct child of the row root. A label equal to shenqingzhong
	/// cancels the pending request; otherwise a join is sent unless CurrentNum equals MaxNum. The
	/// label is not changed here.
	/// </summary>
	void RequstJoinJunTuan (GameObject obj) {
		JunTuanInfoVo vo=(JunTuanInfoVo)obj.transform.parent.GetComponent<GUIItem>().GameProperty;
		ClickBtn = obj;
		if (ClickBtn.transform.Find("Label").GetComponent<UILabel>().text == FountController.instance.getInfo(FountController.instance.shenqingzhong)) {
			game.util.Dictionary dic = new game.util.Dictionary();
			dic[VOKeys.TYPE] = JunTuanType.CancelRequst;
			dic[VOKeys.DATA] = vo.JunTuanID;
			global::game.facade.net.NetFacade.GetInstance().SendNotification(CmdConstant.JUNTUAN_MANAGE, dic);
		} else {
			// 如果军团人数满，弹出系统消息提示
			if (vo.CurrentNum == vo.MaxNum) {
				SystemInfoControl.Instance.ShowInfo (FountController.instance.getInfo(FountController.instance.juntuanrenshuyiman));
				return;
			}
			game.util.Dictionary dic = new game.util.Dictionary();
			dic[VOKeys.TYPE] = JunTuanType.RequstJoin;
			dic[VOKeys.DATA] = vo.JunTuanID;
			global::game.facade.net.NetFacade.GetInstance().SendNotification(CmdConstant.JUNTUAN_MANAGE, dic);
		}
	}

	/// <summary>
	/// Valid only after RequstJoinJunTuan has set ClickBtn; it relabels that button to the
	/// shenqingzhong text.
	/// </summary>
	public void JoinCallback () {
		UITools.SetUILabel(ClickBtn.transform.Find("Label"), FountController.instance.getInfo(FountController.instance.shenqingzhong));
	}
	
	/// <summary>
	/// Uses the same ClickBtn and restores the shenqing text.
	/// </summary>
	public void CancelCallback () {
		UITools.SetUILabel(ClickBtn.transform.Find("Label"), FountController.instance.getInfo(FountController.instance.shenqing));
	}
}
