/*
 * Drives a ranked-challenge screen built with Unity and NGUI. InitAndData registers the static
 * instance and hands the payload to UpdateData. UpdateData fills the hero labels from a
 * LunJianInfoVO, destroys the role models it spawned before, and spawns models for up to three
 * challenged players and the top ten. Clicking a model opens a popup, and the award button opens a
 * twelve-row reward list; both are held in the one awardUI field, so only one can be open at a
 * time. A tutorial step counter in GuideManager is advanced by CheckGuide as each of these views
 * appears.
 */
using UnityEngine;
using com.game;
using System.Collections.Generic;
using System.Collections;
using game.util;
using PureMVC.Patterns;
using game.facade;
using game.facade.net;
using game.model;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.lunjian;



/// <summary>
/// Most methods read lunJianInfoVO, so the first UpdateData call must carry a LunJianInfoVO before
/// setPlayer, showHonor, updateAward or setAward run.
/// </summary>
public class LunJianControl : GUIControl{
	
	/// <summary>
	/// The twelfth award row, whose checkbox claims the pending reward. setAward sets it, and
	/// CheckGuide step 81 and OnActivate read it.
	/// </summary>
	private Transform ActiveSlot;
	/// <summary>
	/// The grid inside the award-list popup. updateAward tests whether it sits under awardUI to
	/// tell the award list from the player popup, since both share awardUI.
	/// </summary>
	private Transform uiGrid;
	/// <summary>
	/// Set in InitAndData and returned by Instance. It stays null until the first InitAndData call.
	/// </summary>
	private static  LunJianControl lunJian;//静态局部实例
	public static LunJianControl Instance{
		get {
			return lunJian;
		}
	}

	
	//论剑界面的数据对象
	private LunJianInfoVO lunJianInfoVO;
	/// <summary>
	/// Starts true, becomes false in InitAndData and true again in OnDestroy.
	/// </summary>
	public static bool isDestroy=true;
	//这个是值 自己玩剩余挑战次数
	private int leftRankCount;
	//挑战过的  可复仇的角色列表
	ArrayList roleList = new ArrayList();

	//英雄战斗力
	private GameObject heroBattleRole;

	//排名前10
	private Transform rivalPlayerTran;
	//论剑排名界面
	private GameObject paiHang;
	/// <summary>
	/// Holds whichever popup is open, either the player popup or the award list. Null means neither
	/// is open, and closeAward sets it back to null.
	/// </summary>
	private Transform awardUI;

	/// <summary>
	/// ug and up are cached in clickAward and used by setAward to measure row height and adjust
	/// clipping.
	/// </summary>
	private UIGrid ug=null;
	private UIPanel up=null;

	/// <summary>
	/// loc and clip hold the award panel's position and clip range as first loaded. setAward
	/// restores them before it shifts the panel, so repeated rebuilds do not add up their offsets.
	/// </summary>
	private Vector3 loc;
	private Vector4 clip;
	
	/**
	 * 构造函数
	*/ 
	public LunJianControl () : base () {

	}
	
	private void Update(){


	}

	/// <summary>
	/// Re-enables dragging, which guide step 77 turns off. At guide index 79 or 80 it schedules
	/// CheckGuide by name 0.1 seconds later; of these two values, CheckGuide handles only 80.
	/// </summary>
	void OnEnable(){
		roleOnDrag = true;
		if (GuideManager.NowIndex == 80 || GuideManager.NowIndex == 79)
		{
			Invoke("CheckGuide",0.1f);
		}
	}

	// 初始化数据
	override protected void InitData()
	{
	}

	// 初始化界面数据和初始化UI界面
	protected void InitAndData( Dictionary d )
	{
		Debug_our.LogError(">>>>>>>>>>>>>>>>>进入论及ian");
		if (ZhuShouController.meiriRenWuQianWangHideCallBack!=null)
		{
			ZhuShouController.meiriRenWuQianWangHideCallBack();
		}
		// This callback is cleared after it is invoked, so it runs once even though UpdateData
		// checks it again.
		if (TipsGuideControl.SpecialCallBackForJingJi != null)
		{
			TipsGuideControl.SpecialCallBackForJingJi();
			TipsGuideControl.SpecialCallBackForJingJi = null;
		}
		// The static instance is set before UpdateData runs, so anything reached from there can
		// already use Instance.
		isDestroy=false;
		lunJian = this;
		UpdateData(d["data"]);

		// Calls InitUI on any component of this GameObject. DontRequireReceiver avoids an error
		// when no component defines it.
		SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);
		PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29",false);
	}
	//点击头像获取挑战列表
	private void clickHead(GameObject gameObj){
		Debug.Log("GET_ZHENGBA_LIST_C");
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_ZHENGBA_LIST_C");
	}

	// 更新数据
	public override void UpdateData( params System.Object[] v )
	{
		if (TipsGuideControl.SpecialCallBackForJingJi != null)
		{
			TipsGuideControl.SpecialCallBackForJingJi();
			TipsGuideControl.SpecialCallBackForJingJi = null;
		}
		Debug.Log("-----------------   "+roleList.Count);
		Loading.Instance.isLoading(true);

		// Destroys every model recorded by the last refresh so models do not stack up. The hero
		// model is never added to roleList and survives through heroBattleRole.
		for(int i=0;i<roleList.Count;i++){
			GameObject obj=(GameObject)roleList[i];
			Destroy(obj);
		}
		roleList.Clear();
		Debug_our.LogError("LunJianControl-------->>>UpdateData");
		//设置论剑数据
		if(v[0] is LunJianInfoVO){
			lunJianInfoVO=(LunJianInfoVO)v[0];

			Transform heroGrid = transform.FindChild("zhujiao");
			//排名
			UITools.SetUILabel(heroGrid.FindChild("Labelnumber1"),(lunJianInfoVO.index+1)+"");
			//声望
			UITools.SetUILabel(heroGrid.FindChild("Labelnumber2"), lunJianInfoVO.honor+"");
			//每时分钟获得
			UITools.SetUILabel(heroGrid.FindChild("Label"), "（"+FountController.instance.getInfo(FountController.instance.meishifenzhong)+"+"+lunJianInfoVO.award_honor + 
			                                                FountController.instance.getInfo(FountController.instance.ShengWang)+"）");
			
			// Below level 3 the three labels are fixed at 1, 2 and 3, and the bar is split into
			// halves. Level 1 with expScale 0.4 gives 0.2, and level 2 with expScale 0.4 gives
			// 0.7. From level 3 up, the current level sits in the middle label: level 5 shows 4, 5
			// and 6, with the bar at 0.5+0.5*expScale.
			if(lunJianInfoVO.level < 3){
				//等级
				UITools.SetUILabel(heroGrid.FindChild("Label1"),"1");
				UITools.SetUILabel(heroGrid.FindChild("Label2"),"2");
				UITools.SetUILabel(heroGrid.FindChild("Label3"),"3");
				if(lunJianInfoVO.level<2){
					//进度条
					heroGrid.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f*lunJianInfoVO.expScale;
				}else{
					//进度条
					heroGrid.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f+0.5f*lunJianInfoVO.expScale;
				}
			}else{
				//等级
				UITools.SetUILabel(heroGrid.FindChild("Label1"),lunJianInfoVO.level-1+"");
				UITools.SetUILabel(heroGrid.FindChild("Label2"),lunJianInfoVO.level+"");
				UITools.SetUILabel(heroGrid.FindChild("Label3"),lunJianInfoVO.level+1+"");
				heroGrid.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f+0.5f*lunJianInfoVO.expScale;
			}

			//战役标记
			if(lunJianInfoVO.isHasGetLJAward && lunJianInfoVO.totalMatch!=0){
				transform.FindChild("left/Spritemark").gameObject.SetActive(true);
			}else{
				transform.FindChild("left/Spritemark").gameObject.SetActive(false);
			}
		
			//名字等级
			UITools.SetUILabel(transform.FindChild("labelHero/Labellevel"),lunJianInfoVO.level+FountController.instance.getInfo(FountController.instance.Ji));
			UITools.SetUILabel(transform.FindChild("labelHero/Labelname"), KindUtil.GetHeroInfo().campName);

			SchoolInfoVO heroInfo=KindUtil.GetHeroInfo();

			//创建英雄战斗力模型
			if(heroBattleRole == null){
				PlayerInfo heroPlayerInfo = new PlayerInfo();
				heroPlayerInfo.isHero = true;

				heroBattleRole = createBattleRole(heroInfo.headId,"labelHero",heroPlayerInfo,this.transform);
				// OnClick recognises the hero model by this exact name.
				heroBattleRole.name="labelHero";
			}

			//战斗次数
			UITools.SetUILabel(transform.FindChild("BottomRight/LabelLeft"),lunJianInfoVO.rankCount + "");
			UITools.SetUILabel(transform.FindChild("BottomRight/LabelRight"),lunJianInfoVO.rankLimCount + "");


			// Cached so the popups opened in OnClick receive the current remaining count.
			leftRankCount = lunJianInfoVO.rankCount;
		}
		else if(v[0] is List<PlayerInfo>){//设置挑战过的人的信息
			Debug.Log("UpdateData:"+v[0]);
			// Relies on lunJianInfoVO set by an earlier call; this branch only swaps its
			// playerList.
			lunJianInfoVO.playerList = (System.Collections.Generic.List	<PlayerInfo>)v[0];
		}
		Debug_our.LogError("lunJianInfoVO.playerList:" + lunJianInfoVO.playerList.Count);
		// Both branches rebuild the rival and top-ten models after roleList was emptied above.
		setPlayer(lunJianInfoVO.playerList);

		//排名前十的玩家
		setTopPlayer(lunJianInfoVO.topTenList,transform.FindChild("RivalPlayer/back2"));
		Loading.Instance.isLoading(false);
		CheckGuide();
	}

	/// <summary>
	/// Each call handles the current tutorial step and then moves GuideManager.NowIndex on, so the
	/// next call shows the following step. Step 77 points at roleList[0], the first model spawned.
	/// Step 78 needs awardUI to be open, and step 81 needs ActiveSlot, which only exists after
	/// setAward has built the award list.
	/// </summary>
	private void CheckGuide()
	{
		switch (GuideManager.NowIndex)
		{
			case 77:
				// Dragging stays off until OnEnable runs again, so the rival list holds still
				// under the highlight.
				roleOnDrag = false;
				GuideManager.Instance.showGuide(77, ((GameObject)roleList[0]), new Vector2(-168.0646f, 10.20236f), new Vector3(-329, -4, 0));
				GuideManager.NowIndex = 78;
				break;
			case 78:
				GuideManager.Instance.showGuide(78,awardUI.transform.Find("tiaozhan/Checkbox").gameObject,new Vector2(168.0646f, 29.20236f),new Vector3(-329, -4, 0));
				GuideManager.NowIndex = 79;
				break;
			case 80:
				GuideManager.Instance.showGuide(80,transform.Find("left/Buttonreaward").gameObject,new Vector2(168.0646f, 29.20236f),new Vector3(-329, -4, 0));
				GuideManager.NowIndex = 81;
				break;
			case 81:
				GuideManager.Instance.showGuide(81,ActiveSlot.transform.Find("Checkbox").gameObject,new Vector2(168.0646f, 29.20236f),new Vector3(-329, -4, 0));
				GuideManager.NowIndex = 82;
				break;
		
		}
	}



	/// <summary>
	/// Updates the remaining and limit labels and the cached count without a full refresh. A popup
	/// that is already open keeps the count it was given.
	/// </summary>
	public void updateTiaoZhanCount(int left,int max){
		//战斗次数
		UITools.SetUILabel(transform.FindChild("BottomRight/LabelLeft"),left + "");
		UITools.SetUILabel(transform.FindChild("BottomRight/LabelRight"),max + "");
		leftRankCount = left;
	}


	/// <summary>
	/// Loads the prefab role/{showId}/{showId}_model and attaches it to patent. It is placed 80
	/// right and 80 down from patent's child named positionTrans, so showId "a" goes to
	/// role/a/a_model. With data, it gains click events bound to this GameObject and a 73 by 118
	/// box collider. Rival models are mirrored and recorded in roleList.
	/// </summary>
	private GameObject createBattleRole(string showId,string positionTrans,PlayerInfo data,Transform patent){
		//创建英雄战斗力模型
		GameObject battleRole = (GameObject)GameObject.Instantiate(Resources.Load("role/"+showId+"/"+showId+"_model"));
		battleRole.transform.parent = patent;

		// Setting parent keeps the world transform, so the local scale is reset to 1 afterwards.
		battleRole.transform.localScale = new Vector3(1,1,1);
		UISpriteAnimation uiTmp = battleRole.transform.Find("spriteRole").gameObject.GetComponent<UISpriteAnimation>();
		uiTmp.framesPerSecond = 10;
		Vector3 locTemp = patent.FindChild(positionTrans).localPosition;
		locTemp.x += 80;
		locTemp.y -= 80;
		battleRole.transform.localPosition = locTemp;
		//不显示气血条
		GameObject bloodBall = battleRole.transform.Find("Xuetiao").gameObject;
		bloodBall.SetActive(false);

		if(data!=null){
			UIButtonEvents btEvent = battleRole.AddComponent<UIButtonEvents>();
			btEvent.init(gameObject,data);
			//设置按下后旋转
			btEvent.init(true,true);
			//如果是挑战者  则加入列表并翻转模型
			if(!data.isHero){
				roleList.Add(battleRole);
				battleRole.transform.localScale = new Vector3(-1,1,1);
			}
			BoxCollider boxc = battleRole.AddComponent<BoxCollider>();
			Vector3 boxSize = Vector3.one;
			boxSize.x =73;
			boxSize.y =118;
			boxc.size = boxSize;
		}

		return battleRole;
	}

	/// <summary>
	/// Adds the vertical drag delta to RivalPlayer's local y and clamps it between upMax (-2893)
	/// and downMax (160). From y 150, a delta of 20 would give 170, so y is set to 160. From y
	/// -2890, a delta of -10 would give -2900, so y is set to -2893.
	/// </summary>
	private void OnDrag(Vector2 delte)
	{
		if (!roleOnDrag) return;

		if(rivalPlayerTran == null){
			rivalPlayerTran = transform.FindChild("RivalPlayer");
		}

		if(rivalPlayerTran.localPosition.y + delte.y > downMax){
			rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x,downMax,rivalPlayerTran.localPosition.z);
		}else if(rivalPlayerTran.localPosition.y + delte.y < upMax){
			rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x,upMax,rivalPlayerTran.localPosition.z);
		}else{
			rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x,rivalPlayerTran.localPosition.y + delte.y,rivalPlayerTran.localPosition.z);
		}
	}

	/// <summary>
	/// Fills the ten slots tapPlayer0 to tapPlayer9 under parent. Entries past the tenth are
	/// ignored. Each unfilled slot has its level and sprite hidden, shows a placeholder name, and
	/// gets null data.
	/// </summary>
	private void setTopPlayer(List<PlayerInfo> list,Transform parent){
		//如果前十名的人有空缺的情况
		if(list == null || list.Count == 0){
			for(int j=0;j<10;j++){
				Transform back = parent.Find("tapPlayer"+j);
				back.Find("Labellevel").gameObject.SetActive(false);
				back.Find("Sprite").gameObject.SetActive(false);
				UITools.SetUILabel(back.Find("Labelname"), FountController.instance.getInfo(FountController.instance.zanwu));
				back.GetComponent<UIButtonEvents>().data = null;
			}

			return;
		}

		if(list.Count >=10){
			for(int j=0;j<10;j++){
				parent.FindChild("tapPlayer"+j).GetComponent<UIButtonEvents>().data = list[j];
				UITools.SetUILabel(parent.FindChild("tapPlayer"+j+"/Labellevel"),list[j].level+FountController.instance.getInfo(FountController.instance.Ji));
				UITools.SetUILabel(parent.FindChild("tapPlayer"+j+"/Labelname"),list[j].playerName);

				GameObject battleRole = createBattleRole(list[j].showId,"tapPlayer"+j,list[j],parent);
				roleList.Add(battleRole);
			}
		}else{

			// With, for example, 4 entries, slots 0 to 3 get players and models, and the loop
			// below blanks slots 4 to 9.
			for(int j=0,maxJ=list.Count;j<maxJ;j++){
				parent.FindChild("tapPlayer"+j).GetComponent<UIButtonEvents>().data = list[j];
				UITools.SetUILabel(parent.FindChild("tapPlayer"+j+"/Labellevel"),list[j].level+FountController.instance.getInfo(FountController.instance.Ji));
				UITools.SetUILabel(parent.FindChild("tapPlayer"+j+"/Labelname"),list[j].playerName);

				GameObject battleRole = createBattleRole(list[j].showId,"tapPlayer"+j,list[j],parent);
				roleList.Add(battleRole);
			}
			for(int j=list.Count,maxJ=10;j<maxJ;j++){
				Transform back = parent.Find("tapPlayer"+j);
				back.Find("Labellevel").gameObject.SetActive(false);
				back.Find("Sprite").gameObject.SetActive(false);
				UITools.SetUILabel(back.Find("Labelname"), FountController.instance.getInfo(FountController.instance.zanwu));
				back.GetComponent<UIButtonEvents>().data = null;
			}
		}
	}
	void OnDestroy()
	{
		isDestroy=true;
	}

	//设置page1的挑战过的人信息
	private void setPlayer(List<PlayerInfo> list){
		if(list.Count == 0){
			for(int j=1;j<4;j++){
				Transform back = transform.Find("RivalPlayer/back0/labelPlayer"+j);
				back.Find("Labellevel").gameObject.SetActive(false);
				back.Find("Sprite").gameObject.SetActive(false);
				UITools.SetUILabel(back.Find("Labelname"), FountController.instance.getInfo(FountController.instance.zanwu));
				back.GetComponent<UIButtonEvents>().data = null;
			}
			return;
		}

		transform.FindChild("RivalPlayer/back0/labelPlayer1").GetComponent<UIButtonEvents>().data = list[0];
		UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer1/Labellevel"),list[0].level+FountController.instance.getInfo(FountController.instance.Ji));
		UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer1/Labelname"),list[0].playerName);

		GameObject battleRole = createBattleRole(list[0].showId,"labelPlayer1",list[0],transform.FindChild("RivalPlayer/back0"));
		roleList.Add(battleRole);

		Debug.Log("list.Count:"+list.Count);
		if(list.Count > 1){
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labellevel"),list[1].level+FountController.instance.getInfo(FountController.instance.Ji));
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labelname"),list[1].playerName);
			transform.FindChild("RivalPlayer/back0/labelPlayer2").GetComponent<UIButtonEvents>().data = list[1];

			battleRole = createBattleRole(list[1].showId,"labelPlayer2",list[1],transform.FindChild("RivalPlayer/back0"));
			roleList.Add(battleRole);


			if(list.Count > 2){
				UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labellevel"),list[2].level+FountController.instance.getInfo(FountController.instance.Ji));
				UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"),list[2].playerName);
				transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = list[2];

				battleRole = createBattleRole(list[2].showId,"labelPlayer3",list[2],transform.FindChild("RivalPlayer/back0"));
				roleList.Add(battleRole);
			}else{
				UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labellevel"),"0"+FountController.instance.getInfo(FountController.instance.Ji));
				UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"),FountController.instance.getInfo(FountController.instance.zanwutiaozhanzhe));
				transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = null;
			}
		}else{
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labellevel"),"0"+FountController.instance.getInfo(FountController.instance.Ji));
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labelname"),FountController.instance.getInfo(FountController.instance.zanwutiaozhanzhe));
			transform.FindChild("RivalPlayer/back0/labelPlayer2").GetComponent<UIButtonEvents>().data = null;
		
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labellevel"),"0"+FountController.instance.getInfo(FountController.instance.Ji));
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"),FountController.instance.getInfo(FountController.instance.zanwutiaozhanzhe));
			transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = null;
		}
	}

	
	/// <summary>
	/// Asks the server for a refresh through UPDATE_PLAYER_C.
	/// </summary>
	public void clickUpdate(GameObject gameObj){

		NetFacade.GetInstance().SendNotification("UPDATE_PLAYER_C");
	}

	//点击排名
	private void clickPaiMing(GameObject gameObj){
		//隐藏纹理背景图片
		PublicBGCtroler.instance.HideTheTextureBG();
		// Opens the ranking panel and passes the player's own zero-based index. isShow(false) then
		// hides this panel; isShow(true) later destroys the ranking panel and restores the
		// background.
		paiHang = GUIManage.Instance.RequestFirstUI2("lunjianpaihangUI");
		LunJianPaiMingControl paiMingControl = paiHang.GetComponent<LunJianPaiMingControl>();
		if(lunJianInfoVO!=null){
			paiMingControl.setSelfPaiMing(lunJianInfoVO.index);
		}

		isShow(false);
	}

	/// <summary>
	/// honor is the gained amount shown as floating text, and allHonor is the new total shown on
	/// the label. The label line reads lunJianInfoVO even when it is null, so the initial data must
	/// already be loaded.
	/// </summary>
	public void showHonor(int honor,int allHonor){
		if (lunJianInfoVO!=null) lunJianInfoVO.honor=allHonor;
		Transform heroGrid = transform.FindChild("zhujiao");
		//声望
		UITools.SetUILabel(heroGrid.FindChild("Labelnumber2"), lunJianInfoVO.honor+"");

		GameObject flyTor = (GameObject)GameObject.Instantiate(Resources.Load("UI/element/lunjianTxt"));
		UILabel flyTxt = flyTor.GetComponent<UILabel>();

		flyTxt.text = "+"+honor+FountController.instance.getInfo(FountController.instance.ShengWang);
		Color color = Color.green;
		flyTxt.color = color;

		flyTxt.transform.parent = this.transform;
		// This local loc hides the field of the same name; the field is not changed here.
		Vector3 loc = new Vector3(44,44,1);
		flyTxt.transform.localScale = loc;
		//初始局部坐标
		Vector3 lo = Vector3.zero;
		// The text starts a quarter of the screen height below this panel's origin, at z -190.
		lo.y -= Screen.height/4;
		lo.z = -190;
		flyTxt.transform.localPosition = lo;

		Vector3 to = Vector3.zero;
		// The text moves to the local origin over 1.5 seconds while fading to zero alpha over 1.7
		// seconds. onFlyOver destroys it when the move ends, which is before the fade finishes.
		// tp.data carries the object to that callback.
		TweenPosition tp = TweenPosition.Begin(flyTor,1.5f,to);
		tp.onFinished = new UITweener.OnFinished(onFlyOver);
		tp.data = flyTor;

		TweenAlpha.Begin(flyTor,1.7f,0);
	}

	private void onFlyOver(UITweener tween){
		Destroy((GameObject)tween.data);
	}

	/**
	 * 是否显示
	 */
	public void isShow( bool bl )
	{
		// Only showing restores the background and destroys the ranking panel; hiding leaves both
		// alone. Activating the GameObject also runs OnEnable.
		if(bl){
			NGUITools.Destroy(paiHang);
			paiHang = null;
			PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29",false);
		}

		gameObject.SetActive(bl);
	}

	// 单击
	private void OnClick(Dictionary btDic)
	{
		// Clicking the hero model opens the player popup with the whole LunJianInfoVO. Any other
		// click that carries data opens it with that entry. Both require awardUI to be null, so
		// clicks are ignored while either popup is open.
		if((btDic["gameobject"] as GameObject).name == "labelHero"){
			if(awardUI == null){
				awardUI = ((UnityEngine.GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/luanjianPopup"))).transform;
				awardUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = transform.gameObject;
				awardUI.parent = transform;
				awardUI.localPosition = new Vector3(1,1,-60);
				awardUI.localScale = Vector3.one;
				
				LJPlayerInfoControl con = awardUI.GetComponent<LJPlayerInfoControl>();
				con.UpdateData2(lunJianInfoVO,leftRankCount);
				// CheckGuide runs 0.1 seconds later, after the popup exists, so step 78 can find
				// its checkbox.
				Invoke("CheckGuide", 0.1f);
			}
		}else if(btDic.ContainsKey("data") && awardUI == null){
			awardUI = ((UnityEngine.GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/luanjianPopup"))).transform;
			awardUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = transform.gameObject;
			awardUI.parent = transform;
			awardUI.localPosition = new Vector3(1,1,-60);
			awardUI.localScale = Vector3.one;
			
			LJPlayerInfoControl con = awardUI.GetComponent<LJPlayerInfoControl>();
			con.UpdateData2(btDic["data"],leftRankCount);
			Invoke("CheckGuide", 0.1f);
		}
	}

	//更新论剑奖励数据
	public void updateAward(bool isLin,int paiMing){
		// The new values are stored first. The list is rebuilt only if the open popup is the award
		// list, which is detected by uiGrid sitting under awardUI.
		lunJianInfoVO.LjAwardRank = paiMing;
		lunJianInfoVO.isHasGetLJAward = isLin;
		if(awardUI!=null && uiGrid!=null && uiGrid.IsChildOf(awardUI)){
			setAward();
		}
	}
	
	
	private void clickAward(GameObject gameObj){
		if(awardUI == null){
			awardUI = ((UnityEngine.GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/luanjianAward"))).transform;
			awardUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = transform.gameObject;
			awardUI.parent = transform;
			awardUI.localPosition = new Vector3(1,1,-50);
			awardUI.localScale = Vector3.one;

			// The grid, panel, starting position and clip range are captured before setAward moves
			// the panel.
			uiGrid = awardUI.Find("Panel/UIGrid");
			ug=uiGrid.GetComponent<UIGrid>();
			up=uiGrid.parent.GetComponent<UIPanel>();
			 loc = uiGrid.parent.transform.localPosition;
			 clip=up.clipRange;
			setAward();
			Invoke("CheckGuide",0.1f);
		}
	}

	/// <summary>
	/// Rebuilds the award list with twelve rows. Rows 1 to 10 show the rewards for ranks 1 to 10.
	/// Row 11 shows the next reward band, and row 12 shows the claimable or current reward with the
	/// claim checkbox. The grid then sorts the rows by name and scrolls.
	/// </summary>
	private void setAward(){
		if(lunJianInfoVO.isHasGetLJAward && lunJianInfoVO.totalMatch!=0){
			transform.FindChild("left/Spritemark").gameObject.SetActive(true);
		}else{
			transform.FindChild("left/Spritemark").gameObject.SetActive(false);
		}

		// Restores the captured position and clip first, so the ten-row shift at the end is
		// applied from the same base each time.
		uiGrid.parent.localPosition=loc;
		up.clipRange=clip;
		// Destroy takes effect at the end of the frame, so childCount does not drop during this
		// loop.
		for(int i = 0;i<uiGrid.childCount;i++){
			Transform tf = uiGrid.GetChild(i);
			Destroy(tf.gameObject);
		}
		AwardData awardData = null;
		//刷出10行奖励信息
		for(int i=1;i<=10;i++){
			Transform awardSlot = ((UnityEngine.GameObject)GameObject.Instantiate(Resources.Load("UI/element/lunjianAwardSlot"))).transform;
			awardSlot.parent = uiGrid;
			awardSlot.localPosition = Vector3.zero;
			awardSlot.localScale = Vector3.one;
			awardSlot.name=(i).ToString();
			
			awardData = LunJianAwardConfigData.getSelf().getAwardData(i);
			UITools.SetUILabel(awardSlot.Find("tip"), FountController.instance.getInfo(FountController.instance.jingjidi)+i+FountController.instance.getInfo(FountController.instance.mingkelingqujiangli));
			//设置品质

			List<Transform> tfs = new List<Transform>();
			tfs.Add(awardSlot.Find("slot1"));
			tfs.Add(awardSlot.Find("slot2"));
			tfs.Add(awardSlot.Find("slot3"));
			setAward(awardData.AwardItems,tfs);

			// With index 4, the player's rank is 5, so rows 5 to 10 hide "wei" and rows 1 to 4
			// keep it.
			if(lunJianInfoVO.index+1 <= i){
				awardSlot.Find("wei").gameObject.SetActive(false);
			}
		}
		
		Transform awardSlot11 = ((UnityEngine.GameObject)GameObject.Instantiate(Resources.Load("UI/element/lunjianAwardSlot"))).transform;
		awardSlot11.parent = uiGrid;
		awardSlot11.localPosition = Vector3.zero;
		awardSlot11.localScale = Vector3.one;
		awardSlot11.name="11";


		AwardData nextData = null;
		// The band holding the player's rank is looked up first, and then the band whose id is one
		// lower. If rank 50 falls in the band with id k, row 11 shows the start and end of band
		// k-1. At index 0 (rank 1) there is no lower id to step to, so the player's own band is
		// shown.
		if(lunJianInfoVO.index!=0){
			AwardData data = LunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.index+1);
			nextData = LunJianAwardConfigData.getSelf().getAwardDataById(data.id - 1);
			UITools.SetUILabel(awardSlot11.FindChild("tip"), FountController.instance.getInfo(FountController.instance.xiayijieduanjiangli)+"("+FountController.instance.getInfo(FountController.instance.di)+nextData.start+"-"+FountController.instance.getInfo(FountController.instance.di)+nextData.end+FountController.instance.getInfo(FountController.instance.ming)+")");
		}else{
			awardSlot11.Find("wei").gameObject.SetActive(false);
			AwardData data = LunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.index+1);
			nextData = data;
			UITools.SetUILabel(awardSlot11.FindChild("tip"), FountController.instance.getInfo(FountController.instance.xiayijieduanjiangli)+"("+FountController.instance.getInfo(FountController.instance.di)+nextData.start+"-"+FountController.instance.getInfo(FountController.instance.di)+nextData.end+FountController.instance.getInfo(FountController.instance.ming)+")");
		}
		List<Transform> tfs11= new List<Transform>();
		tfs11.Add(awardSlot11.Find("slot1"));
		tfs11.Add(awardSlot11.Find("slot2"));
		tfs11.Add(awardSlot11.Find("slot3"));
		// Null or empty data hides all three reward slots of row 11.
		if(nextData == null || nextData.AwardItems.Count == 0){
			setAward(null,tfs11);
		}else{
			setAward(nextData.AwardItems,tfs11);
		}

		//最后一行
		
		Transform awardSlot12 = ((UnityEngine.GameObject)GameObject.Instantiate(Resources.Load("UI/element/lunjianAwardSlot"))).transform;
		awardSlot12.parent = uiGrid;
		awardSlot12.localPosition = Vector3.zero;
		awardSlot12.localScale = Vector3.one;
		awardSlot12.name="12";
		
		AwardData data12 = LunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.LjAwardRank);
		ActiveSlot = awardSlot12;
		// A pending award shows the band for LjAwardRank with the checkbox enabled and checked.
		// Its eventReceiver is this GameObject, so toggling it calls OnActivate. Otherwise the
		// band for the current rank is shown with the checkbox disabled.
		if(lunJianInfoVO.isHasGetLJAward){
			UITools.SetUILabel(awardSlot12.FindChild("tip"), FountController.instance.getInfo(FountController.instance.kelingquzuorijiangli)+"("+FountController.instance.getInfo(FountController.instance.di)+data12.start+"-"+FountController.instance.getInfo(FountController.instance.di)+data12.end+FountController.instance.getInfo(FountController.instance.ming)+")");
			UITools.SetUILabel(awardUI.FindChild("LabelName"),FountController.instance.getInfo(FountController.instance.kelingquzuoripaimingjiangli));
			
			//单选框
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().enabled = true;
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = true;;
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().eventReceiver = transform.gameObject;

		}else{
			data12 = LunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.index+1);
			UITools.SetUILabel(awardSlot12.FindChild("tip"), FountController.instance.getInfo(FountController.instance.xianjieduanjiangli)+"("+FountController.instance.getInfo(FountController.instance.di)+data12.start+"-"+FountController.instance.getInfo(FountController.instance.di)+data12.end+FountController.instance.getInfo(FountController.instance.ming)+")");
			UITools.SetUILabel(awardUI.FindChild("LabelName"),FountController.instance.getInfo(FountController.instance.meitiankezai24dian));
			//单选框
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().enabled = false;
		}
		
		// Applied after the branch above, so when totalMatch is 0 the checkbox is disabled even if
		// an award is pending.
		if(lunJianInfoVO.totalMatch == 0){
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().enabled = false;
		}

		ActiveSlot.Find("Checkbox").gameObject.SetActive(true);
		awardSlot12.Find("wei").gameObject.SetActive(false);

		List<Transform> tfs12 = new List<Transform>();
		tfs12.Add(awardSlot12.Find("slot1"));
		tfs12.Add(awardSlot12.Find("slot2"));
		tfs12.Add(awardSlot12.Find("slot3"));
		setAward(data12.AwardItems,tfs12);
		// sort compares the names as integers, so the rows run 1 to 12; compared as text, "10"
		// would come before "2".
		uiGrid.GetComponent<UIGrid>().sortByCustom = sort;
		uiGrid.GetComponent<UIGrid>().repositionNow = true;
		// The panel moves up by ten rows and the clip centre moves down by the same amount, which
		// scrolls the content while the window stays put. With cellHeight 100, y rises by 1000 and
		// the clip y falls by 1000.
		uiGrid.parent.localPosition = new Vector3(loc.x,loc.y+10*ug.cellHeight,loc.z);
		up.clipRange = new Vector4(clip.x,clip.y - ug.cellHeight*10,clip.z,clip.w);
	}

	/// <summary>
	/// Each item fills the slot at the same position, so at most transforms.Count items, three
	/// here, can be shown. All slots are hidden first so unused ones stay off. Each shown slot gets
	/// a click message that calls ShowTips with its item.
	/// </summary>
	private void setAward(List<LunjianAwardItem> lunjianAwardItems,List<Transform> transforms){
		//没有奖励
		if(lunjianAwardItems == null || lunjianAwardItems.Count == 0){
			foreach(Transform tf in transforms){
				tf.gameObject.SetActive(false);
			}
			// With nothing to show, the row's "wei" mark is hidden too.
			transforms[0].parent.Find("wei").gameObject.SetActive(false);
		}else{
			for(int i=0;i<transforms.Count;i++){
				GameObject go = transforms[i].gameObject;
				go.SetActive(false);
			}

			for(int i=0;i<lunjianAwardItems.Count;i++){
				GameObject objSlot = transforms[i].gameObject;
				objSlot.gameObject.SetActive(true);
				UIButtonMessage btMes = objSlot.AddComponent<UIButtonMessage>();
				btMes.trigger = UIButtonMessage.Trigger.OnClick;
				btMes.functionName = "ShowTips";
				btMes.target = this.gameObject;
				Dictionary dTemp = new Dictionary();
				dTemp["data"] = lunjianAwardItems[i];
				btMes.data =	dTemp;
				setSlot(transforms[i],lunjianAwardItems[i]);
			}
		}
	}
	
	/// <summary>
	/// Called by name by the UIButtonMessage added in setAward; the dictionary carries the item
	/// under "data".
	/// </summary>
	private void ShowTips(game.util.Dictionary dictionary)
	{
		LunjianAwardItem item=(LunjianAwardItem)dictionary["data"];
		UITools.showTips( item.GoodsID,item.Number);
	}

	private void setSlot(Transform tf,LunjianAwardItem awardItem){
		UITools.setSoltHelper(tf,tf.Find("name"),tf.Find("Sprite (MPXX0039)"),UITools.GetQuality1,tf.Find("Texture"),tf.Find("num"),awardItem.Number,awardItem.GoodsID,tf.Find("hunpo"));
	}

	/// <summary>
	/// The claim checkbox starts checked when an award is pending. Checking it does nothing.
	/// Unchecking it sends GET_AWARD_C and disables the box so the claim is sent only once from
	/// this row.
	/// </summary>
	void OnActivate(bool state){
		//如果点击打钩(此时为选中)
		if(state && ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked){
			//不作处理 不能上仙切换为选中
		}
		//如果点击取消勾(此时为非选中)
		else if(!state)
		{
			NetFacade.GetInstance().SendNotification("GET_AWARD_C");
			//单选框
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().enabled = false;
			ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
		}

	}

	/// <summary>
	/// Both popups point their close button here, so this closes whichever one awardUI holds.
	/// </summary>
	public void closeAward(GameObject gameObj){
		if(awardUI!=null){
			NGUITools.Destroy(awardUI.gameObject);
			awardUI = null;
		}
	}
	
	private void CloseUI(){
		
		Close();
		
		PublicBGCtroler.instance.HideTheTextureBG();

	}

	//点击帮助按钮获得帮助信息
	private void Helper(){
		// While help ID 1007 is shown, this panel is hidden, and it is shown again afterwards.
		SetUpUIControler.showHelper(1007,delegate{
			gameObject.SetActive(false);
		},delegate{
			gameObject.SetActive(true);
		});
	}
	// 排序。
	private List<Transform> sort(ref List<Transform> trans){
		trans.Sort(delegate(Transform a, Transform b) {
			int aa=int.Parse(a.name);
			int bb = int.Parse(b.name);
			return aa.CompareTo(bb);
		});
		return trans;
	}
	
	/// <summary>
	/// downMax and upMax bound RivalPlayer's local y in OnDrag.
	/// </summary>
	private float downMax = 160;
	private float upMax =-2893;
	
	/// <summary>
	/// Turned off by guide step 77 and back on by OnEnable. While it is off, OnDrag returns at
	/// once.
	/// </summary>
	private bool roleOnDrag=true;

	//设置论剑跨服入口 角标
	public void SetKuaFuJiaoBiao(bool isCanEnter)
	{
		// The marker, the button and its message component are switched together, so the entry
		// looks and acts disabled when closed.
		if (isCanEnter)
		{
			transform.Find("zhujiao/ButtonKuaFu/Spritemark").gameObject.SetActive(true);
			transform.Find("zhujiao/ButtonKuaFu").GetComponent<UIButton>().enabled=true;
			transform.Find("zhujiao/ButtonKuaFu").GetComponent<UIButtonMessage>().enabled=true;
			
		}
		else//熄灭
		{
			transform.Find("zhujiao/ButtonKuaFu/Spritemark").gameObject.SetActive(false);
			transform.Find("zhujiao/ButtonKuaFu").GetComponent<UIButton>().enabled=false;
			transform.Find("zhujiao/ButtonKuaFu").GetComponent<UIButtonMessage>().enabled=false;
		}
	}

	//点击进入跨服论剑界面
	void EnterKuaFuLunJian()
	{
		Dictionary dic=new Dictionary();
		// Asks for cross-server data with the Open type; the reply is handled elsewhere.
		dic["type"]=KuaFuLunJianType.Open;
		NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO",dic);
	}
}
