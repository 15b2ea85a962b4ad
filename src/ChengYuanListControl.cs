/*
 * Shows a paged list of legion members or, for viewers of grade 1 or 2, a paged list of pending
 * join requests. InitAndData rebuilds the rows each time from the JunTuanInfoListVO it is given.
 * Tabs, page buttons and the goto field send JUNTUAN_MANAGE notifications carrying the current
 * list type and a page number. Buttons are wired through UIButtonMessage targets pointing at this
 * object, so clicks reach the private handlers by method name. Member management runs through a
 * chain of menus, ButtonTips then PositionTips then OperateTips, which passes a prepared
 * dictionary forward until the confirm button sends it.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.facade;

public class  ChengYuanListControl : GUIControl {
	/// <summary>
	/// Set only in Awake, so Instance returns null until this component has awoken.
	/// </summary>
	static ChengYuanListControl instance;
	public ChengYuanListControl () {}
	/// <summary>
	/// The last page handed to InitAndData; every paging, response and management handler reads
	/// pageNo or pageTotal from it, so InitAndData must have run before any of them fires.
	/// </summary>
	JunTuanInfoListVO data;
	public static ChengYuanListControl Instance {
		get {
			return instance;
		}
	}
	
	/// <summary>
	/// Starts on the member tab and records each panel's initial position and clip range, so that
	/// InitAndData can restore the scroll state after every refill.
	/// </summary>
	void Awake () {
		instance = this;
		current = JunTuanType.ChengYuanList;
		this.transform.Find ("Tab/list").GetComponent<UICheckbox>().StartsChechedUI(true);
		UIPanel panel = this.transform.Find("Panel1").GetComponent<UIPanel>();
		pos1 = panel.transform.localPosition; 
		clip1 = panel.clipRange; 
		UIPanel panel2 = this.transform.Find("Panel2").GetComponent<UIPanel>();
		pos2 = panel2.transform.localPosition; 
		clip2 = panel2.clipRange;
	}

	/// <summary>
	/// Captured in Awake; restoring position and clipRange together returns the draggable panel to
	/// its starting scroll offset.
	/// </summary>
	Vector3 pos1;
	Vector4 clip1;
	Vector3 pos2;
	Vector4 clip2;

	protected override void InitData () {
	}

	public override void UpdateData (params object[] v) {
	}
	
	/// <summary>
	/// The two list modes; current decides which panel, prefab and request type InitAndData and the
	/// paging handlers use.
	/// </summary>
	const JunTuanType CHENGYUAN = JunTuanType.ChengYuanList;
	const JunTuanType SHENGQING = JunTuanType.ShowRequstList;
	JunTuanType current;
	static Dictionary<string, int> pw;

	// 判断是否需要重新初始化成员列表
	public void InitAndData (game.util.Dictionary dic) {
		// Clears the old rows by probing the names chengyuanItem0, chengyuanItem1, … until one is
		// missing, so rows must keep contiguous index names for all of them to be removed.
		int index = 0;
		while (true) {
			Transform item = this.transform.FindChild("Panel1/UIGrid/chengyuanItem" + index);
			if (item != null)
				NGUITools.Destroy(item.gameObject);
			else
				break;
			index ++;
		}
		
		index = 0;
		while (true) {
			Transform item = this.transform.FindChild("Panel2/UIGrid/checkItem" + index);
			if (item != null)
				NGUITools.Destroy(item.gameObject);
			else
				break;
			index ++;
		}
		
		// Only viewers of grade 1 or 2 see the requests tab.
		if (MyJunTuanControl.Instance.JunTuanInfo.Grade == 1 || MyJunTuanControl.Instance.JunTuanInfo.Grade == 2)	
			this.transform.Find ("Tab/check").gameObject.SetActive (true);
		else
			this.transform.Find ("Tab/check").gameObject.SetActive (false);
		

		
		
		if (current == CHENGYUAN) {
			this.transform.Find ("Panel1").gameObject.SetActive (true);
			this.transform.Find ("Panel2").gameObject.SetActive (false);
			// dic must hold a JunTuanInfoListVO under VOKeys.DATA; the cast throws for any other
			// type.
			data = (JunTuanInfoListVO)dic [VOKeys.DATA];
			List<JunTuanInfoVo> list = data.list;
			GameObject o = (GameObject)Resources.Load ("UI/element/chengyuanItem");
			for (int i = 0; i < list.Count; i ++) {
				Transform tran = ((GameObject)GameObject.Instantiate(o)).transform;
				tran.parent = this.transform.FindChild ("Panel1/UIGrid");
				// Sets z to -1; UIGrid lays out x and y once repositionNow is set below.
				tran.localPosition = -Vector3.forward;
				tran.localScale = Vector3.one;
				// The index-based name is what the clearing loop at the top of the next call
				// searches for.
				tran.name = "chengyuanItem" + i;
				Transform info = tran.Find ("info");
				// Grades 1, 2 and 3 pick the tuanzhang, futuanzhang and chengyuan strings; any
				// other grade leaves the zhiwei label as it is in the prefab.
				switch (list [i].Grade) {
				case 1:
					UITools.SetUILabel (info.Find ("zhiwei"), FountController.instance.getInfo(FountController.instance.tuanzhang) + ":");
					break;
				case 2:
					UITools.SetUILabel (info.Find ("zhiwei"), FountController.instance.getInfo(FountController.instance.futuanzhang) + ":");
					break;
				case 3:
					UITools.SetUILabel (info.Find ("zhiwei"), FountController.instance.getInfo(FountController.instance.chengyuan) + ":");
					break;
				}
				UITools.SetUILabel (info.Find ("zonggongxun"), list [i].GongXun.ToString ());
				UITools.SetUILabel (info.Find ("zongshenjia"), list [i].ShenJia.ToString ());
				UITools.SetUILabel (info.Find ("lv"), "Lv" + list [i].Level.ToString ());
				UITools.SetUILabel (info.Find ("name"), list [i].Name.ToString ());
				// LeaveTime -1 hides the status line, 0 shows the online text, and any other value
				// is formatted by GetTime.
				if (list [i].LeaveTime == -1)
					info.Find ("des").gameObject.SetActive (false);
				else if (list [i].LeaveTime == 0) {
					info.Find ("des").gameObject.SetActive (true);
					UITools.SetUILabel (info.Find ("des"), FountController.instance.getInfo(FountController.instance.online));
				} else {
					info.Find ("des").gameObject.SetActive (true);
					UITools.SetUILabel (info.Find ("des"), GetTime (list [i].LeaveTime));
				}
				
				// The RoleId stored in the GUIItem on ButtonView is what clickViewXiangQing reads
				// to know which member was clicked.
				UIButtonMessage message = tran.FindChild ("ButtonView").gameObject.AddComponent<UIButtonMessage>();
				GUIItem item=tran.FindChild("ButtonView").gameObject.AddComponent<GUIItem>();
				item.GameProperty=list[i].RoleId;
				message.functionName = "clickViewXiangQing";
				message.trigger = UIButtonMessage.Trigger.OnClick;
				message.includeChildren = true;
				message.target = this.gameObject;
				// A grade 1 viewer gets the full ButtonTips menu on every row except their own. A
				// grade 2 viewer gets the remove-only ButtonTips1 on rows with grade above 2. Any
				// other viewer gets no row menu.
				if (MyJunTuanControl.Instance.JunTuanInfo.Grade == 1 && MyJunTuanControl.Instance.JunTuanInfo.RoleId != list[i].RoleId) {
					UIButtonMessage message2=tran.gameObject.AddComponent<UIButtonMessage>();
					message2.functionName="ShowButtonTips";
					message2.trigger=UIButtonMessage.Trigger.OnClick;
					message2.includeChildren=true;
					message2.target=this.gameObject;
					GUIItem item2=tran.gameObject.AddComponent<GUIItem>();
					item2.GameProperty=list[i].RoleId;
				} else if(MyJunTuanControl.Instance.JunTuanInfo.Grade == 2 && list[i].Grade>2){
					UIButtonMessage message2=tran.gameObject.AddComponent<UIButtonMessage>();
					message2.functionName="ShowButtonTips1";
					message2.trigger=UIButtonMessage.Trigger.OnClick;
					message2.includeChildren=true;
					message2.target=this.gameObject;
					GUIItem item2=tran.gameObject.AddComponent<GUIItem>();
					item2.GameProperty=list[i].RoleId;
				}
			}	
			// Shows the page as pageNo/pageTotal, for example "2/5".
			UITools.SetUILabel (this.transform.FindChild ("LabelPage"), data.pageNo + "/" + data.pageTotal);
			UIPanel panel = this.transform.Find("Panel1").GetComponent<UIPanel>();
			panel.transform.localPosition = pos1; 
			panel.clipRange = clip1; 
			// The scroll is reset before the grid repositions, so the new rows start from the top
			// position captured in Awake.
			this.transform.FindChild ("Panel1/UIGrid").GetComponent<UIGrid> ().repositionNow = true;			
		} else {
			this.transform.Find ("Panel1").gameObject.SetActive (false);
			this.transform.Find ("Panel2").gameObject.SetActive (true);
			data = (JunTuanInfoListVO)dic [VOKeys.DATA];
			List<JunTuanInfoVo> list = data.list;
			GameObject o = (GameObject)Resources.Load ("UI/element/checkItem");
			for (int i = 0; i < list.Count; i ++) {
				Transform tran = ((GameObject)GameObject.Instantiate(o)).transform;
				tran.parent = this.transform.FindChild ("Panel2/UIGrid");
				tran.localPosition = -Vector3.forward;
				tran.localScale = Vector3.one;
				tran.name = "checkItem" + i;
				UITools.SetUILabel (tran.Find ("lv"), "Lv" +list [i].Level.ToString ());
				UITools.SetUILabel (tran.Find ("Name"), list [i].Name.ToString ());
				UIButtonMessage message = tran.FindChild ("ButtonView").gameObject.AddComponent<UIButtonMessage>();
				GUIItem item=tran.FindChild("ButtonView").gameObject.AddComponent<GUIItem>();
				item.GameProperty=list[i].RoleId;
				message.functionName = "clickViewXiangQing";
				message.trigger = UIButtonMessage.Trigger.OnClick;
				message.includeChildren = true;
				message.target = this.gameObject;
				// Agree and Refuse both call ResponseRequst, which tells them apart by label text,
				// and both carry the requester's RoleId. Their UIButtonMessage and GUIItem come
				// from the prefab rather than being added here.
				UIButtonMessage messageyon = tran.Find ("ButtonAgree").GetComponent<UIButtonMessage> ();
				messageyon.target = this.gameObject;
				messageyon.functionName = "ResponseRequst";
				GUIItem itemyon = tran.FindChild ("ButtonAgree").GetComponent<GUIItem> ();
				itemyon.GameProperty = list [i].RoleId;
				UIButtonMessage messageno = tran.Find ("ButtonRefuse").GetComponent<UIButtonMessage> ();
				messageno.target = this.gameObject;
				messageno.functionName = "ResponseRequst";
				GUIItem itemno = tran.FindChild ("ButtonRefuse").GetComponent<GUIItem> ();
				itemno.GameProperty = list [i].RoleId;
			}	
			UITools.SetUILabel (this.transform.FindChild ("LabelPage"), data.pageNo + "/" + data.pageTotal);
			UIPanel panel = this.transform.Find("Panel2").GetComponent<UIPanel>();
			panel.transform.localPosition = pos2; 
			panel.clipRange = clip2; 
			this.transform.FindChild ("Panel2/UIGrid").GetComponent<UIGrid> ().repositionNow = true;	
		}
	}

	/// <summary>
	/// Sends the clicked RoleId under INDEX through the NET_FACADE instance and turns on the
	/// loading indicator. The cast requires GameProperty to be a boxed int.
	/// </summary>
	private void clickViewXiangQing(GameObject gameObj){
		GUIItem info=gameObj.GetComponent<GUIItem>();
		game.util.Dictionary dic=new game.util.Dictionary();
		dic[VOKeys.INDEX]=(int)info.GameProperty;
		PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(CmdConstant.YONGCHUANG_PAIHANG_GETHERO,dic);	
		Loading.Instance.isLoading(true);
	}
	
	// 翻页的处理
	private void onClickPage (GameObject gameObj) {
		// ButtonDown moves forward one page and any other sender moves back one page; a request
		// outside 1..pageTotal is never sent. For example, on page 3 of 3, ButtonDown does
		// nothing.
		if (gameObj.name == "ButtonDown") {
			if (data.pageNo < data.pageTotal) {
				game.util.Dictionary dic = new game.util.Dictionary ();
				dic [VOKeys.TYPE] = current;
				dic [VOKeys.DATA] = (data.pageNo + 1);
				global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
			}
		} else {
			if (data.pageNo > 1) {
				game.util.Dictionary dic = new game.util.Dictionary ();
				dic [VOKeys.TYPE] = current;
				dic [VOKeys.DATA] = (data.pageNo - 1);
				global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
			}
		}
	}
	
	// 页码跳转
	private void onClickGoto (GameObject gameObj) {
		int pageValue = 0;
		// Non-numeric input is ignored. A number is clamped into 1..pageTotal, so 9 with pageTotal
		// 4 requests page 4, and nothing is sent when the result equals the current page.
		if (!int.TryParse (this.transform.FindChild ("ButtonLabel/Label").GetComponent<UILabel> ().text, out pageValue)) {
			return;
		}
		if (pageValue > data.pageTotal)
			pageValue = data.pageTotal;
		if (pageValue < 1)
			pageValue = 1;
		if (pageValue != data.pageNo) {
			game.util.Dictionary dic = new game.util.Dictionary ();
			dic [VOKeys.TYPE] = current;
			dic [VOKeys.DATA] = pageValue;
			global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
		}
	}

	/// <summary>
	/// Switches current by tab name, then requests page 1 of that list; an unrecognised name keeps
	/// current and re-requests page 1. Because current changes before the data arrives, the next
	/// InitAndData builds the panel for the new tab.
	/// </summary>
	void ChangeUI (GameObject gameObj) {
		switch (gameObj.name) {
		case "list":
			current = CHENGYUAN;
			break;
		case "check":
			current = SHENGQING;
			break;
		}
		game.util.Dictionary dic = new game.util.Dictionary ();
		dic [VOKeys.TYPE] = current;
		dic [VOKeys.DATA] = 1;
		global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
	}

	// 同意加入请求
	void ResponseRequst (GameObject gameObj) {
		UILabel la = gameObj.transform.Find ("Label").GetComponent<UILabel>();
		GUIItem item = gameObj.GetComponent<GUIItem>();
		game.util.Dictionary dic = new game.util.Dictionary ();
		dic [VOKeys.TYPE] = JunTuanType.ResponseRequst;
		// A label equal to the tongyi string means agree (ISAGREE 1), and any other text means
		// refuse (2). Agreeing while CurrentNum equals MaxNum shows a message and sends nothing.
		if (la.text == FountController.instance.getInfo(FountController.instance.tongyi)) {
			dic [VOKeys.ISAGREE] = 1;
			if (MyJunTuanControl.Instance.JunTuanInfo.CurrentNum == MyJunTuanControl.Instance.JunTuanInfo.MaxNum) {
				SystemInfoControl.Instance.ShowInfo (FountController.instance.getInfo(FountController.instance.juntuanrenshuyiman));
				return;
			}
		} else
			dic [VOKeys.ISAGREE] = 2;
		// The current pageNo is sent along with the requester id.
		dic [VOKeys.ID] = (int)item.GameProperty;
		dic [VOKeys.PAGE] = data.pageNo;
		global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
	}

	// 判断是否需要生成响应菜单
	void ShowButtonTips (GameObject obj) {
		transform.Find("ButtonTips").gameObject.SetActive(true);
		// 处理按钮高亮时的回调代理
		UIButtonMessage buttonAppoint = transform.Find("ButtonTips/ButtonAppoint").GetComponent<UIButtonMessage>();
		buttonAppoint.functionName = "ShowPositionTips";
		buttonAppoint.target = this.gameObject;

		// 数据转换并赋值
		game.util.Dictionary dic = new game.util.Dictionary();
		dic[VOKeys.DATA] = (int)obj.GetComponent<GUIItem>().GameProperty;
		buttonAppoint.data = dic;
		
		UIButtonMessage buttonRemove = transform.Find("ButtonTips/ButtonRemove").GetComponent<UIButtonMessage>();
		buttonRemove.functionName = "RemovePlayer";
		buttonRemove.target = this.gameObject;
		
		// 数据转换并赋值
		game.util.Dictionary dic1 = new game.util.Dictionary();
		dic1[VOKeys.DATA] = (int)obj.GetComponent<GUIItem>().GameProperty;
		buttonRemove.data = dic1;
		
		UIButtonMessage buttonClose = transform.Find("ButtonTips/ButtonClose").GetComponent<UIButtonMessage>();
		buttonClose.functionName = "CloseButtonTips";
		buttonClose.target = this.gameObject;
	}

	/// <summary>
	/// The grade 2 variant offers only removal and routes to RemovePlayer1 and CloseButtonTips1, so
	/// it closes its own menu.
	/// </summary>
	void ShowButtonTips1 (GameObject obj) {
		transform.Find("ButtonTips1").gameObject.SetActive(true);
		
		UIButtonMessage buttonRemove = transform.Find("ButtonTips1/ButtonRemove").GetComponent<UIButtonMessage>();
		buttonRemove.functionName = "RemovePlayer1";
		buttonRemove.target = this.gameObject;
		
		// 数据转换并赋值
		game.util.Dictionary dic1 = new game.util.Dictionary();
		dic1[VOKeys.DATA] = (int)obj.GetComponent<GUIItem>().GameProperty;
		buttonRemove.data = dic1;
		
		UIButtonMessage buttonClose = transform.Find("ButtonTips1/ButtonClose").GetComponent<UIButtonMessage>();
		buttonClose.functionName = "CloseButtonTips1";
		buttonClose.target = this.gameObject;
	}


	// 关闭响应菜单
	void CloseButtonTips () {
		transform.Find("ButtonTips").gameObject.SetActive(false);
	}
	
	void CloseButtonTips1 () {
		transform.Find("ButtonTips1").gameObject.SetActive(false);
	}

	// 回调移除军团成员
	void RemovePlayer (game.util.Dictionary d) {
		// 发送移除成员请求
		game.util.Dictionary dic = new game.util.Dictionary ();
		dic [VOKeys.TYPE] = JunTuanType.RemovePlayer;
		dic [VOKeys.ID] = (int)d[VOKeys.DATA];
		dic [VOKeys.PAGE] = data.pageNo;
		global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
		// 关闭响应菜单
		CloseButtonTips();
	}
	
	/// <summary>
	/// Sends the same request as RemovePlayer but closes ButtonTips1 instead.
	/// </summary>
	void RemovePlayer1 (game.util.Dictionary d) {
		// 发送移除成员请求
		game.util.Dictionary dic = new game.util.Dictionary ();
		dic [VOKeys.TYPE] = JunTuanType.RemovePlayer;
		dic [VOKeys.ID] = (int)d[VOKeys.DATA];
		dic [VOKeys.PAGE] = data.pageNo;
		global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, dic);
		// 关闭响应菜单
		CloseButtonTips1();
	}

	// 点击职位按钮的回调
	void ShowPositionTips (game.util.Dictionary d) {
		transform.Find("PositionTips").gameObject.SetActive(true);
		// 处理按钮高亮时的回调代理
		UIButtonMessage button1 = transform.Find("PositionTips/Button1").GetComponent<UIButtonMessage>();
		button1.functionName = "ShowOperateTips";
		button1.target = this.gameObject;
		
		// 数据转换并赋值
		game.util.Dictionary dic1 = new game.util.Dictionary();
		dic1[VOKeys.TYPE] = JunTuanType.AppointPosition;
		dic1[VOKeys.ID] = (int)d[VOKeys.DATA];
		dic1[VOKeys.PAGE] = data.pageNo;
		// POSITION 1 and 2 set the rank; the third button sends an AppointLeader with no POSITION.
		dic1[VOKeys.POSITION] = 1;
		button1.data = dic1;
		// 处理按钮高亮时的回调代理
		UIButtonMessage button2 = transform.Find("PositionTips/Button2").GetComponent<UIButtonMessage>();
		button2.functionName = "ShowOperateTips";
		button2.target = this.gameObject;
		
		// 数据转换并赋值
		game.util.Dictionary dic2 = new game.util.Dictionary();
		dic2[VOKeys.TYPE] = JunTuanType.AppointPosition;
		dic2[VOKeys.ID] = (int)d[VOKeys.DATA];
		dic2[VOKeys.PAGE] = data.pageNo;
		dic2[VOKeys.POSITION] = 2;
		button2.data = dic2;

		// 处理按钮高亮时的回调代理
		UIButtonMessage button3 = transform.Find("PositionTips/Button3").GetComponent<UIButtonMessage>();
		button3.functionName = "ShowOperateTips";
		button3.target = this.gameObject;
		
		// 数据转换并赋值
		game.util.Dictionary dic3 = new game.util.Dictionary();
		dic3[VOKeys.TYPE] = JunTuanType.AppointLeader;
		dic3[VOKeys.ID] = (int)d[VOKeys.DATA];
		dic3[VOKeys.PAGE] = data.pageNo;
		button3.data = dic3;

		UIButtonMessage buttonClose = transform.Find("PositionTips/ButtonClose").GetComponent<UIButtonMessage>();
		buttonClose.functionName = "ClosePositionTips";
		buttonClose.target = this.gameObject;
		
		// 关闭响应菜单
		CloseButtonTips();
	}
	
	// 关闭职位设置菜单
	void ClosePositionTips () {
		transform.Find("PositionTips").gameObject.SetActive(false);
	}
	
	// 显示操作菜单
	void ShowOperateTips (game.util.Dictionary d) {
		transform.Find("OperateTips").gameObject.SetActive(true);
		
		UIButtonMessage button = transform.Find("OperateTips/ButtonConfirm").GetComponent<UIButtonMessage>();
		button.functionName = "AppointPosition";
		button.target = this.gameObject;
		button.data = d;
		
		UIButtonMessage buttonClose = transform.Find("OperateTips/ButtonClose").GetComponent<UIButtonMessage>();
		buttonClose.functionName = "CloseOperateTips";
		buttonClose.target = this.gameObject;
		
		// 关闭职位设置菜单
		ClosePositionTips();
	}
	
	// 关闭操作菜单
	void CloseOperateTips () {
		transform.Find("OperateTips").gameObject.SetActive(false);
	}

	/// <summary>
	/// Sends whichever dictionary ShowPositionTips prepared, so one handler covers both
	/// AppointPosition and AppointLeader requests.
	/// </summary>
	void AppointPosition (game.util.Dictionary d) {
		global::game.facade.net.NetFacade.GetInstance ().SendNotification (CmdConstant.JUNTUAN_MANAGE, d);
		// 关闭操作菜单
		CloseOperateTips();
	}
	
	// 获得零时
	private string GetTime (int time) {
		if (time / 60 == 0 && time > 0) {
			return FountController.instance.getInfo(FountController.instance.outline) + time + FountController.instance.getInfo(FountController.instance.ChongZhiGiftPanel_miao);
		} else if (time / 60 > 0 && time / 3600 == 0) {
			return FountController.instance.getInfo(FountController.instance.outline) + time / 60 + FountController.instance.getInfo(FountController.instance.minute);
		} else if (time / 3600 > 0 && time / (3600 * 24) == 0) {
			return FountController.instance.getInfo(FountController.instance.outline) + time / 3600 + FountController.instance.getInfo(FountController.instance.ChongZhiGiftPanel_xiaoshi);
		} else if (time / (3600 * 24) > 0)
			return FountController.instance.getInfo(FountController.instance.outline) + time / (3600 * 24) + FountController.instance.getInfo(FountController.instance.tian);
		else
			return FountController.instance.getInfo(FountController.instance.online);
	}
}
