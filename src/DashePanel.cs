/*
 * Drives a panel of up to four selectable entries, a refresh button and a detail pop-up, all built
 * from the QyDasheInfo passed to Init. Awake wires the button listeners and records the colour of
 * every slot widget. Init then writes the counter texts, decides whether refreshing is allowed,
 * and fills, greys or restores each slot. Requests go out as "QIU_DASHE" notifications on the
 * network facade, with a QyDasheType in the "type" key. Fresh reads the refresh state and the
 * QyDasheInfo that Init stores, so Init must run before the refresh button is used.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using game.facade;
using game.log;
using game.util;
using com.game.common.game.model.vo.qiyu;
using com.game.common.game.model.vo;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DashePanel : MonoBehaviour {

	/// <summary>
	/// Number of slot objects, named "Slot1" to "Slot4"; entries beyond this count are not shown.
	/// </summary>
	private const int MaxCount = 4;

    /// <summary>
    /// Points to the most recently awakened panel; it is set in Awake and never cleared here.
    /// </summary>
    public static DashePanel instance = null;

	public Transform shuaxinCishu;//刷新次数
	public Transform shuaxinDescribe;//刷新说明
	public Transform buttonShuaxin;//刷新按钮
	/// <summary>
	/// True when CanJoinTheBattleNumbers was above zero at the last Init; while it is false, Fresh
	/// only shows a message.
	/// </summary>
	private bool CanShuaXin;
    /// <summary>
    /// Original colour of every widget under the four slots, recorded before any greying so that a
    /// slot that reopens gets its real colours back instead of staying grey.
    /// </summary>
    private Dictionary<UIWidget, Color> cachedColors = new Dictionary<UIWidget, Color>();

    /// <summary>
    /// Latest data from Init; Fresh reads its free-refresh count and its cost.
    /// </summary>
    private QyDasheInfo _dasheInfo;
	void Awake()
	{
	    instance = this;
	    UIEventListener.Get(buttonShuaxin.gameObject).onClick = go => Fresh();
	    UIEventListener.Get(transform.Find("Tips/ButtonJinRu").gameObject).onClick = go => JinRuFuBen();
	    UIEventListener.Get(transform.Find("Tips/ButtonClose").gameObject).onClick = go => CloseTips();
	    // Colours are captured only here, once; the restore step in Init looks up each widget
	    // under a slot in this cache.
	    for (int i = 0; i < MaxCount; i++)
	    {
            var widgets = transform.Find("Slot" + (i+1)).gameObject.GetComponentsInChildren<UIWidget>();
	        for (var j = 0; j < widgets.Length; j++)
	        {
	            cachedColors.Add(widgets[j], widgets[j].color);
	        }
	    }
	}

	public void Init(Dictionary data)
	{
        Debug_our.LogError("111");
		QyDasheType type=(QyDasheType)(int)((Dictionary)data)["type"];
		_dasheInfo=(QyDasheInfo)((Dictionary)data)["data"];
		// The count is wrapped in an orange colour tag, closed by "[-]", between localized text
		// pieces.
		shuaxinCishu.GetComponent<UILabel> ().text = FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_jinrihaikeyi) + " " + KindUtil.GetTheCorlor (KindUtil.colorType.orange) + _dasheInfo.CanJoinTheBattleNumbers + "[-] " + FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_ci) + "，" + FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_meitian) + KindUtil.GetTheCorlor (KindUtil.colorType.orange) + " " + FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_ershisi) + " [-]" + FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_dian) + FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_chongzhi);

        // A count of zero or less hides the description and, below, disables refreshing.
        shuaxinDescribe.gameObject.SetActive(_dasheInfo.CanJoinTheBattleNumbers > 0);

		// activeSelf reflects the SetActive call just above, so this branch runs exactly when the
		// count is above zero.
		if (shuaxinDescribe.gameObject.activeSelf) {
			CanShuaXin = true;
			buttonShuaxin.Find ("Spritehui").gameObject.SetActive (false);
			buttonShuaxin.Find ("Spritelv").gameObject.SetActive (true);
			// With free refreshes left, the text shows how many remain; at zero it shows FreshCost
			// instead, matching the two paths in Fresh.
			if (_dasheInfo.FreeFreshTime > 0) {
				shuaxinDescribe.GetComponent<UILabel> ().text = FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_shuaxin) + KindUtil.GetTheCorlor (KindUtil.colorType.orange) + _dasheInfo.FreeFreshTime + "[-]" + FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_ci) + FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_mianfeijihui);
			} else {
				shuaxinDescribe.GetComponent<UILabel> ().text = FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_mianfeicishu) + " " + KindUtil.GetTheCorlor (KindUtil.colorType.orange) + _dasheInfo.FreshCost + "[-]" + FountController.GetSelf ().getInfo (FountController.GetSelf ().DashePanel_jinbi);
			}
		} else {
			CanShuaXin = false;
			buttonShuaxin.Find ("Spritehui").gameObject.SetActive (true);
			buttonShuaxin.Find ("Spritelv").gameObject.SetActive (false);
		}
        Debug_our.LogError("222");
        // Every slot is hidden first so that entries from an earlier, longer list do not stay
        // visible; only entries with a config are switched back on below.
        for (var j = 0; j < 4; j++)
        {
            transform.Find("Slot" + (j + 1)).gameObject.SetActive(false);
        }
		if (_dasheInfo.FubenInfos != null&&_dasheInfo.FubenInfos.Count>0) {
            
            Debug_our.LogError("111");
			// Stops at MaxCount: with six entries, only the first four are shown.
			for (var i = 0; i < _dasheInfo.FubenInfos.Count&&i<MaxCount; i++) {
				FubenInfo FBInfo = _dasheInfo.FubenInfos [i];
				DasheQiantaiConfig readFBConfig = DasheQiantaiConfigData.getSelf ().getfubenData (_dasheInfo.FubenInfos [i].Id);
                // An entry whose id has no config keeps its slot hidden and gets no click target.
                if (readFBConfig != null)
                {
                    transform.Find("Slot" + (i + 1)).gameObject.SetActive(true);
                    UITools.SetUISprite(transform.Find("Slot" + (i + 1)).Find("pinji"), readFBConfig.iconQuality);
                    UITools.SetUITexture(transform.Find("Slot" + (i + 1)).Find("Texture"), "Icons/icon/" + readFBConfig.iconName);

                    // Open entries get labels tinted by their quality; closed entries get plain
                    // labels.
                    if (FBInfo.IsOpen)
                    {
                        UITools.SetUILabel3(transform.Find("Slot" + (i + 1)).Find("Labeltitle"), readFBConfig.name, readFBConfig.iconQuality);
                        UITools.SetUILabel3(transform.Find("Slot" + (i + 1)).Find("name"), readFBConfig.AwardDiscribe, readFBConfig.iconQuality);
                    }
                    else
                    {
                        UITools.SetUILabel(transform.Find("Slot" + (i + 1)).Find("Labeltitle"), readFBConfig.name);
                        UITools.SetUILabel(transform.Find("Slot" + (i + 1)).Find("name"), readFBConfig.AwardDiscribe);
                        
                    }


                    // Closed entries turn every widget grey; open entries take their colours back
                    // from cachedColors, since the same slot may have been greyed by an earlier
                    // Init.
                    if (!FBInfo.IsOpen)
                    {
                        var widgets = transform.Find("Slot" + (i + 1)).gameObject.GetComponentsInChildren<UIWidget>();
                        for (var j = 0; j < widgets.Length; j++)
                        {
                            widgets[j].color = Color.grey;
                        }
                    }
                    else
                    {
                        var widgets = transform.Find("Slot" + (i + 1)).gameObject.GetComponentsInChildren<UIWidget>();
                        for (var j = 0; j < widgets.Length; j++)
                        {
                            widgets[j].color = cachedColors[widgets[j]];
                        }
                    }

                    // The slot's UIButtonMessage is aimed at slotsOnclick on this object, with a
                    // dictionary whose "data" key carries this entry's FubenInfo.
                    UIButtonMessage button = transform.Find("Slot" + (i + 1)).gameObject.GetComponent<UIButtonMessage>();
                    Dictionary data1 = new Dictionary();
                    data1["data"] = FBInfo;
                    button.data = data1;
                    button.target = gameObject;
                    button.functionName = "slotsOnclick";
                }
			}
		}
	}

    /// <summary>
    /// Free refreshes are requested at once. Paid refreshes first check the yuanBao balance and
    /// then ask for confirmation; for example, a cost of 20 with a balance of 15 shows a message
    /// and sends nothing.
    /// </summary>
    private void Fresh()
    {
        if (CanShuaXin)
        {
            if (_dasheInfo.FreeFreshTime>0)
            {
                Dictionary data = new Dictionary();
                data["type"] = QyDasheType.Refresh;
                Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIU_DASHE", data);
            }
            else
            {
                game.model.vo.HeroPlayer.SchoolInfoVO petInfo = KindUtil.GetHeroInfo();
                if (petInfo.yuanBao < _dasheInfo.FreshCost)
                {
                    SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().DashePanel_jinbibuzu));
                    return;
                }
                Dictionary data = new Dictionary();
                data["cont"] = FountController.GetSelf().getInfo(FountController.GetSelf().DashePanel_zhecishuaxin) + KindUtil.GetTheCorlor(KindUtil.colorType.orange) + _dasheInfo.FreshCost + "[-] " + FountController.GetSelf().getInfo(FountController.GetSelf().DashePanel_jinbi);
                // The dialog receives this object and the method name FreshFuction, which is the
                // confirmation path for a paid refresh.
                data["target"] = this.gameObject;
                data["functionName"] = "FreshFuction";
                TanChuKuangControl.Instance.Show(TanChuKuangType.XiTongTiShi, data);
            }
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().DashePanel_ninjinri));
        }
    }

    /// <summary>
    /// Closes the confirmation dialog and sends the same refresh request as the free path.
    /// </summary>
    private void FreshFuction()
    {
        TanChuKuangControl.Instance.Close();
        Dictionary data = new Dictionary();
        data["type"] = QyDasheType.Refresh;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIU_DASHE", data);
    }

    /// <summary>
    /// An open entry fills and shows the Tips pop-up with its descriptions and awards; a closed
    /// entry only shows a message.
    /// </summary>
    private void slotsOnclick(Dictionary data)
    {
        FubenInfo FBInfo = (FubenInfo)((Dictionary)data)["data"];
        if (FBInfo.IsOpen)
        {
            Transform tip = this.transform.Find("Tips");
            tip.gameObject.SetActive(true);
            DasheQiantaiConfig readFBConfig = DasheQiantaiConfigData.getSelf().getfubenData(FBInfo.Id);
            if (readFBConfig != null)
            {
                UITools.SetUISprite(tip.Find("Slot/pinji"), readFBConfig.iconQuality);
                UITools.SetUITexture(tip.Find("Slot/Texture"), "Icons/icon/" + readFBConfig.iconName);
                UITools.SetUILabel(tip.Find("fubenmiaoshu"), readFBConfig.GuanKaDiscribe);
                UITools.SetUILabel3(tip.Find("Slot/name"), readFBConfig.AwardDiscribe, readFBConfig.iconQuality);
                UITools.SetUILabel3(tip.Find("fubenname"), readFBConfig.name, readFBConfig.iconQuality);
                // DestroyImmediate is needed for this loop to end: Unity's Destroy is deferred to
                // the end of the frame, so childCount would not drop and the loop would never
                // exit.
                Action<Transform> destoryTrans = delegate(Transform tf)
                {
                    GameObject g = tf.Find("UIGrid").gameObject;
                    while (g.transform.childCount > 0)
                    {
                        DestroyImmediate(g.transform.GetChild(0).gameObject);
                    }
                };
                // Awards from a previously shown entry are removed before this entry's awards are
                // added.
                destoryTrans(tip.Find("awardPanle"));
                for (int i = 0; i < FBInfo.Awards.Count; i++)
                {
                    GameObject obj = Instantiate(Resources.Load("UI/element/FubenAward")) as GameObject;
                    Transform tran = obj.transform;
                    // After re-parenting, the local position, rotation and scale are reset so each
                    // award starts at the grid's origin with unit scale.
                    tran.parent = tip.Find("awardPanle/UIGrid").transform;
                    tran.localPosition = Vector3.zero;
                    tran.localRotation = Quaternion.identity;
                    tran.localScale = Vector3.one;
                    UITools.setSoltHelper(tran, tran.Find("name"), tran.Find("pinji"), UITools.GetQuality1, tran.Find("Texture"), null, 0, FBInfo.Awards[i],
                                            tran.Find("hunpo"));
                }
                // Reposition lays the newly added award items out in the grid; without it they
                // would stay stacked at the origin set above.
                tip.Find("awardPanle/UIGrid").GetComponent<UIGrid>().Reposition();
            }
        }
        else {
            SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().DashePanel_zhegefuben));
        }
    }

    private void CloseTips()
    {
        Transform tip = this.transform.Find("Tips");
        tip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes the pop-up and shows the loading state. It then stores the time since startup, as
    /// whole seconds, in MainUICtroler.BegainTime and sets isCheck before sending the JoinTheBattle
    /// request.
    /// </summary>
    private void JinRuFuBen()
    {
        CloseTips();
        Dictionary data = new Dictionary();
        data["type"] = QyDasheType.JoinTheBattle;
        Loading.Instance.isLoading(true);
        MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
        MainUICtroler.isCheck = true;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIU_DASHE", data);
    }
}
