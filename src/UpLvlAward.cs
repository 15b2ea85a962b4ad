/*
 * Shows the level-up reward list, one row per level in LevelAwardConfigData, and claims rewards
 * through the network facade. InitData(d) stores a level-to-state map in _d and builds rows named
 * after their level: state 0 is not yet claimable, 1 is claimable and 2 is claimed. Each row's
 * button carries its level and a claim flag to GetAward, which posts the claim. GetAwardCallBack
 * merges the returned states into _d and restyles those rows, and LVUPBroacast does the same for
 * one level that becomes claimable. Both updates find rows by name, so the rows must already be
 * built.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpLvlAward : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances do not replace it.
    /// </summary>
    public static UpLvlAward instace = null;

    void Awake()
    {
        if (instace == null)
        {
            instace = this;
        }
    }
    //2013 04 23 整个UI监听boadCast留信息
    public void LVUPBroacast(game.util.Dictionary data) 
    {
        // Updates are dropped while the panel is missing or inactive; _d must already come from an
        // earlier InitData(d), or the write below fails on null.
        if (instace != null && instace.gameObject != null && instace.gameObject.active)
        {
            int[] info = (int[])data["data"];
            // The payload is a two-element array holding a level and then its new state. Writing
            // through the indexer adds a missing level or overwrites its state. Only state 1
            // changes the row, which turns it coloured and arms its claim button.
            if (info != null && info.Length == 2)
            {
                _d[info[0]] = info[1];
                if (info[1] == 1)
                {
                    // A row named after the level must exist; Find returns null otherwise and the
                    // next line throws.
                    Transform trans=transform.FindChild("DragPanel/UIGrid/" + info[0]);
                    trans.Find("GameObjectColor").gameObject.SetActive(true);
                    trans.Find("GameObjectGray").gameObject.SetActive(false);

                    game.util.Dictionary tempD = new game.util.Dictionary();
                    tempD["lv"] = info[0];
                    tempD["CanGetWard"] = true;
                    UIButtonMessage bt = transform.FindChild("DragPanel/UIGrid/" + info[0] + "/Button").gameObject.GetComponent<UIButtonMessage>();
                    bt.target = gameObject;
                    bt.functionName = "GetAward";
                    bt.data = tempD;
                    transform.FindChild("DragPanel/UIGrid/" + info[0] + "/Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu31";
                    transform.FindChild("DragPanel/UIGrid/" + info[0] + "/Button").gameObject.SetActive(true);
                }
            }
        }
        
    }
    //2013 04 10添加：发送请求时初始化界面
    public void InitData()
    {
        // Builds a preview grid from the QiYuPanel2 prefab without claim states. Each configured
        // level is coloured when it is at most the hero's campLv and grey above it; with campLv
        // 20, level 20 is coloured and level 25 is grey.
        GameObject go = (GameObject)Resources.Load("UI/element/QiYuPanel2");
        Transform grid = transform.FindChild("DragPanel/UIGrid");
        // The loop ends only if each destroy takes the child out of the grid at once; otherwise
        // childCount would not drop.
        while (grid.childCount > 0)
        {
            Transform tf = grid.GetChild(0);
            NGUITools.Destroy(tf.gameObject);
            tf = null;
        }
        Dictionary<int, LevelAwardData> list1 = LevelAwardConfigData.getSelf().data;
        foreach (int i in list1.Keys)
        {
            Transform tempTF = ((GameObject)GameObject.Instantiate(go)).transform;
            tempTF.parent = grid;
            tempTF.name = i.ToString();
            tempTF.localPosition = new Vector3(0, 0, 0);
            tempTF.localScale = Vector3.one;
            tempTF.Find("GameObjectColor").gameObject.SetActive(i <= KindUtil.GetHeroInfo().campLv);
            tempTF.Find("GameObjectGray").gameObject.SetActive(i > KindUtil.GetHeroInfo().campLv);

        }
        // Reposition lays the grid out now, and repositionNow asks UIGrid to do it again on its
        // next update.
        grid.GetComponent<UIGrid>().Reposition();
        grid.GetComponent<UIGrid>().repositionNow = true;

    }
    //2013 04 xx 添加：初始化任务面板
    private Dictionary<int, int> _d;
    /// <summary>
    /// Claim button of the first claimable row found while guide step 32 is active, kept so
    /// showGuide can point at it after the grid is built.
    /// </summary>
    private GameObject gameObjectForGuide32;
    public void InitData(game.util.Dictionary d)
    {
        // Loading shows during the rebuild and hides after layout. The map in d["data"] must
        // contain every configured level, since _d[pair.Key] throws for a missing key.
        Loading.Instance.isLoading(true);
        //_d列表记录哪些剧情可领取 哪些已经领取
        _d = (Dictionary<int, int>)d["data"];
        game.log.Log.log(new object[] { "_d:" + _d.Count });
        GameObject go = (GameObject)Resources.Load("UI/element/QiYuPanel1");
        Transform grid = transform.FindChild("DragPanel/UIGrid");
        while (grid.childCount > 0)
        {
            Transform tf=grid.GetChild(0);
            NGUITools.Destroy(tf.gameObject);
            tf = null;
        }
        Dictionary<int, LevelAwardData> list1 = LevelAwardConfigData.getSelf().data;
        // Cleared once a target is picked, so only the first claimable row gets the guide.
        bool isGuide32 = true;
        gameObjectForGuide32 = null;
        foreach (KeyValuePair<int, LevelAwardData> pair in list1)
        {
            Transform tempTF = ((GameObject)GameObject.Instantiate(go)).transform;
            tempTF.parent = grid;
            tempTF.name = pair.Key.ToString();
            tempTF.localPosition = new Vector3(0, 0, 0);
            tempTF.localScale = Vector3.one;
            // State 2 greys the row; states 0 and 1 keep it coloured and differ only in the
            // button's claim flag and sprite.
            tempTF.Find("GameObjectColor").gameObject.SetActive(_d[pair.Key] != 2);
            tempTF.Find("GameObjectGray").gameObject.SetActive(_d[pair.Key] == 2);
            tempTF.Find("Label1").GetComponent<UILabel>().text = pair.Key.ToString();
            tempTF.Find("Label2").GetComponent<UILabel>().text = pair.Value.gold.ToString();
            if (pair.Value.vip > 0)
            {
                tempTF.Find("Label3").GetComponent<UILabel>().text = "VIP " + list1[pair.Key].vip.ToString();
            }
            else
            {
                tempTF.Find("Label3").GetComponent<UILabel>().text = string.Empty;
            }


            // State 0 keeps the button visible but sets CanGetWard false, so pressing it only
            // shows a notice in GetAward.
            if ( _d[pair.Key] == 0 )
            {
                game.util.Dictionary tempDD = new game.util.Dictionary();
                tempDD["lv"] = pair.Key;
                tempDD["CanGetWard"] = false;
                UIButtonMessage bt = tempTF.Find("Button").gameObject.GetComponent<UIButtonMessage>();
                bt.target = this.gameObject;
                bt.functionName = "GetAward";
                bt.data = tempDD;
                tempTF.Find("Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu08";
                tempTF.Find("Button").gameObject.SetActive(true);
            }
            if( _d[pair.Key] == 1 )
            {
                game.util.Dictionary tempDD = new game.util.Dictionary();
                tempDD["lv"] = pair.Key;
                tempDD["CanGetWard"] = true;
                UIButtonMessage bt = tempTF.Find("Button").gameObject.GetComponent<UIButtonMessage>();
                bt.target = this.gameObject;
                bt.functionName = "GetAward";
                bt.data = tempDD;
                tempTF.Find("Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu31";
                tempTF.Find("Button").gameObject.SetActive(true);
                if ( GuideManager.NowIndex == 32 && isGuide32 )
                {
                    isGuide32 = false;
                    gameObjectForGuide32 = tempTF.Find( "Button" ).gameObject;
                }
            }
            // State 2 means the reward was claimed, so the button is hidden.
            if (_d[pair.Key] == 2)
            {
                UIButtonMessage bt = tempTF.Find("Button").gameObject.GetComponent<UIButtonMessage>();
                tempTF.Find("Button").gameObject.SetActive(false);
            }
            
        }
        game.log.Log.log(new object[] { "init over" });
        grid.GetComponent<UIGrid>().Reposition();
        grid.GetComponent<UIGrid>().repositionNow = true;
        Loading.Instance.isLoading(false);
        
        // The field is reset on each call, so only a target found in this build opens the guide.
        if (gameObjectForGuide32 != null)
        {
            GuideManager.Instance.showGuide(32, gameObjectForGuide32, new Vector2(150, -150), Vector3.zero, false);
        }
    }


    //2013 04 xx 添加 按钮回调方法
    void GetAward(game.util.Dictionary data)
    {
        // Button callback with the row's data; the claim flag decides between sending a claim and
        // showing a notice. The row is not changed here; it is restyled when GetAwardCallBack
        // receives the new state.
        if ((bool)data["CanGetWard"]==true)
        {
            game.util.Dictionary dd = new game.util.Dictionary();
            dd["type"] = QyLevelUpType.Get;
            dd["lv"] = (int)data["lv"];
            PureMVC.Patterns.Facade.GetInstance( game.facade.GameFacade.NET_FACADE ).SendNotification( "QIYU_LEVELUP", dd );

            // Claiming the level set as FirstViPAward also opens the VIP level-up popup, after the
            // request has already been posted.
            if (System.Convert.ToInt32 (data ["lv"]) == 
                LevelAwardConfigData.getSelf ().FirstViPAward) {
				
				TanChuKuangControl.Instance.Show(TanChuKuangType.VipLevelUp, null);
				return;
			}
        }
        else
        {
			// A row that is not yet claimable only shows this notice and sends nothing.
			SystemInfoControl.Instance
			.ShowInfo ( FountController.instance.getInfo( FountController.instance.TianJiaoBuZong ) );
        }
    }
    //网络返回
    public void GetAwardCallBack(game.util.Dictionary d)
    {
        game.log.Log.log(new object[] { "Click" });
        // The reply maps levels to new states. Each entry overwrites _d and reapplies the same
        // styling as InitData(d), so a row moving from 1 to 2 turns grey and its button is hidden.
        // The rows must already exist under their level names.
        Dictionary<int, int> tempD = (Dictionary<int, int>)d["data"];
        int key = -1;
        foreach (int k in tempD.Keys)
        {
            _d[k] = tempD[k];
            key = k;
            Transform trans = transform.FindChild("DragPanel/UIGrid/" + key);
            trans.Find("GameObjectColor").gameObject.SetActive(_d[key] != 2);
            trans.Find("GameObjectGray").gameObject.SetActive(_d[key] == 2);
    
            if (_d[key] == 0)
            {
                game.util.Dictionary tempDD = new game.util.Dictionary();
                tempDD["lv"] = key;
                tempDD["CanGetWard"] = false;
                UIButtonMessage bt = transform.FindChild("DragPanel/UIGrid/" + key + "/Button").gameObject.GetComponent<UIButtonMessage>();
                bt.target = this.gameObject;
                bt.functionName = "GetAward";
                bt.data = tempDD;
            transform.FindChild("DragPanel/UIGrid/" + key + "/Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu08";
            transform.FindChild("DragPanel/UIGrid/" + key + "/Button").gameObject.SetActive(true);
            }
            if (_d[key] == 1)
            {
                game.util.Dictionary tempDD = new game.util.Dictionary();
                tempDD["lv"] = key;
                tempDD["CanGetWard"] = true;
                UIButtonMessage bt = transform.FindChild("DragPanel/UIGrid/" + key + "/Button").gameObject.GetComponent<UIButtonMessage>();
                bt.target = this.gameObject;
                bt.functionName = "GetAward";
                bt.data = tempDD;
            transform.FindChild("DragPanel/UIGrid/" + key + "/Button/Sprite (qiyu08)").GetComponent<UISprite>().spriteName = "qiyu31";
            transform.FindChild("DragPanel/UIGrid/" + key + "/Button").gameObject.SetActive(true);
            }
            if (_d[key] == 2)
            {
                UIButtonMessage bt = transform.FindChild("DragPanel/UIGrid/" + key).gameObject.GetComponent<UIButtonMessage>();
            transform.FindChild("DragPanel/UIGrid/" + key + "/Button").gameObject.SetActive(false);
            }
        }
        // Refreshes the badge on the level-up entry after all returned rows are updated.
        QiYuControl.Instance.CheckJiaoBiao("qy_upLevel",transform.parent.Find("DraggablePanel/UIGrid/UpgradeAwardUI"));
    }
}
