/*
 * Fills the sign-in panel from a SignInInfo record and sends the player's sign-in request.
 * InitData(d) has to run before the button is pressed. It stores the record in _d, which SignIn
 * reads, binds the button to SignIn through a UIButtonMessage, and rebuilds the message list and
 * the award grid. SignIn opens a popup whose checkbox callback records selectIndex and whose
 * confirm callback, SendSignIn, posts that index to the network facade. SignInfoBrocast appends
 * single messages pushed later, and each counter number is split into digits by analyz, each digit
 * choosing a "qiandao" sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.common.config.configData;

public class QianDaoPanel : MonoBehaviour
{    
	private const int Number = 4;
	/// <summary>
	/// Set by the first instance to wake; later instances leave it pointing at the first one.
	/// </summary>
	public static QianDaoPanel instance = null;    

    public UITextList textList;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

	void Start()
	{       
	}

	// Update is called once per frame
	void Update()
	{        
    }

    /// <summary>
    /// Fills the optional text list with 60 sample lines, white for even i and grey for odd i; does
    /// nothing when no list is assigned.
    /// </summary>
    public void InitData()
    {
        if (textList != null)
        {
            for (int i = 0; i < 60; ++i)
				textList.Add((i % 2 == 0 ? "[FFFFFF]" : "[AAAAAA]") + "This is an example paragraph for the text list, testing line " + i + "[-]");
        }
    }
    /// <summary>
    /// Record from the last InitData(d) call; it is null until then, so SignIn cannot work if the
    /// button is pressed before the panel is filled.
    /// </summary>
    private SignInInfo _d;
    //2013 04 22添加：初始化签到信息面板
    public void InitData(game.util.Dictionary d)
    {
        
        // The payload must hold a SignInInfo under the "data" key, or the cast throws.
        _d = (SignInInfo)d["data"];
        UnityEngine.Transform t = transform.Find("RightPanel");
        t.Find("yiFaBu").GetComponent<UILabel>().text = _d.signDay.ToString();
        // The required-day count is placed between two texts looked up through FountController.
        t.Find("zaiFaBu").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.zaifabu) + _d.needSignDay + FountController.instance.getInfo(FountController.instance.tianshengji);
        t.Find("jinBi").GetComponent<UILabel>().text = _d.yuanBao.ToString();
        // With four or more digits, the first four fill slots 1 to 4 and any further digits are
        // not shown. With fewer digits, they start at slot 2, and slot 1 plus the unused slots up
        // to 4 are hidden. For example, 25 gives [2,5]: slot 2 shows qiandao2, slot 3 shows
        // qiandao5, and slots 4 and 1 are hidden. The same layout repeats for zhenWei and
        // zhenZhong.
        List<int> list = analyz(_d.zhenShou);
        if (list.Count >= 4)
        {
            t.Find("zhenShou1").GetComponent<UISprite>().spriteName = "qiandao" + list[0].ToString();
            t.Find("zhenShou1").gameObject.SetActive(true);

            t.Find("zhenShou2").GetComponent<UISprite>().spriteName = "qiandao" + list[1].ToString();
            t.Find("zhenShou2").gameObject.SetActive(true);

            t.Find("zhenShou3").GetComponent<UISprite>().spriteName = "qiandao" + list[2].ToString();
            t.Find("zhenShou3").gameObject.SetActive(true);

            t.Find("zhenShou4").GetComponent<UISprite>().spriteName = "qiandao" + list[3].ToString();
            t.Find("zhenShou4").gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < list.Count; ++i)
            {
                t.Find("zhenShou" + (i + 2).ToString()).GetComponent<UISprite>().spriteName = "qiandao" + list[i].ToString();
                t.Find("zhenShou" + (i + 2).ToString()).gameObject.SetActive(true);
            }
            // Hides the slots after the last digit through slot 4, so a shorter number than in an
            // earlier call leaves no old sprites showing.
            for (int i = list.Count; i < 3; ++i)
            {
                t.Find("zhenShou" + (i + 2).ToString()).gameObject.SetActive(false);
            }
            t.Find("zhenShou1").gameObject.SetActive(false);
        }
        List<int> list1 = analyz(_d.zhenWei);
        if (list1.Count >= 4)
        {

            Debug_our.LogError("93");
            t.Find("zhenWei1").GetComponent<UISprite>().spriteName = "qiandao" + list1[0].ToString();
            t.Find("zhenWei1").gameObject.SetActive(true);

            t.Find("zhenWei2").GetComponent<UISprite>().spriteName = "qiandao" + list1[1].ToString();
            t.Find("zhenWei2").gameObject.SetActive(true);

            t.Find("zhenWei3").GetComponent<UISprite>().spriteName = "qiandao" + list1[2].ToString();
            t.Find("zhenWei3").gameObject.SetActive(true);

            t.Find("zhenWei4").GetComponent<UISprite>().spriteName = "qiandao" + list1[3].ToString();
            t.Find("zhenWei4").gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < list1.Count; ++i)
            {
                t.Find("zhenWei" + (i + 2).ToString()).GetComponent<UISprite>().spriteName = "qiandao" + list1[i].ToString();
                t.Find("zhenWei" + (i + 2).ToString()).gameObject.SetActive(true);
            }
            for (int i = list1.Count; i < 3; ++i)
            {
                t.Find("zhenWei" + (i + 2).ToString()).gameObject.SetActive(false);
            }
            t.Find("zhenWei1").gameObject.SetActive(false);
        }

        List<int> list2 = analyz(_d.zhenZhong);
        if (list2.Count >= 4)
        {
            t.Find("zhenZhong1").GetComponent<UISprite>().spriteName = "qiandao" + list2[0].ToString();
            t.Find("zhenZhong1").gameObject.SetActive(true);

            t.Find("zhenZhong2").GetComponent<UISprite>().spriteName = "qiandao" + list2[1].ToString();
            t.Find("zhenZhong2").gameObject.SetActive(true);

            t.Find("zhenZhong3").GetComponent<UISprite>().spriteName = "qiandao" + list2[2].ToString();
            t.Find("zhenZhong3").gameObject.SetActive(true);

            t.Find("zhenZhong4").GetComponent<UISprite>().spriteName = "qiandao" + list2[3].ToString();
            t.Find("zhenZhong4").gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < list2.Count; ++i)
            {
                t.Find("zhenZhong" + (i + 2).ToString()).GetComponent<UISprite>().spriteName = "qiandao" + list2[i].ToString();
                t.Find("zhenZhong" + (i + 2).ToString()).gameObject.SetActive(true);
            }
            for (int i = list2.Count; i < 3; ++i)
            {
                t.Find("zhenZhong" + (i + 2).ToString()).gameObject.SetActive(false);
            }
            t.Find("zhenZhong1").gameObject.SetActive(false);
        }

        // Both branches bind the button to SignIn and differ only in which labels show; SignIn
        // itself checks _d.isSign to decide whether to open the popup.
        if (_d.isSign)
        {
            Debug_our.LogError("是否已经签到" + _d.isSign);
            t.Find("Button/yiFaBu").gameObject.SetActive(true);
            t.Find("Button/weiFaBu").gameObject.SetActive(false);
            UIButtonMessage bt1 = t.Find("Button").GetComponent<UIButtonMessage>();
            // The component is added only when missing, so repeated InitData calls reuse one
            // UIButtonMessage instead of stacking several.
            if (bt1 == null)
            {
                bt1 = t.Find("Button").gameObject.AddComponent<UIButtonMessage>();
            }
            bt1.target = gameObject;
            bt1.functionName = "SignIn";
            Debug_our.LogError("》》》》》》》》》玩家已经签到啦《《《《《");
            transform.Find("Group/jintian").gameObject.SetActive(false);
            transform.Find("Group/mingtian").gameObject.SetActive(true);
            transform.Find("today").gameObject.SetActive(false);
            transform.Find("tommrow").gameObject.SetActive(true);
            
        }
        else
        {
            Debug_our.LogError("玩家 还没有签到" + _d.isSign);
            t.Find("Button/yiFaBu").gameObject.SetActive(false);
            t.Find("Button/weiFaBu").gameObject.SetActive(true);
            UIButtonMessage bt1 = t.Find("Button").GetComponent<UIButtonMessage>();
            if (bt1 == null)
            {
                bt1 = t.Find("Button").gameObject.AddComponent<UIButtonMessage>();
            }
            bt1.target = gameObject;
            bt1.functionName = "SignIn";

            //未签到
            transform.Find("Group/jintian").gameObject.SetActive(true);
            transform.Find("Group/mingtian").gameObject.SetActive(false);
            transform.Find("today").gameObject.SetActive(true);
            transform.Find("tommrow").gameObject.SetActive(false);
        }
        UITextList list3 = transform.Find("Textlist").GetComponent<UITextList>();
        // A null or empty list leaves the earlier messages in place instead of clearing them.
        if (_d.info != null && _d.info.Count > 0)
        {
            list3.Clear();
            for (int i = 0; i < _d.info.Count; ++i)
            {
                SignInPlayerInfo info = _d.info[i];
                Debug_our.LogError(" 传过来的index" + info.index);
                // Index 0 is mapped to 1 before the config lookup, the same as in SignInfoBrocast.
                if (info.index == 0)
                    info.index = 1;
                list3.Add("[238e23]" + info.name + (info.vip > 0 ? "(VIP" + info.vip + ")" : string.Empty) + ":[-]" + QianDaoConfigData.getSelf().getTheData(info.index).Txt);
            }
        }
        //加入奖励性道具
        GameObject grid = transform.Find("awardPanle/UIGrid").gameObject;
        // DestroyImmediate removes the child at once, so childCount falls on each pass; a deferred
        // destroy would leave the count unchanged within this frame and the loop would not end.
        while (grid.transform.childCount > 0)
        {
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
		// One prefab instance per award, parented to the grid with its local transform reset so
		// that only the grid layout places it.
		for (int i = 0; i < _d.SignInAwards.Count; i++)
		{
            GameObject go = Instantiate(Resources.Load("UI/element/QianDaoAward")) as GameObject;

			UnityEngine.Transform tempTF = go.transform;
			tempTF.parent = grid.transform;
			tempTF.localPosition = Vector3.zero;
			tempTF.localRotation = Quaternion.identity;
			tempTF.localScale = Vector3.one;

			var data = _d.SignInAwards[i];
			GoodsData goodsd = GoodsConfigData.getSelf().getGoodsData(data.id);
			// An id missing from the goods config leaves that slot with the prefab's default look.
			if (goodsd != null)
			{
				UITools.setSoltHelper(tempTF, tempTF.Find("name"), tempTF.Find("pinji"), s => UITools.GetQuality1(s), tempTF.Find("Texture"), tempTF.Find("Label"), data.number, data.id, tempTF.Find("hunpo"));
			}

        }
        //检测红叉 再初始化界面时 是否有truejournal 在没有显示红叉
        QiYuControl.Instance.CheckJiaoBiao("qy_signUp",transform.parent.Find("DraggablePanel/UIGrid/QiandaoUI"));
        // Repositions only after every award child is added, so the grid lays out the new set.
        grid.GetComponent<UIGrid>().Reposition();
    }
       
    /// <summary>
    /// Appends one pushed sign-in message. It is dropped while the panel instance is missing or
    /// inactive and is not kept for later; index 0 is first mapped to 1 for the config text.
    /// </summary>
    public void SignInfoBrocast(game.util.Dictionary data)
    {
        SignInPlayerInfo playInfor = (SignInPlayerInfo)data["data"];
        //0 助威和 1  助威  
        if (playInfor.index == 0)
        {
            playInfor.index = 1;
        }
        //添加到滚动条中
        if (instance !=null
            && instance.gameObject.activeSelf)
        {
            UITextList list = transform.Find("Textlist").GetComponent<UITextList>();
            
        list.Add("[238e23]" + playInfor.name + (playInfor.vip > 0 ? "(VIP" + playInfor.vip + ")" : string.Empty) + ":[-]" + QianDaoConfigData.getSelf().getTheData(playInfor.index).Txt);
        }
        
    }
	/// <summary>
	/// Button callback reached through the UIButtonMessage binding. When already signed in, it only
	/// shows a notice. Otherwise it opens the popup with this object as target, so the popup can
	/// call SelectCheckBox on a choice and SendSignIn on confirm.
	/// </summary>
	void SignIn()
	{
        if ( _d.isSign )
		{
			SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.YingJingQianDao));
		}
		else
		{
			game.util.Dictionary dd = new game.util.Dictionary();
			dd["target"] = this.gameObject;
			dd["functionName"] = "SendSignIn";
			dd["functionName_c"] = "SelectCheckBox";
			TanChuKuangControl.Instance.Show(TanChuKuangType.QianDaoInfo, dd);
		}
	}

	private int selectIndex = 0;
	/// <summary>
	/// Reads the choice from the checkbox object's name, so "Checkbox3" gives 3; a remainder that
	/// is not a number makes Convert throw. The value starts at 0 and stays until the next choice.
	/// </summary>
	private void SelectCheckBox( GameObject g )
	{
		int index = System.Convert.ToInt16(g.name.Replace("Checkbox", string.Empty));
		selectIndex = index;
	}

	/// <summary>
	/// Closes the popup, then posts the type and the chosen picture index. The panel is not updated
	/// here; it changes only when InitData(d) runs again.
	/// </summary>
	private void SendSignIn()
	{
		TanChuKuangControl.Instance.Close();
		game.util.Dictionary d = new game.util.Dictionary();
		d["type"] = QySignInType.Sign;
		d["index"] = selectIndex;//图片下标
		PureMVC.Patterns.Facade.GetInstance( game.facade.GameFacade.NET_FACADE ).SendNotification( "QIYU_SIGNIN", d );
	}

    
	/// <summary>
	/// Splits a number into decimal digits, most significant first. Each pass adds mount % 10 and
	/// continues with mount / 10 until the quotient is 0, then the list is reversed. For 307 the
	/// passes add 7, 0, 3, giving [3,0,7]. Zero or any negative input gives [0], so callers always
	/// get at least one digit.
	/// </summary>
	List<int> analyz( int mount )
	{
		List<int> re = new List<int>();
		int index = 10;
		if ( mount > 0 )
		{
			int jishu = 0;
			while ( true )
			{
				int pre = mount / index;
				int current = mount % index;
				re.Add( current );
				if ( pre > 0 )
				{
					mount = pre;
				}
				else
				{
					break;
				}
				jishu++;
			}
			re.Reverse();
			return re;
		}
		else
		{
			re.Add( 0 );
			return re;
		}
	}
}
