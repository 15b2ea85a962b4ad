/*
 * Fills a full-star reward panel for one big level: for each of three difficulties it lists the
 * configured reward items and sets up a claim button whose state comes from the player's saved
 * progress. Init reads the static config by id and the player's matching BigLevelInfoVO, clears
 * old grid children, then rebuilds reward items and buttons, recording each button's state in
 * internalFlag. The three button handlers read that flag: state 0 shows a not-enough-stars tip, 1
 * sends a claim request through the network facade with callback attached, 2 shows an
 * already-claimed tip. callback updates local data and runs Init again with the stored bigID, so
 * Init must run before any button is pressed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using game.facade;
using game.facade.net;
using game.util;
using PureMVC.Patterns;
using game.model.vo.guanQia;

public class GuanQiaUIStarsTips : MonoBehaviour {
	/// <summary>
	/// Maps a difficulty value to the claim state shown on its button: 0 not yet reachable, 1
	/// claimable, 2 already claimed. Cleared and refilled on each Init.
	/// </summary>
	private Dictionary<int,int> internalFlag=new Dictionary<int, int>();
	//关卡大关
	public Transform PutongPanels;
	public Transform GaoshouPanels;
	public Transform ZongshiPanels;
	/// <summary>
	/// 当前显示的大关的信息
	/// </summary>
	private BigLevelInfoVO current;

	public void Init(int BigGuanQiaId){

		internalFlag.Clear ();
		// bigID is stored before the early return so callback can rebuild the panel for the same
		// big level.
		bigID = BigGuanQiaId;
		DaGuanQiaData Odata = DaGuanQiaConfigData.getSelf ().getDaGuanQiaData (BigGuanQiaId);

		game.model.vo.HeroPlayer.SchoolInfoVO SchInfo = KindUtil.GetHeroInfo ();
		current = null;
		foreach (BigLevelInfoVO GLVO in SchInfo.bigLvList) {
			if (GLVO.id == BigGuanQiaId) {
				current=GLVO;
				break;
			}
		}

		// Returns after clearing the flags but before touching the panels, so the grids, titles
		// and buttons keep whatever they showed before.
		if (Odata == null || current==null) {
			return;
		}

		Action<Transform> InitGridChildren = (tf => {
			GameObject UIGrid=tf.Find("UIGrid").gameObject;
			//之前的children先销毁
			while (UIGrid.transform.childCount>0) {
				// DestroyImmediate is needed here: Destroy is deferred to the end of the frame, so
				// childCount would not drop and the loop would never end.
				GameObject.DestroyImmediate(UIGrid.transform.GetChild(0).gameObject);
			}
		});

		InitGridChildren (PutongPanels);
		InitGridChildren (GaoshouPanels);
		InitGridChildren (ZongshiPanels);
		// All three buttons and titles are hidden first; the two lambdas below show again only
		// those that have content.
		transform.Find("Buttonputong").gameObject.SetActive(false);
		transform.Find("Buttongaoshou").gameObject.SetActive(false);
		transform.Find("Buttonzongshi").gameObject.SetActive(false);
		transform.Find("putongtitle").gameObject.SetActive(false);
		transform.Find("gaoshoutitle").gameObject.SetActive(false);
		transform.Find("zongshititle").gameObject.SetActive(false);
		//满星奖励
		Action<Transform,Transform,int> Func=((transformPanel,transformTitle,difficulty)=>{
			//包含奖励
			if(Odata.DiffcultyToStarsAwards.ContainsKey(difficulty) && Odata.DiffcultyToStarsAwards[difficulty].Count>0){
				// The title is shown only when this difficulty has at least one reward; otherwise
				// the panel stays empty and its title hidden.
				transformTitle.gameObject.SetActive(true);
				//实例化奖励
				GameObject UIGrid=transformPanel.Find("UIGrid").gameObject;
				for(int i=0;i<Odata.DiffcultyToStarsAwards[difficulty].Count;i++)
				{
					
					// Each reward gets a fresh prefab instance from Resources, parented to the
					// grid with its local transform reset so the grid alone decides its position.
					var AwardItem = GameObject.Instantiate(Resources.Load("UI/element/" + "QianDaoAward")) as GameObject;
					
					var T = AwardItem.transform;
					T.parent=UIGrid.transform;
					T.localPosition = Vector3.zero;
					T.localRotation = Quaternion.identity;
					T.localScale = Vector3.one;
					
					StarsAward F = Odata.DiffcultyToStarsAwards[difficulty][i];
					GoodsData goodsData=GoodsConfigData.getSelf().getGoodsData(F.id);
					// If the goods id is missing from the goods config, the item is still created
					// but keeps the prefab's default labels and images.
					if(goodsData != null)
					{
						
						// A reward with number 20 shows "x20".
						UITools.SetUILabel(T.Find("Label"),"x"+F.number);
						UITools.SetUISprite(T.Find("pinji"), goodsData.quality);
						UITools.SetUITexture(T.Find("Texture"), "Icons/icon/" + (goodsData.icon2));
						UITools.SetUILabel(T.Find("name"),goodsData.name);
					}
				}
				// Reposition runs once, after all items are added, to lay them out.
				UIGrid.GetComponent<UIGrid>().Reposition();
			}

		});
		Func (PutongPanels,transform.Find("putongtitle"),(int)BattleLevelDifficulty.Easy);
		Func (GaoshouPanels,transform.Find("gaoshoutitle"),(int)BattleLevelDifficulty.Medium);
		Func (ZongshiPanels,transform.Find("zongshititle"),(int)BattleLevelDifficulty.Diffculty);



		//领取按钮
		Action<Transform,int> Func2=((tf,level)=>{

			// Add relies on the Clear at the start of Init, since each difficulty is added once
			// per Init; the value stays 0 unless a branch below changes it.
			internalFlag.Add(level,0);

			//该关卡有领取的记录
			if(current.DifficultyToAwards.ContainsKey(level)){
				difficultyToAward D = current.DifficultyToAwards[level];

				tf.gameObject.SetActive(true);
				switch(D.LingQuFlag)
				{
				case 0:
					tf.Find("lvse").gameObject.SetActive(true);
					tf.Find("yilingqu").gameObject.SetActive(false);
					tf.Find("lvse/Label").gameObject.SetActive(true);
					tf.Find("lvse/LabelMiddle").gameObject.SetActive(false);
					// Shows the recorded progress, e.g. 12 of 15 stars gives "12/15".
					tf.Find("lvse/Label").GetComponent<UILabel>().text=D.currentStarsNumber.ToString()+"/"+D.maxStarsNumber;
					tf.Find("lvse/Sprite").gameObject.SetActive(true);
					tf.Find("lvse/SpriteXingXing").gameObject.SetActive(true);
					//按钮状态是 还未达成条件
					internalFlag[level]=0;
					break;
				case 1:
					tf.Find("lvse").gameObject.SetActive(true);
					tf.Find("yilingqu").gameObject.SetActive(false);
					tf.Find("lvse/Label").gameObject.SetActive(false);
					tf.Find("lvse/LabelMiddle").gameObject.SetActive(true);
					tf.Find("lvse/Sprite").gameObject.SetActive(true);
					tf.Find("lvse/SpriteXingXing").gameObject.SetActive(false);
					//按钮状态是 可以领取
					internalFlag[level]=1;
					break;
				case 2:
					tf.Find("lvse").gameObject.SetActive(false);
					tf.Find("yilingqu").gameObject.SetActive(true);
					//按钮状态是 已经领取过了
					internalFlag[level]=2;
					break;
				default:
					// Any other flag value hides the button and leaves its state at 0.
					tf.gameObject.SetActive(false);
					break;
				}
			}else{
				// Without a claim record the button is built from config and star progress and is
				// never claimable.
				tf.gameObject.SetActive(true);
				internalFlag[level]=0;
				switch(level)
				{
				case (int)BattleLevelDifficulty.Easy:
					// An empty line array, or one whose first entry is -1, means this difficulty
					// has no levels, so the button is hidden.
					if(Odata.puTongLine.Length>0 && Odata.puTongLine[0]!=-1)
					{
						tf.Find("lvse").gameObject.SetActive(true);
						tf.Find("yilingqu").gameObject.SetActive(false);
						tf.Find("lvse/Label").gameObject.SetActive(true);
						tf.Find("lvse/LabelMiddle").gameObject.SetActive(false);
						// Each small level gives at most three stars: with 5 levels num is 15, and
						// star levels 3, 2 and 2 show "7/15".
						int num=Odata.puTongLine.Length*3;
						// Without progress data for this difficulty the label falls back to
						// "0/num".
						if(current.slvList!=null && current.slvList.Count>0 
						   && current.slvList[(int)BattleLevelDifficulty.Easy].smallArr!=null && current.slvList[(int)BattleLevelDifficulty.Easy].smallArr.Length>0)
						{
							SmallLevelInfoVO[] arr=current.slvList[(int)BattleLevelDifficulty.Easy].smallArr;
							int total=0;
							if(arr!=null)
							{
								for(int i=0;i<arr.Length;i++)
								{
									total+=arr[i].starLv;
								}
							}
							tf.Find("lvse/Label").GetComponent<UILabel>().text=total.ToString()+"/"+num.ToString();
						}else{
							tf.Find("lvse/Label").GetComponent<UILabel>().text="0/"+num.ToString();
						}

						tf.Find("lvse/Sprite").gameObject.SetActive(true);
						tf.Find("lvse/SpriteXingXing").gameObject.SetActive(true);
					}else{
						tf.gameObject.SetActive(false);
					}
					break;
				case (int)BattleLevelDifficulty.Medium:
					if(Odata.gaoShouLine.Length>0 && Odata.gaoShouLine[0]!=-1)
					{
						tf.Find("lvse").gameObject.SetActive(true);
						tf.Find("yilingqu").gameObject.SetActive(false);
						tf.Find("lvse/Label").gameObject.SetActive(true);
						tf.Find("lvse/LabelMiddle").gameObject.SetActive(false);
						int num=Odata.gaoShouLine.Length*3;
						if(current.slvList!=null && current.slvList.Count>1 
						   && current.slvList[(int)BattleLevelDifficulty.Medium].smallArr!=null && current.slvList[(int)BattleLevelDifficulty.Medium].smallArr.Length>0)
						{
							SmallLevelInfoVO[] arr=current.slvList[(int)BattleLevelDifficulty.Medium].smallArr;
							int total=0;
							if(arr!=null)
							{
								for(int i=0;i<arr.Length;i++)
								{
									total+=arr[i].starLv;
								}
							}
							tf.Find("lvse/Label").GetComponent<UILabel>().text=total.ToString()+"/"+num.ToString();
						}else{
							tf.Find("lvse/Label").GetComponent<UILabel>().text="0/"+num.ToString();
						}
						
						tf.Find("lvse/Sprite").gameObject.SetActive(true);
						tf.Find("lvse/SpriteXingXing").gameObject.SetActive(true);
					}else{
						
						tf.gameObject.SetActive(false);
					}
					break;
					
				case (int)BattleLevelDifficulty.Diffculty:
					if(Odata.zongShiLine.Length>0 && Odata.zongShiLine[0]!=-1)
					{
						tf.Find("lvse").gameObject.SetActive(true);
						tf.Find("yilingqu").gameObject.SetActive(false);
						tf.Find("lvse/Label").gameObject.SetActive(true);
						tf.Find("lvse/LabelMiddle").gameObject.SetActive(false);
						int num=Odata.zongShiLine.Length*3;
						if(current.slvList!=null && current.slvList.Count>2 
						   && current.slvList[(int)BattleLevelDifficulty.Diffculty].smallArr!=null && current.slvList[(int)BattleLevelDifficulty.Diffculty].smallArr.Length>0)
						{
							SmallLevelInfoVO[] arr=current.slvList[(int)BattleLevelDifficulty.Diffculty].smallArr;
							int total=0;
							if(arr!=null)
							{
								for(int i=0;i<arr.Length;i++)
								{
									total+=arr[i].starLv;
								}
							}
							tf.Find("lvse/Label").GetComponent<UILabel>().text=total.ToString()+"/"+num.ToString();
						}else{
							tf.Find("lvse/Label").GetComponent<UILabel>().text="0/"+num.ToString();
						}

						tf.Find("lvse/Sprite").gameObject.SetActive(true);
						tf.Find("lvse/SpriteXingXing").gameObject.SetActive(true);
					}else{

						tf.gameObject.SetActive(false);
					}
					break;
				}
			}
		});
		// Buttons are set up after the reward lists; each call fills internalFlag for its
		// difficulty.
		Func2 (transform.Find("Buttonputong"),(int)BattleLevelDifficulty.Easy);
		Func2 (transform.Find("Buttongaoshou"),(int)BattleLevelDifficulty.Medium);
		Func2 (transform.Find("Buttonzongshi"),(int)BattleLevelDifficulty.Diffculty);
		
	}

	private void PutongButton(){
		Debug_our.LogError ("普通按钮");
		Debug_our.LogError (internalFlag [(int)BattleLevelDifficulty.Easy]);
		// Reads the state Init recorded for the Easy difficulty.
		switch (internalFlag [(int)BattleLevelDifficulty.Easy]) {
		case 0:
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xingshubuzu));
			break;
		case 1:
			Dictionary par = new Dictionary ();
			par ["bigid"] = current.id;
			par ["dflevel"] = (int)BattleLevelDifficulty.Easy;
			par ["callback"] = new Action<bool>(callback);
			// The loading indicator is turned on before the request; callback turns it off.
			Loading.Instance.isLoading(true);
			// cacheLevel remembers which difficulty is being claimed so callback can mark that
			// record.
			cacheLevel=(int)BattleLevelDifficulty.Easy;
			// The request carries the big level id, the difficulty and the callback to run on the
			// reply.
			Facade.GetInstance (GameFacade.NET_FACADE).SendNotification (NetFacadeCMD.LINGQU_MANXING_JIANGLI,par);
			break;
		case 2:
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yilingquguo));
			break;
		}
	}

	private int bigID=-1;
	private int cacheLevel=-1;

	/// <summary>
	/// Runs on the server's reply: hides loading, shows a success or failure tip, updates the
	/// player's local record, notifies GuanQiaUIControl, then rebuilds this panel.
	/// </summary>
	private void callback(bool flag){
		Debug_our.LogError ("收到服务端的回复");
		Loading.Instance.isLoading (false);
		if(flag){
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.LingQuChengGong));
		}else{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.lingqushibaizaishiyici));
		}

		game.model.vo.HeroPlayer.SchoolInfoVO SchInfo = KindUtil.GetHeroInfo ();

		foreach (BigLevelInfoVO GLVO in SchInfo.bigLvList) {
			if (GLVO.id == bigID) {
				// Marks the claim done locally only when the server confirmed it, so after a
				// failed claim the button stays claimable.
				if(flag){
					GLVO.DifficultyToAwards[cacheLevel].LingQuFlag=2;
				}
				break;
			}
		}
		GuanQiaUIControl.instance.checkTheManXingJiangli ();

		// Init re-reads the player data, so after a successful claim the button shows the claimed
		// state.
		Init (bigID);

	}

	private void GaoshouButton(){
		Debug_our.LogError ("高手 按钮");
		Debug_our.LogError (internalFlag [(int)BattleLevelDifficulty.Medium]);
		// Same flow as PutongButton, for the Medium difficulty.
		switch (internalFlag [(int)BattleLevelDifficulty.Medium]) {
		case 0:
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xingshubuzu));
			break;
		case 1:
			Dictionary par = new Dictionary ();
			par ["bigid"] = current.id;
			par ["dflevel"] = (int)BattleLevelDifficulty.Medium;
			par ["callback"] = new Action<bool>(callback);
			Loading.Instance.isLoading(true);
			cacheLevel=(int)BattleLevelDifficulty.Medium;
			Facade.GetInstance (GameFacade.NET_FACADE).SendNotification (NetFacadeCMD.LINGQU_MANXING_JIANGLI,par);
			break;
		case 2:
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yilingquguo));
			break;
		}
	}

	private void ZongshiButton(){
		Debug_our.LogError ("宗师 按钮");
		Debug_our.LogError (internalFlag [(int)BattleLevelDifficulty.Diffculty]);
		// Same flow as PutongButton, for the Diffculty difficulty.
		switch (internalFlag [(int)BattleLevelDifficulty.Diffculty]) {
		case 0:
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.xingshubuzu));
			break;
		case 1:
			Dictionary par = new Dictionary ();
			par ["bigid"] = current.id;
			par ["dflevel"] = (int)BattleLevelDifficulty.Diffculty;
			par ["callback"] = new Action<bool>(callback);
			Loading.Instance.isLoading(true);
			cacheLevel=(int)BattleLevelDifficulty.Diffculty;
			Facade.GetInstance (GameFacade.NET_FACADE).SendNotification (NetFacadeCMD.LINGQU_MANXING_JIANGLI,par);
			break;
		case 2:
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yilingquguo));
			break;
		}
	}

	
	private void close(){
		// Only hides the panel; its objects are kept and rebuilt by the next Init.
		gameObject.SetActive (false);
	}
}
