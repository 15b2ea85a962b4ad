/*
 * Shows two timed entries, keyed 1 and 2, each with a status, plus one button that lights up when
 * an entry can be eaten. InitData(Dictionary) stores the key-to-status map, registers the button
 * and writes both labels through GetStat. Frush applies single status updates that arrive later.
 * eatChicken sends a "QIYU_EATNOODLE" Eat request for the first entry whose status is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.log;
using game.util;


public class JustInTimeEatNoodle:MonoBehaviour{

	/// <summary>
	/// Maps entry key (1 or 2) to status. InitData(Dictionary) sets it before registering the
	/// button listener, so eatChicken always finds it assigned.
	/// </summary>
	private Dictionary<int,int> _d;
    /// <summary>
    /// Fills both labels with fixed text that does not depend on any status data.
    /// </summary>
    public void InitData()
    {
        transform.Find("Label1").GetComponent<UILabel>().text = "[00ff00]" + FountController.instance.getInfo(FountController.instance.zhengwu) + "\n（18" + FountController.instance.getInfo(FountController.instance.dian) + "-19" + FountController.instance.getInfo(FountController.instance.dian) + "）\n" + FountController.instance.getInfo(FountController.instance.yijingshangzhuo);
        transform.Find("Label2").GetComponent<UILabel>().text = "[000000]" + FountController.instance.getInfo(FountController.instance.huanghun) + "\n（18" + FountController.instance.getInfo(FountController.instance.dian) + "-19" + FountController.instance.getInfo(FountController.instance.dian) + "）\n" + FountController.instance.getInfo(FountController.instance.meidaoshijian);
    }
    public void InitData(Dictionary data)
	{
	
		_d=(Dictionary<int, int>)((Dictionary)data) ["data"];
        UIEventListener.Get(transform.Find("Button").gameObject).onClick = eatChicken;
        transform.Find("Button/nodle").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiDark");
        // The optional "TiliUpValue" key triggers a message that includes its integer value.
        if (((Dictionary)data).ContainsKey("TiliUpValue"))
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.gongxitilizengjia) + (int)((Dictionary)data)["TiliUpValue"]);
        }

        foreach (var keys in _d.Keys)
        {
            Log.log(keys + "    " + _d[keys]);
            Log.log("key:" + keys + "     " + _d.ContainsKey(1) + "   " + _d.ContainsKey(2));
        }

        // A missing key is shown as status 0. A status of 1 for either key switches the button to
        // the lit texture; otherwise it stays on the dark texture set above.
        if (_d.ContainsKey(1)){
			transform.Find("Label1").GetComponent<UILabel>().text=GetStat(1,_d[1]);
            if (_d[1] == 1)
            {
                transform.Find("Button/nodle").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiLight");
            }
		}else{
			transform.Find("Label1").GetComponent<UILabel>().text =GetStat(1,0);
		}

		if (_d.ContainsKey(2)){
			transform.Find("Label2").GetComponent<UILabel>().text=GetStat(2,_d[2]);
            if (_d[2] == 1)
            {

                transform.Find("Button/nodle").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiLight");
            }
		}else{
			transform.Find("Label2").GetComponent<UILabel>().text =GetStat(2,0);
		}

        // Passes the matching "MeishiUI" entry from the parent's list grid to the check.
        QiYuControl.Instance.CheckJiaoBiao("qy_food", transform.parent.Find("DraggablePanel/UIGrid/MeishiUI"));
	}

	/// <summary>
	/// Builds a colour-tagged label from the entry's heading and configured time, followed by a
	/// status text. Statuses 0 to 3 each pick their own tag and text; any other status returns an
	/// empty string, and an index other than 1 or 2 leaves the heading out.
	/// </summary>
	private string GetStat(int index,int d){
		string status=string.Empty;
		string _str=string.Empty;

		if (index == 1) {
			_str = FountController.instance.getInfo (FountController.instance.zhengwu) + "\n"+MeiShiConfigData.getSelf().getTheData(index).time+"\n";
		}

		if (index == 2) {
			_str = FountController.instance.getInfo (FountController.instance.huanghun) + "\n"+MeiShiConfigData.getSelf().getTheData(index).time+"\n";
		}

		switch (d)
		{
            case 0:
                status = "[3a3a3a]" + _str+FountController.instance.getInfo(FountController.instance.meidaoshijian)   + "[-]";
			break;
			case 1:
			status="[00912c]"+_str+FountController.instance.getInfo(FountController.instance.yijingshangzhuo)+"[-]";
			break;
			case 2:
			status="[dd4834]"+_str+FountController.instance.getInfo(FountController.instance.yijingchile)+"[-]";
			break;
			case 3:
			status="[3a3a3a]"+_str+FountController.instance.getInfo(FountController.instance.shijianguole)+"[-]";
                break;
		}
		return status;
	}

	/// <summary>
	/// Updates the stored status only for a key already in the map, so an unknown key changes the
	/// label but not what eatChicken sees. The button texture follows this update's status alone:
	/// lit for 1, dark otherwise.
	/// </summary>
	public void Frush(EatNodleData data){
        Debug_our.LogError("收到更新数据ID" + data.TimeID + "status" + data.status);
        if (this._d!=null&&this._d.ContainsKey(data.TimeID))
        {
            this._d[data.TimeID] = data.status;
        }
        
	
		UILabel _label=transform.Find("Label"+data.TimeID).GetComponent<UILabel>();
		if(_label!=null){
			_label.text=GetStat(data.TimeID,data.status);
		}

		if(data.status==1){
			transform.Find("Button/nodle").GetComponent<UITexture>().mainTexture=(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiLight");
		}else{
			transform.Find("Button/nodle").GetComponent<UITexture>().mainTexture =(Texture2D)Resources.Load("Icons/icon/QiYuMeiShiDark");
		}
	}

	/// <summary>
	/// Takes the first key, in the dictionary's enumeration order, whose status is 1; if there is
	/// none, for example with statuses 2 and 3, nothing is sent.
	/// </summary>
	public void eatChicken(GameObject gameObj)
	{
		int _key=-1;

		Log.log(string.Empty+_d);
		Log.log(string.Empty+_d.Count);
		foreach(int index in _d.Keys){
			Log.log(index);
			Log.log(_d.ContainsKey(index));
			if(_d[index]==1){
				_key=index;
				break;
			}
		}

		if(_key==-1){
			return;
		}

		Dictionary data=new Dictionary();
        data["type"] = QyEatNoodleType.Eat;
		data["index"]=_key;
        
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_EATNOODLE",data);
	}
}
