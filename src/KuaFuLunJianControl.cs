/*
 * Drives a ranking screen built from a KuaFuLunJianInfoVO. UpdateData stores the VO, fills the
 * rank and count labels, and spawns a model for the hero and for each rival and top-ten entry; the
 * models other than the hero's are recorded in roleList so a later refresh can destroy them before
 * spawning new ones. OnClick receives clicks on a model, instantiates one shared popup (playerUI)
 * and fills it through GetKuaFuPlayerInfo, which works one way for a rival (KuaFuPlayerInfo) and
 * another for the hero (KuaFuLunJianInfoVO). The popup checkbox reaches OnActivate, which uses
 * leftRankCount and playerInfo to decide whether to send a battle request. Requests leave as
 * GET_KUAFU_LUNJIAN_INFO notifications, and clickUpdateCallBack, BattleCallBack and RefreshCount
 * write new values back into the stored VO and the labels.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game;


using game;
using System.Collections;
using game.model.vo.HeroPlayer;
using game.util;
using game.facade.net;
using UnityEngine;

public class KuaFuLunJianControl:GUIControl
{
    
    /// <summary>
    /// Maps server id to display name. UpdateData replaces it with the VO's map, and both
    /// createBattleRole and the popup index it directly, so a serverid that is not a key throws
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<int,string> ServerList = new Dictionary<int, string>();
    /// <summary>
    /// Holds rival and top-ten models so clickUpdateCallBack can destroy them. createBattleRole
    /// adds each non-hero model itself and its callers add it again, so entries can repeat; the
    /// hero model is never added and survives a refresh.
    /// </summary>
    ArrayList roleList = new ArrayList();
    /// <summary>
    /// Assigned in InitAndData rather than in the constructor, so Instance returns null until that
    /// has run.
    /// </summary>
    static KuaFuLunJianControl instance = null;
    /// <summary>
    /// clickUpdateCallBack replaces only its two lists, while BattleCallBack and RefreshCount
    /// replace only rankCount and index, so the other fields keep the values from the last
    /// UpdateData.
    /// </summary>
    private KuaFuLunJianInfoVO lunJianInfoVO = null;
    Transform ActiveSlot;
    GameObject heroBattleRole;
    /// <summary>
    /// Copy of the VO's rankCount; when it is zero, OnActivate shows a prompt instead of sending a
    /// battle request.
    /// </summary>
    int leftRankCount = 0;
    Transform rivalPlayerTran =null;
    /// <summary>
    /// downMax and upMax bound the RivalPlayer y position in OnDrag to the range -2893 to 160.
    /// </summary>
    float downMax = 160f;
    float upMax = -2893f;
    /// <summary>
    /// OnDrag returns at once while this is false.
    /// </summary>
    bool roleOnDrag = true;
    public KuaFuLunJianControl()
    {
    }
    public static KuaFuLunJianControl Instance
    {
        get
        {
            return instance;
        }
    }

    protected override void InitData()
    {
    }

    /// <summary>
    /// Expects d["data"] to hold a KuaFuLunJianInfoVO, because UpdateData casts its first argument
    /// to that type.
    /// </summary>
    protected void InitAndData(game.util.Dictionary d)
    {
        instance = this;
        // Wrapped in an object array so that the VO arrives as v[0] in the params signature.
        UpdateData(new object[] { d["data"] });
        PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29", false);
        return;
    }
    
    /// <summary>
    /// Can run more than once. The hero model is spawned only on the first call, but every call
    /// spawns new rival and top-ten models without destroying the ones already in roleList, unlike
    /// clickUpdateCallBack.
    /// </summary>
    public override void UpdateData(params object[] v)
    {
        this.lunJianInfoVO = (KuaFuLunJianInfoVO)v[0];
        //Gather all ui element references and update their state
        
        ServerList = lunJianInfoVO.ServerList;
        // The VO's index is shown one higher, so an index of 0 appears as ":1".
        UITools.SetUILabel(transform.FindChild("zhujiao/Label"), ":" + (lunJianInfoVO.index+1).ToString());
        UITools.SetUILabel(transform.FindChild("labelHero/Labelname"), KindUtil.GetHeroInfo().campName);
        SchoolInfoVO info = KindUtil.GetHeroInfo();
        // heroBattleRole is kept across calls, so the hero model is created once per control.
        if (heroBattleRole == null)
        {
            KuaFuPlayerInfo kuafuInfo = new KuaFuPlayerInfo();
            kuafuInfo.isHero = true;
            // The hero needs a serverid here because createBattleRole labels every model with its
            // ServerList name.
            kuafuInfo.serverid = lunJianInfoVO.serverid;
            heroBattleRole = this.createBattleRole(info.headId, "labelHero", kuafuInfo,transform);
            // OnClick identifies the hero by this exact name, and "labelHero" is also the anchor
            // child whose position createBattleRole copied.
            heroBattleRole.name = "labelHero";
        }
        UITools.SetUILabel(transform.FindChild("BottomRight/LabelLeft"), this.lunJianInfoVO.rankCount.ToString());
        // The right-hand label gets a fixed text that does not depend on the VO.
        UITools.SetUILabel(transform.FindChild("BottomRight/LabelRight"),"5");
        leftRankCount = lunJianInfoVO.rankCount;
        setPlayer(lunJianInfoVO.playerList);
        setTopPlayer(lunJianInfoVO.topTenList,transform.FindChild("RivalPlayer/back2"));
    }
    /// <summary>
    /// Loads role/{showId}/{showId}_model, parents it under patent, places it at the anchor child
    /// named positionTrans plus an offset, hides its Xuetiao child, and attaches a red server-name
    /// label. It then adds UIButtonEvents and a BoxCollider so the model can be clicked. Rival
    /// models are mirrored and added to roleList.
    /// </summary>
    GameObject createBattleRole(string showId, string positionTrans, KuaFuPlayerInfo data, Transform patent)
    {
        GameObject tempRole= (GameObject)(GameObject.Instantiate(Resources.Load("role/" + showId + "/" + showId + "_model")));

        tempRole.transform.parent = patent;
        // Reset after parenting because assigning transform.parent keeps the world scale and
        // recomputes localScale from the new parent.
        tempRole.transform.localScale = new Vector3(1, 1, 1);
        UISpriteAnimation tempComp = tempRole.transform.Find("spriteRole").gameObject.GetComponent<UISpriteAnimation>();
        tempComp.framesPerSecond = 10;

        Vector3 temppos = patent.FindChild(positionTrans).localPosition;
        // Offset from the anchor: an anchor at (100, 200, 0) puts the model at (180, 120, 0).
        temppos.x += 80;
        temppos.y -= 80;
        tempRole.transform.localPosition = temppos;
        GameObject blood = tempRole.transform.Find("Xuetiao").gameObject;
        blood.SetActive(false);
        GameObject text = (GameObject)(GameObject.Instantiate(Resources.Load("UI/element/lunjianTxt")));
        UILabel label = text.GetComponent<UILabel>();
        label.text = this.ServerList[data.serverid];
        Color color = Color.red;
        label.color = color;
        text.transform.parent = tempRole.transform;
        Vector3 labelScale = new Vector3(28, 28, 1);
        text.transform.localScale =labelScale;
        
        // The hero label sits at x 30. Rival labels sit at x -25 and get a y rotation, which
        // counters the x-scale flip applied to rival models below.
        if (data.isHero)
        {
            Vector3 labelPos = Vector3.zero;
            labelPos.x = 30;
            labelPos.y = 70;
            labelPos.z = temppos.z;
            text.transform.localPosition = labelPos;

        }
        else
        {
            Vector3 labelPos =Vector3.zero;
            labelPos.x = -25;
            labelPos.y = 70;
            labelPos.z = temppos.z ;
            text.transform.localPosition =labelPos;
            text.transform.localRotation = new Quaternion(0, 180, 0,0);

        }
        if (data!=null)
        {
            UIButtonEvents events = tempRole.AddComponent<UIButtonEvents>();
            events.init(gameObject, data);
            events.init(true, true);
            if (!data.isHero)
            {
                roleList.Add(tempRole);
                // An x scale of -1 mirrors every rival model horizontally relative to the hero.
                tempRole.transform.localScale = new Vector3(-1, 1, 1);
            }
            // NGUI delivers clicks only to objects with a collider; this box, 73 by 118 in the
            // model's local units, is the click area.
            BoxCollider box = tempRole.AddComponent<BoxCollider>();
            Vector3 sizev3 = Vector3.one;
            sizev3.x = 73;
            sizev3.y = 118;
            box.size = sizev3;
        }
        return tempRole;
    }
    /// <summary>
    /// Fills the three rival slots labelPlayer1 to labelPlayer3 under RivalPlayer/back0; list
    /// entries past the third are ignored. Each filled slot gets the player's name, that player as
    /// its UIButtonEvents data, and a spawned model at the slot's position. For example, two
    /// entries fill slots 1 and 2, while slot 3 gets the zanwutiaozhanzhe text and null data.
    /// </summary>
    void setPlayer(List<KuaFuPlayerInfo> list)
    {
        // Only an empty list reaches this branch, which also hides each slot's Sprite; the filled
        // branches below do not touch Sprite.
        if (list.Count == 0)
        {
            // The loop runs i from 1 to 3 to match the slot names labelPlayer1 to labelPlayer3.
            for (int i = 1; i < 4; i++)
            {
                Transform player = transform.Find("RivalPlayer/back0/labelPlayer"+i);
                player.Find("Sprite").gameObject.SetActive(false);
                UITools.SetUILabel(player.Find("Labelname"), FountController.instance.getInfo(FountController.instance.zanwu));
                player.GetComponent<UIButtonEvents>().data = null;
                
            }
            return;
        }
        // The list is non-empty here, so list[0] exists.
        transform.FindChild("RivalPlayer/back0/labelPlayer1").GetComponent<UIButtonEvents>().data = list[0];
        UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer1/Labelname"), list[0].playerName);
        // The slot name doubles as the anchor that createBattleRole looks up under back0.
        GameObject temp = createBattleRole(list[0].showId, "labelPlayer1", list[0],transform.FindChild("RivalPlayer/back0"));
        roleList.Add(temp);
        if (list.Count>1)
        {
            UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labelname"), list[1].playerName);
            transform.FindChild("RivalPlayer/back0/labelPlayer2").GetComponent<UIButtonEvents>().data = list[1];
            temp = createBattleRole(list[1].showId, "labelPlayer2", list[1], transform.FindChild("RivalPlayer/back0"));
            roleList.Add(temp);
            if (list.Count > 2)
            {
                UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"), list[2].playerName);
                transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = list[2];
                temp = createBattleRole(list[2].showId, "labelPlayer3", list[2], transform.FindChild("RivalPlayer/back0"));
                roleList.Add(temp);
            }
            else
            {
                UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"), FountController.instance.getInfo(FountController.instance.zanwutiaozhanzhe));
                transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = null;
            }
        }
        else
        {
            // With a single rival, slots 2 and 3 show the "no challenger" text and lose their
            // data.
            UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labelname"), FountController.instance.getInfo(FountController.instance.zanwutiaozhanzhe));
            UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"), FountController.instance.getInfo(FountController.instance.zanwutiaozhanzhe));
            transform.FindChild("RivalPlayer/back0/labelPlayer2").GetComponent<UIButtonEvents>().data = null;
            transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = null;
        }

    }
    /// <summary>
    /// Scrolls RivalPlayer vertically by the drag delta and clamps the result. For example, y 150
    /// plus delta 20 gives 170, which is above 160, so y becomes 160. y -2880 plus delta -30 gives
    /// -2910, which is below -2893, so y becomes -2893.
    /// </summary>
    void OnDrag(Vector2 delte)
    {
        if (!roleOnDrag)
        {
            return;
        }
        if (rivalPlayerTran == null)
        {
            // Looked up once on the first drag and reused afterward.
            rivalPlayerTran = transform.FindChild("RivalPlayer");
        }
        if (rivalPlayerTran.localPosition.y + delte.y > downMax)
        {
            rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x, downMax, rivalPlayerTran.localPosition.z);
        }
        else if (rivalPlayerTran.localPosition.y + delte.y < upMax)
        {
            rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x, upMax, rivalPlayerTran.localPosition.z); 
        }
        else
        {
            rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x, rivalPlayerTran.localPosition.y + delte.y, rivalPlayerTran.localPosition.z);
        }
    }
    /// <summary>
    /// Fills ten slots, tapPlayer0 to tapPlayer9, under parent. A null or empty list blanks all
    /// ten, ten or more entries use only the first ten, and fewer entries are filled in order while
    /// the rest are blanked. For example, four entries fill tapPlayer0 to tapPlayer3 and blank
    /// tapPlayer4 to tapPlayer9.
    /// </summary>
    void setTopPlayer(List<KuaFuPlayerInfo> list,Transform parent)
    {
        if (list==null || list.Count==0)
        {
            for (int i = 0; i < 10; i++)
            {
                Transform player = parent.Find("tapPlayer" + i);
                player.Find("Sprite").gameObject.SetActive(false);
                UITools.SetUILabel(player.Find("Labelname"), FountController.instance.getInfo(FountController.instance.zanwu));
                player.GetComponent<UIButtonEvents>().data = null;
            }
            return ;
        }
        if (list.Count>=10) 
        {
            for (int i = 0; i < 10; i++)
            {
                parent.FindChild("tapPlayer" + i).GetComponent<UIButtonEvents>().data = list[i];
                UITools.SetUILabel(parent.FindChild("tapPlayer" + i + "/Labelname"),list[i].playerName);
                GameObject temp = createBattleRole(list[i].showId, "tapPlayer" + i, list[i], parent);
                roleList.Add(temp);
            }
        }
        else
        {
            // li holds the count once; the count is below 10 in this branch, so every index has a
            // matching slot.
            for (int i = 0,li=list.Count; i < li; i++)
            {
                parent.FindChild("tapPlayer"+i).GetComponent<UIButtonEvents>().data=list[i];
                UITools.SetUILabel(parent.FindChild("tapPlayer" + i + "/Labelname"), list[i].playerName);
                GameObject temp = createBattleRole(list[i].showId, "tapPlayer"+i, list[i], parent);
                roleList.Add(temp);
            }
            for (int i = list.Count; i < 10; i++)
            {
                Transform player = parent.Find("tapPlayer" + i);
                player.Find("Sprite").gameObject.SetActive(false);
                UITools.SetUILabel(player.Find("Labelname"), FountController.instance.getInfo(FountController.instance.zanwu));
                player.GetComponent<UIButtonEvents>().data = null;
            }
        }
    }
    /// <summary>
    /// Asks for new rival and top-ten data with the Refresh type; clickUpdateCallBack takes a VO of
    /// the same type and applies its lists.
    /// </summary>
    public void clickUpdate(GameObject gameObj)
    {
        Dictionary dict = new Dictionary();
        dict["type"] = KuaFuLunJianType.Refresh;
        NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", dict);
    }
    /// <summary>
    /// Destroys every recorded model first, so the models that setPlayer and setTopPlayer spawn
    /// next do not stack on the old ones. Only the two lists are copied into the stored VO; counts
    /// and index stay as they were.
    /// </summary>
    public void clickUpdateCallBack(KuaFuLunJianInfoVO vo)
    {
        for (int i = 0; i < roleList.Count; i++)
        {
            GameObject tempObj = (GameObject)roleList[i];
            GameObject.Destroy(tempObj);
        }
        // Cleared after destroying so the list holds only models from the spawn that follows.
        roleList.Clear();
        this.lunJianInfoVO.playerList = vo.playerList;
        this.lunJianInfoVO.topTenList = vo.topTenList;
        setPlayer(lunJianInfoVO.playerList);
        setTopPlayer(lunJianInfoVO.topTenList,transform.FindChild("RivalPlayer/back2"));
    }

    /// <summary>
    /// Sends a ViewPaiHangBang request with page set to -1.
    /// </summary>
    void clickPaiMing(GameObject gameObj)
    {
        Dictionary data = new Dictionary();
        data["type"] = KuaFuLunJianType.ViewPaiHangBang;
        data["page"] = -1;
        NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", data);
    }
    /// <summary>
    /// The rival last shown in the popup. Only the rival branch of GetKuaFuPlayerInfo sets it, and
    /// onClickInfo and OnActivate read it.
    /// </summary>
    KuaFuPlayerInfo playerInfo=null;

    /// <summary>
    /// btDic["gameobject"] is the clicked object. A click on the hero model opens the popup with
    /// the whole VO; any other object needs a "data" entry. A popup is built only while playerUI
    /// compares equal to null. playerUI is never set back to null, but once ClosePopup's destroy
    /// has taken effect, Unity's overloaded == makes the destroyed Transform equal null, so a later
    /// click builds a new popup.
    /// </summary>
    void OnClick(Dictionary btDic)
    {
        GameObject obj = btDic["gameobject"] as GameObject;
        if (obj.name == "labelHero")
        {
            if (playerUI == null)
            {
                // ClosePopup and OnClickXiuLian later find the popup by the name luanjianPopup.
                playerUI = (GameObject.Instantiate(Resources.Load("UI/Tips/luanjianPopup")) as GameObject).transform;
                playerUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = gameObject;
                playerUI.parent = transform;
                playerUI.name = "luanjianPopup";
                playerUI.localPosition = new Vector3(1, 1, -60);
                playerUI.localScale = Vector3.one;
                // Passing the VO, not a KuaFuPlayerInfo, selects the hero branch of
                // GetKuaFuPlayerInfo.
                GetKuaFuPlayerInfo(lunJianInfoVO);
            }
        }
        else
        {
            if (btDic.ContainsKey("data") && playerUI == null)
            {
                playerUI = (GameObject.Instantiate(Resources.Load("UI/Tips/luanjianPopup")) as GameObject).transform;
                playerUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = gameObject;
                playerUI.parent = transform;
                playerUI.name = "luanjianPopup";
                playerUI.localPosition = new Vector3(1, 1, -60);
                playerUI.localScale = Vector3.one;
                // A KuaFuPlayerInfo takes the rival branch; a value of any other type skips both
                // branches, and only the close button is wired.
                GetKuaFuPlayerInfo(btDic["data"]);
            }
        }

    }
    Transform playerUI=null;
    /// <summary>
    /// Chooses its work by the runtime type of v. Both branches fill formation slots 1 to 7 from a
    /// locDic: a slot whose key is present gets its DiZiData through UpdateItem, and a slot without
    /// a key is hidden by DelItem. The rival branch shows the challenge checkbox and the info
    /// button; the hero branch hides the checkbox and wires the buzheng buttons. The close button
    /// is wired after either branch.
    /// </summary>
    void GetKuaFuPlayerInfo(object v)
    {
        if (v is KuaFuPlayerInfo)
        {
            playerInfo =(KuaFuPlayerInfo ) v;
            // loc runs 1 to 7 because UpdateItem and DelItem look up popup children named by the
            // number.
            for (int loc = 1; loc <= 7; loc++)
            {
                if (playerInfo.locDic.ContainsKey(loc))
                {
                    DiZiData itemData = DiZiCofigData.getSelf().dataDic[playerInfo.locDic[loc]];
                    UpdateItem(itemData, loc);
                }
                else
                {
                    DelItem(loc);
                }
            }
            playerUI.FindChild("buzheng").gameObject.SetActive(false);
            // The checkbox starts unchecked, and its event receiver is set to this object so that
            // changes in its state reach OnActivate.
            playerUI.FindChild("tiaozhan/Checkbox").GetComponent<UICheckbox>().isChecked = false;
            playerUI.FindChild("tiaozhan/Checkbox").GetComponent<UICheckbox>().eventReceiver = gameObject;

            UITools.SetUILabel(playerUI.FindChild("Info/Label2"), playerInfo.shenjia + "");
            UITools.SetUILabel(playerUI.FindChild("Info/Label4"), playerInfo.totalMatch + FountController.instance.getInfo(FountController.instance.chang));
            UITools.SetUILabel(playerUI.FindChild("Info/Label6"), playerInfo.winMatch + FountController.instance.getInfo(FountController.instance.chang));
            // Losses are total matches minus wins.
            UITools.SetUILabel(playerUI.FindChild("Info/Label8"), (playerInfo.totalMatch - playerInfo.winMatch) + FountController.instance.getInfo(FountController.instance.chang));
            // A win rate with zero total matches shows 0, which avoids the NaN that 0/0 gives in
            // float. Otherwise Round cuts the ratio to two decimals before it is multiplied by
            // 100: 2 wins out of 3 gives 0.6666, which becomes 0.66 and is shown as about 66%.
            UITools.SetUILabel(playerUI.FindChild("Info/Label10"), (playerInfo.totalMatch == 0 ? 0 : 100 * Round(Convert.ToSingle(playerInfo.winMatch) / Convert.ToSingle(playerInfo.totalMatch))) + "%");
            playerUI.FindChild("Info/Label14").gameObject.SetActive(false);
            playerUI.FindChild("Info/Label15").gameObject.SetActive(false);
            playerUI.FindChild("Info/Progress Bar").gameObject.SetActive(false);
            playerUI.FindChild("Info/Server").gameObject.SetActive(true);
            UITools.SetUILabel(playerUI.FindChild("Info/Server"), ServerList[playerInfo.serverid]);
            UITools.SetUILabel(playerUI.FindChild("Info/LabelName"), playerInfo.playerName);
            // An id of -1 hides the four slot children; any other id must be a key of
            // ZhenFaConfigData's dataDic.
            if (playerInfo.zhenFaId != -1)
            {
                playerUI.FindChild("slot/Label").gameObject.SetActive(true);
                playerUI.FindChild("slot/Sprite (MPXX0039)").gameObject.SetActive(true);
                playerUI.FindChild("slot/Texture").gameObject.SetActive(true);
                playerUI.FindChild("slot/Sprite (lunjianxiulian09)").gameObject.SetActive(true);
                ZhenFaData data = ZhenFaConfigData.getSelf().dataDic[playerInfo.zhenFaId];
                UITools.SetUILabel(playerUI.FindChild("slot/Label"), playerInfo.zhenFaLvl.ToString());
                UITools.SetUISprite(playerUI.FindChild("slot/Sprite (MPXX0039)"), data.pinZhi);
                UITools.SetUITexture(playerUI.FindChild("slot/Texture"), "Icons/icon/" + data.icon.ToString());
            }
            else
            {
                playerUI.FindChild("slot/Label").gameObject.SetActive(false);
                playerUI.FindChild("slot/Sprite (MPXX0039)").gameObject.SetActive(false);
                playerUI.FindChild("slot/Texture").gameObject.SetActive(false);
                playerUI.FindChild("slot/Sprite (lunjianxiulian09)").gameObject.SetActive(false);
            }
            // Pressing the info button runs onClickInfo, which destroys this popup through the
            // button's grandparent.
            UIButtonMessage tiaozhan_btnMessage = playerUI.FindChild("tiaozhan/Button").gameObject.AddComponent<UIButtonMessage>();
            tiaozhan_btnMessage.target = gameObject;
            tiaozhan_btnMessage.trigger = UIButtonMessage.Trigger.OnClick;
            tiaozhan_btnMessage.functionName = "onClickInfo";
        }
        else if (v is KuaFuLunJianInfoVO)
        {
            KuaFuLunJianInfoVO data = (KuaFuLunJianInfoVO)v;
            SchoolInfoVO info = KindUtil.GetHeroInfo();
            for (int loc = 1; loc <= 7; loc++)
            {
                if (info.locDic.ContainsKey(loc))
                {
                    DiZiData itemData = DiZiCofigData.getSelf().dataDic[info.locDic[loc]];
                    UpdateItem(itemData, loc);
                }
                else
                {
                    DelItem(loc);
                }
            }
            UITools.SetUILabel(playerUI.FindChild("Info/Label2"), info.nowChuZhanShenJia + "");
            // Hides the checkbox group, so the hero's own popup never leads to OnActivate.
            playerUI.FindChild("tiaozhan").gameObject.SetActive(false);
            UITools.SetUILabel(playerUI.FindChild("Info/Label4"), data.totalMatch + FountController.instance.getInfo(FountController.instance.chang));
            UITools.SetUILabel(playerUI.FindChild("Info/Label6"), data.winMatch + FountController.instance.getInfo(FountController.instance.chang));
            UITools.SetUILabel(playerUI.FindChild("Info/Label8"), data.totalMatch - data.winMatch + FountController.instance.getInfo(FountController.instance.chang));
            // Uses the same truncation as the rival branch, so 3 wins out of 7 gives 0.4285, which
            // becomes 0.42 and is shown as about 42%.
            float winRate = 0f;
            if (data.totalMatch != 0)
            {
                winRate = Round(Convert.ToSingle(data.winMatch) / Convert.ToSingle(data.totalMatch));
            }

            UITools.SetUILabel(playerUI.FindChild("Info/Label10"), winRate * 100 + "%");
            playerUI.FindChild("Info/Label14").gameObject.SetActive(false);
            playerUI.FindChild("Info/Label15").gameObject.SetActive(false);
            playerUI.FindChild("Info/Progress Bar").gameObject.SetActive(false);
            playerUI.FindChild("Info/Server").gameObject.SetActive(true);
            UITools.SetUILabel(playerUI.FindChild("Info/Server"), ServerList[data.serverid]);
            // The two buzheng buttons lead to onClickZhenFa and OnClickXiuLian, and both of those
            // close this popup.
            UIButtonMessage cell_btnMessage = playerUI.FindChild("buzheng/ButtonBuzheng").gameObject.AddComponent<
                UIButtonMessage>();
            cell_btnMessage.target = gameObject;
            cell_btnMessage.trigger = UIButtonMessage.Trigger.OnClick;
            cell_btnMessage.functionName = "onClickZhenFa";

            UIButtonMessage xiulian_btnMessage = playerUI.FindChild("buzheng/Button").gameObject.AddComponent<UIButtonMessage>();
            xiulian_btnMessage.target = gameObject;
            xiulian_btnMessage.trigger = UIButtonMessage.Trigger.OnClick;
            xiulian_btnMessage.functionName = "OnClickXiuLian";
            if (info.nowZhenFaId != -1)
            {
                playerUI.FindChild("slot/Label").gameObject.SetActive(true);
                playerUI.FindChild("slot/Sprite (MPXX0039)").gameObject.SetActive(true);
                playerUI.FindChild("slot/Texture").gameObject.SetActive(true);
                playerUI.FindChild("slot/Sprite (lunjianxiulian09)").gameObject.SetActive(true);

                // If no entry in zhenFaList matches nowZhenFaId, vo stays a fresh ZhenFaInfoVO; if
                // several match, the last one wins. This branch indexes the config by the entry's
                // orderId, while the rival branch indexes it by zhenFaId.
                ZhenFaInfoVO vo = new ZhenFaInfoVO();
                foreach (ZhenFaInfoVO zhenfavo in info.zhenFaList.Values)
                {
                    if (zhenfavo.zhenFaId == info.nowZhenFaId)
                    {
                        vo = zhenfavo;
                    }
                }
                ZhenFaData zhenFaData = ZhenFaConfigData.getSelf().dataDic[vo.orderId];
               
                UITools.SetUILabel(playerUI.FindChild("slot/Label"), vo.zhenFaLv.ToString());
                UITools.SetUISprite(playerUI.FindChild("slot/Sprite (MPXX0039)"), zhenFaData.pinZhi);
                UITools.SetUITexture(playerUI.FindChild("slot/Texture"), "Icons/icon/" + zhenFaData.icon.ToString());
            }
            else
            {
                playerUI.FindChild("slot/Label").gameObject.SetActive(false);
                playerUI.FindChild("slot/Sprite (MPXX0039)").gameObject.SetActive(false);
                playerUI.FindChild("slot/Texture").gameObject.SetActive(false);
                playerUI.FindChild("slot/Sprite (lunjianxiulian09)").gameObject.SetActive(false);
            }
            UITools.SetUILabel(playerUI.FindChild("Info/LabelName"), info.campName);
        }
        // Wired on every call, including when v matched neither type, so the popup can always be
        // closed.
        UIButtonMessage close_btnMessage = playerUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>();
        close_btnMessage.target = gameObject;
        close_btnMessage.functionName = "ClosePopup";
    }

    /// <summary>
    /// Finds the slot child named by loc and skips it silently if there is none. The frame sprite
    /// comes from SetUISprite, whose switch covers only qualities 0 to 4, so qualities 5 and 6 get
    /// an empty sprite name. Above 4 the biaozhi marker shows, and qualities 5 and 6 each choose
    /// its sprite; a quality above 6 shows the marker with its sprite unchanged.
    /// </summary>
    void UpdateItem(DiZiData diziData,int loc)
    {
        Transform trans;
        trans = playerUI.FindChild(loc.ToString());
        if (trans !=null)
        {
            SetUISprite(trans.FindChild("Sprite (MPXX0039)"), diziData.quality);
            if (diziData.quality>4)
            {
                trans.Find("biaozhi").gameObject.SetActive(true);
                if (diziData.quality==5)
                {
                    trans.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (diziData.quality==6)
                {
                    trans.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }
            }
            else
            {
                trans.Find("biaozhi").gameObject.SetActive(false);
            }
            UITools.SetUITexture(trans.FindChild("Texture"), "role/"+diziData.showId+"/"+diziData.showId+"_touxiang");
        }
    }
    /// <summary>
    /// Unlike UpdateItem, there is no null check here, so popup children 1 to 7 must all exist.
    /// </summary>
    void DelItem(int loc)
    {
        Transform trans;
        trans = playerUI.FindChild(loc.ToString());
        trans.gameObject.SetActive(false);
    }
    /// <summary>
    /// Truncates toward zero at two decimals. For 0.6666, d is 66.66, e is 66, and the result is
    /// 0.66. For -1.237, the integer part is -1, e is -23, and the result is -1.23.
    /// </summary>
    float Round(float f)
    {
        float d = f - (int)f;
        d *= 100;
        int e = (int)d;
        return (int)f + (float)e / 100;
    }
    /// <summary>
    /// Maps quality 0 or 1, 2, 3 and 4 to fixed sprite names; any other value leaves the name an
    /// empty string.
    /// </summary>
    void SetUISprite(Transform trans, int quality)
    {
        string spriteName = string.Empty;

        switch (quality)
        {
            case 0:
            case 1:
                spriteName = "17";
                break;
            case 2:
                spriteName = "19";
                break;
            case 3:
                spriteName = "18";
                break;
            case 4:
                spriteName = "16";
                break;
        }

        trans.GetComponent<UISprite>().spriteName = spriteName;
    }
    /// <summary>
    /// obj is tiaozhan/Button, so its grandparent is the popup root. The popup is destroyed before
    /// the request is built, but the request still works because the ids come from the playerInfo
    /// field.
    /// </summary>
    public void onClickInfo(GameObject obj)
    {
        GameObject.Destroy(obj.transform.parent.parent.gameObject);
        Dictionary data = new Dictionary();
        data["type"] = KuaFuLunJianType.ViewXiangQing;
        data["id1"] = playerInfo.playerId1;
        data["id2"] = playerInfo.serverid;
        data["id3"] = playerInfo.playerId2;
        NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", data);

    }

    /// <summary>
    /// g is buzheng/ButtonBuzheng, so its grandparent is the popup root. The local gameObject hides
    /// the component's own gameObject property inside this method.
    /// </summary>
    public void onClickZhenFa(GameObject g)
    {
        PublicBGCtroler.instance.HideTheTextureBG();
        GameObject.Destroy(g.transform.parent.parent.gameObject);
        GameObject gameObject = GUIManage.Instance.RequestFirstUI2("Manoeuver");
    }
    /// <summary>
    /// Starts false and is set true by every OnActivate call, so the first call only arms the
    /// handler and only later calls with state true take action. Nothing in this class sets it back
    /// to false.
    /// </summary>
    bool isSend = false;
    /// <summary>
    /// When the handler acts, it disables the checkbox, then either shows the prompt for no
    /// remaining count, shows a message when the rival's playerId2 equals the hero's id, or sends a
    /// Battle request with the rival's three ids. It closes the popup in every case.
    /// </summary>
    void OnActivate(bool state)
    {
        if (isSend && state)
        {
            if (leftRankCount == 0)
            {
                playerUI.FindChild("tiaozhan/Checkbox").GetComponent<UICheckbox>().enabled = false;
                //提示没有挑战次数
                Dictionary data = new Dictionary();
                data["id"] = 11000029;
                TanChuKuangControl.Instance.Show(TanChuKuangType.TiaoZhan, data);
            }
            else
            {
                //挑战
                playerUI.FindChild("tiaozhan/Checkbox").GetComponent<UICheckbox>().enabled = false;
                if (playerInfo != null)
                {

                    if (KindUtil.GetHeroInfo().id == this.playerInfo.playerId2 )
                    {
                        SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.bunengtiaozhanziji));
                    }
                    else
                    {
                        Dictionary data = new Dictionary();
                        data["type"] = KuaFuLunJianType.Battle;
                        data["id1"] = playerInfo.playerId1;
                        data["id2"] = playerInfo.serverid;
                        data["id3"] = playerInfo.playerId2;
                        // Records the whole seconds since startup and sets isCheck on
                        // MainUICtroler just before the request goes out.
                        MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
                        MainUICtroler.isCheck = true;
                        NetFacade.GetInstance().SendNotification("GET_KUAFU_LUNJIAN_INFO", data);
                    }
                }
            }

            ClosePopup();
        }
        isSend = true;
    }
    /// <summary>
    /// Finds the popup by name, so it must exist; otherwise Find returns null and reading its
    /// gameObject throws. Unity carries out Destroy at the end of the frame, so playerUI compares
    /// equal to null only after that.
    /// </summary>
    void ClosePopup()
    {
        GameObject gameObject;
        gameObject = transform.Find("luanjianPopup").gameObject;
        GameObject.Destroy(gameObject);
    }
    /// <summary>
    /// A hero whose campLv is below the configured limit gets a message that contains the limit,
    /// and the popup stays open. Otherwise the popup is destroyed and diziAboutUI opens with showUI
    /// set to 3.
    /// </summary>
    void OnClickXiuLian()
    {
        if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DiziXiLianLevelID))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.qindengjidayu)+ ClientSpecialLimintCenter.getSelf().getLevelLimit(ClientSpecialLimintCenter.DiziXiLianLevelID) + FountController.instance.getInfo(FountController.instance.jicainengjinru));
            return;
        }
        GameObject gameObject;
        gameObject = transform.Find("luanjianPopup").gameObject;
        GameObject.Destroy(gameObject);
        Dictionary args = new Dictionary();
        args["showUI"] = 3;
        
        GUIManage.Instance.RequestFirstUI2("diziAboutUI", args); 
        PublicBGCtroler.instance.HideTheTextureBG();

    }

    /// <summary>
    /// The panel is built only while awardUI is null; closeAward clears awardUI so the next click
    /// builds it again.
    /// </summary>
    void clickAward(GameObject gameObj)
    {
        if (awardUI==null)
        {
            awardUI = (GameObject.Instantiate(Resources.Load("UI/Tips/luanjianAward")) as GameObject).transform;
            awardUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = gameObject;
            awardUI.parent = transform;
            awardUI.localPosition = new Vector3(1, 1, -50);
            awardUI.localScale = Vector3.one;
            uiGrid = awardUI.Find("Panel/UIGrid");
            ug = uiGrid.GetComponent<UIGrid>();
            up = uiGrid.parent.GetComponent<UIPanel>();
            // The panel position and clip range are captured before setAward shifts them, so each
            // setAward call can start from these base values.
            loc = uiGrid.parent.transform.localPosition;
            clip = up.clipRange;
            setAward();
        }
    }
    UIPanel up;
    Vector3 loc;
    Vector4 clip;
    /// <summary>
    /// Resets the panel, removes the old rows, and adds ten rank rows named "1" to "10" plus a
    /// next-stage row named "11". It then sorts the rows by number and scrolls the view. Unity
    /// carries out Destroy after the current frame, so childCount stays the same while the first
    /// loop runs.
    /// </summary>
    void setAward()
    {
        uiGrid.parent.localPosition = loc;
        up.clipRange = clip;
        for (int i = 0; i < uiGrid.childCount; i++)
        {
            Transform go = uiGrid.GetChild(i);
            GameObject.Destroy(go.gameObject);
        }
        for (int i = 1; i <=10 ; i++)
        {
            Transform trans = (GameObject.Instantiate(Resources.Load("UI/element/lunjianAwardSlot")) as GameObject).transform;
            trans.parent = uiGrid;
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            trans.name = i.ToString();
            AwardData awardData = KuaFuLunJianAwardConfigData.getSelf().getAwardData(i);
            UITools.SetUILabel(trans.Find("tip"), FountController.instance.getInfo(FountController.instance.jingjidi) + i + FountController.instance.getInfo(FountController.instance.mingkelingqujiangli));
            List<Transform> tfs = new List<Transform>();
            tfs.Add(trans.Find("slot1"));
            tfs.Add(trans.Find("slot2"));
            tfs.Add(trans.Find("slot3"));
            setAward(awardData.AwardItems, tfs);
            // Rows from the displayed rank onward hide their wei marker. For example, index 2
            // (shown as 3) hides it on rows 3 to 10 and keeps it on rows 1 and 2.
            if (lunJianInfoVO.index+1 <= i)
            {
                trans.Find("wei").gameObject.SetActive(false);
            }
        }
        Transform nextStageTrans = (GameObject.Instantiate(Resources.Load("UI/element/lunjianAwardSlot")) as GameObject).transform;
        nextStageTrans.parent = uiGrid;
        nextStageTrans.localPosition = Vector3.zero;
        nextStageTrans.localScale = Vector3.one;
        nextStageTrans.name = "11";
        AwardData wd = null;
        // For a nonzero index, the row shows the config entry whose id is one less than the id of
        // the entry for index+1. For index 0, it shows the entry for rank 1 itself and hides wei.
        if (lunJianInfoVO.index != 0)
        {
            
            AwardData   rankAward = KuaFuLunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.index + 1);
            
            wd = KuaFuLunJianAwardConfigData.getSelf().getAwardDataById(rankAward.id - 1);

            UITools.SetUILabel(nextStageTrans.FindChild("tip"), FountController.instance.getInfo(FountController.instance.xiayijieduanjiangli) + "(" + FountController.instance.getInfo(FountController.instance.di) + wd.start + "-" + FountController.instance.getInfo(FountController.instance.di) + wd.end +FountController.instance.getInfo(FountController.instance.ming)  + ")");
        }
        else
        {
            nextStageTrans.Find("wei").gameObject.SetActive(false);
            AwardData rankAward = KuaFuLunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.index + 1);
            wd = rankAward;
            UITools.SetUILabel(nextStageTrans.FindChild("tip"), FountController.instance.getInfo(FountController.instance.xiayijieduanjiangli) + "(" + FountController.instance.getInfo(FountController.instance.di) + wd.start + "-" + FountController.instance.getInfo(FountController.instance.di) + wd.end + FountController.instance.getInfo(FountController.instance.ming) + ")");
        }

        List<Transform> nextStageTfs = new List<Transform>();
        nextStageTfs.Add(nextStageTrans.Find("slot1"));
        nextStageTfs.Add(nextStageTrans.Find("slot2"));
        nextStageTfs.Add(nextStageTrans.Find("slot3"));
        // A missing entry or an empty item list hides all three item slots and the row's wei
        // marker.
        if (wd == null || wd.AwardItems.Count == 0)
        {
            setAward(null, nextStageTfs);
        }
        else
        {
            setAward(wd.AwardItems, nextStageTfs);
        }
        // Sorting by the numeric name keeps "10" and "11" after "9", where sorting the names as
        // strings would put them after "1".
        uiGrid.GetComponent<UIGrid>().sortByCustom = this.sort;
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
        // Moves the content up by nine cell heights and moves the clip the opposite way, so the
        // visible window stays put while the list shows scrolled nine rows down. With a cell
        // height of 100, y rises by 900 and the clip y falls by 900.
        uiGrid.parent.localPosition = new Vector3(loc.x, loc.y + 9 * ug.cellHeight, loc.z);
        up.clipRange = new Vector4(clip.x,clip.y - ug.cellHeight * 9, clip.z, clip.w);
        
    }

    /// <summary>
    /// Hides every slot and then shows one per item, giving each a click handler that calls
    /// ShowTips with the item. The list may hold at most as many items as there are slots, three
    /// here. An empty or null list also hides the row's wei marker.
    /// </summary>
    void setAward(List<LunjianAwardItem> lunjianAwardItems, List<Transform> transforms)
    {
        if (lunjianAwardItems == null ||lunjianAwardItems.Count==0)
        {
            foreach (Transform t in transforms)
	        {
                t.gameObject.SetActive(false);
	        }
            // The first slot's parent is the row, so this reaches that row's wei marker.
            transforms[0].parent.Find("wei").gameObject.SetActive(false);
        }
        else
        {
            //隐藏
            for (int i = 0; i < transforms.Count; i++)
            {
                GameObject tempOBj = transforms[i].gameObject;
                tempOBj.SetActive(false);
            }
            //设好道具数据
            for (int i = 0; i < lunjianAwardItems.Count; i++)
            {
                
                GameObject tempOBj = transforms[i].gameObject;
                tempOBj.gameObject.SetActive(true);
                // Each shown slot gets a UIButtonMessage whose data dictionary holds the item
                // under "data", which is the key ShowTips reads.
                UIButtonMessage msg = tempOBj.AddComponent<UIButtonMessage>();
                msg.trigger = UIButtonMessage.Trigger.OnClick;
                msg.functionName = "ShowTips";
                msg.target = gameObject;
                Dictionary data = new Dictionary();
                data["data"] =lunjianAwardItems[i];
                msg.data = data;
                setSlot(transforms[i], lunjianAwardItems[i]);
            }
        }
    }

    void ShowTips(game.util.Dictionary dictionary)
    {
        LunjianAwardItem th = (LunjianAwardItem)dictionary["data"];
        UITools.showTips(th.GoodsID, th.Number);
    }

    /// <summary>
    /// Passes the slot's child transforms, the quality getter and the item's count and goods id on
    /// to UITools.setSoltHelper.
    /// </summary>
    void setSlot(Transform tf, LunjianAwardItem awardItem)
        {
        UITools.setSoltHelper(tf, tf.Find("name"), tf.Find("Sprite (MPXX0039)"), UITools.GetQuality1, tf.Find("Texture"), tf.Find("num"), awardItem.Number, awardItem.GoodsID, tf.Find("hunpo"));    
    }
    
    /// <summary>
    /// Clearing awardUI after the destroy lets clickAward build a fresh panel next time.
    /// </summary>
    public void closeAward(GameObject gameObj)
    {
        if (awardUI!=null)
        {
            NGUITools.Destroy(awardUI.gameObject);
            awardUI = null;
        }
    }

    void Helper()
    {
        // Passes 1016 and two callbacks to showHelper: the first deactivates this screen and the
        // second activates it again.
        SetUpUIControler.showHelper(1016, () =>
        {
            gameObject.SetActive(false);
        }
        , () =>
            {
                gameObject.SetActive(true);
            }
        );
    }
    /// <summary>
    /// Compares names as integers, so every grid child must have a numeric name; otherwise
    /// int.Parse throws a FormatException.
    /// </summary>
    List<Transform> sort(ref List<Transform> trans)
    {
        trans.Sort((Transform a, Transform b) =>
        {
            int i = int.Parse(a.name);
            int j = int.Parse(b.name);
            return i.CompareTo(j);
        });
        return trans;
    }

    UIGrid ug;
    Transform uiGrid;
    Transform awardUI = null;

    /// <summary>
    /// Showing the screen destroys the ranking control if it exists and shows the background
    /// texture again; hiding it only deactivates the object.
    /// </summary>
    public void isShow(bool bl)
    {
        if (bl)
        {
            if (KuaFuLunJianPaiMingControl.Instance != null)
            {
                NGUITools.Destroy(KuaFuLunJianPaiMingControl.Instance.gameObject);
            }
            PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29", false);
        }
        gameObject.SetActive(bl);
    }

    /// <summary>
    /// data must hold boxed ints under "index" and "times"; both counters and both labels are
    /// updated, and the index is shown one higher as in UpdateData.
    /// </summary>
    public void BattleCallBack(game.util.Dictionary data)
    {
        int index = (int)data["index"];
        int times = (int)data["times"];
        this.lunJianInfoVO.rankCount = times;
        this.leftRankCount = times;
        UITools.SetUILabel(transform.FindChild("BottomRight/LabelLeft"), times.ToString());
        this.lunJianInfoVO.index = index;
        UITools.SetUILabel(transform.FindChild("zhujiao/Label"), ":" + (lunJianInfoVO.index + 1).ToString());
    }

    /// <summary>
    /// Keeps the VO's rankCount and leftRankCount equal, so the label and the check in OnActivate
    /// agree.
    /// </summary>
    public void RefreshCount(int times)
    {
        this.lunJianInfoVO.rankCount = times;
        this.leftRankCount = times;
        UITools.SetUILabel(transform.FindChild("BottomRight/LabelLeft"), times.ToString());
    }
}
