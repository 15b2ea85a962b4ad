/*
 * Fills the scene's player-info panel from the hero record returned by KindUtil.GetHeroInfo, sets
 * placeholder text on four buttons, shows a guide step, and handles several button messages. Start
 * does all of this, and InitData simply runs Start again so the same refresh can be triggered from
 * outside. If the hero record is null, only the button and guide setup runs. The limits shown next
 * to each stat come from config tables keyed by the hero's camp level and VIP level. sendCommand
 * parses a typed debug line and forwards it as a net notification; the other handlers only send
 * notifications by name.
 */
using UnityEngine;
using HeroPlayer = game.model.vo.HeroPlayer;
using System.Linq;
using com.game;
using game.model.vo;
using game.model.vo.HeroPlayer;
using com.game.common.config.configData;
using game.model;
using game.util;

public class SceneInfoControl : MonoBehaviour
{
    /// <summary>
    /// Reruns the whole Start routine, so every label, slider and guide check is rebuilt from
    /// current data, and a matching guide step is shown again.
    /// </summary>
    public void InitData() { Start(); }
	void Update ()
	{
	}

    void Start()
    {

        UnityEngine.Debug.LogError("我艹了。。。。。。。。。。。。。。。。。。。。。。。。。。。");

        // A null record skips every stat label below; the button and guide setup after the if
        // still runs.
        HeroPlayer.SchoolInfoVO info = KindUtil.GetHeroInfo();
        if (info!=null)
        {
            game.log.Log.log("scene start");
            // Every stat widget is found by child path under this panel, so renaming a child in
            // the prefab breaks the matching line.
            Transform p = transform.Find("mengpaixinxiUI");

            if (ResourceLoader.instance.isAppStoreCheckModelOpen) //是否打开特殊设置
            {
                UnityEngine.Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
                // With the flag set, a fixed portrait is loaded instead of the hero's own head.
                p.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/guai6/guai6_touxiang");
            }
            else
            {
                // The path uses headId twice; for example, headId 12 loads "role/12/12_touxiang"
                // from Resources.
                p.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/"+info.headId+"/"+info.headId+"_touxiang");
            }
            p.Find("name1").GetComponent<UILabel>().text = info.campName;
            p.Find("Level").GetComponent<UILabel>().text = info.campLv.ToString();
            // exp1 is the reputation needed at the current camp level, and it feeds both the text
            // and the exp slider.
            int exp1 = ZhangMenConfigData.getSelf().getZhangMenData(info.campLv).needExp;
            p.Find("Label1").GetComponent<UILabel>().text = info.campWeiWang.ToString()+"/"+exp1;
            p.Find("Label2").GetComponent<UILabel>().text = info.yuanQi+"/"+VipConfigData.getSelf().getVipData(info.vipLvl).yuanqi;
            p.Find("Label3").GetComponent<UILabel>().text = info.tiLi + "/" + VipConfigData.getSelf().getVipData(info.vipLvl).tili;
            // Multiplying by 1.0 forces floating division, so 350 of 500 gives 0.7 rather than
            // integer 0.
            p.Find("exp").GetComponent<UISlider>().sliderValue = (float)(info.campWeiWang / (exp1 * 1.0));
            // The ratio is capped at 1 so a value above the VIP maximum still shows a full bar:
            // yuanQi 130 against a maximum of 100 gives 1.3, which is set to 1. The tili slider
            // below does the same.
            p.Find("yuanqi").GetComponent<UISlider>().sliderValue = info.yuanQi / (VipConfigData.getSelf().getVipData(info.vipLvl).yuanqi * 1.0f) > 1f ? 1f : (float)info.yuanQi / (VipConfigData.getSelf().getVipData(info.vipLvl).yuanqi * 1.0f);
            p.Find("tili").GetComponent<UISlider>().sliderValue = info.tiLi / (VipConfigData.getSelf().getVipData(info.vipLvl).tili * 1.0f) > 1f ? 1f : (float)info.tiLi / (VipConfigData.getSelf().getVipData(info.vipLvl).tili * 1.0f);
            p.FindChild("ButtonVip/Label").GetComponent<UILabel>().text = "VIP"+info.vipLvl;
            transform.Find("money").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.yinliang) + ":" + info.money;
            transform.Find("yuanbao").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.JinBi) + ":" + info.yuanBao;
            transform.Find("dizi").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.duiyuan) + ":" + info.diZiList.Count;

            // Disciples whose loc is above zero count as deployed; for example, 5 disciples with 3
            // placed shows 3 over the diziNum allowed at the current camp level.
            int chuzhanCount = 0;
            foreach (System.Collections.Generic.KeyValuePair<int, HeroPlayer.HeroPlayerInfoVO> pair in info.diZiList)
            {
                if (pair.Value.loc > 0)
                {
                    chuzhanCount++;
                }
                
            }

            transform.Find("chuzhan").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.chuzhan)+"："+chuzhanCount + "/" + ZhangMenConfigData.getSelf().getZhangMenData(info.campLv).diziNum;
        }

        

        // Each of these four buttons gets the same FountController text through ShowNoFunction.
        GUIManage.Instance.ShowNoFunction(this.transform.Find("Button_X/Panel/Buttonenyuan"), FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
        GUIManage.Instance.ShowNoFunction(this.transform.Find("Button_X/Panel/Buttonset"), FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
        GUIManage.Instance.ShowNoFunction(this.transform.Find("Button_X/Panel/Buttonzhushou"), FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
        GUIManage.Instance.ShowNoFunction(this.transform.Find("Buttonluntan"), FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));

        Debug_our.Log("GuideManager.NowIndex:" + GuideManager.NowIndex);

        // Only guide steps 5, 9 and 18 are handled, each pointing at a different child with its
        // own size and offset; any other step shows nothing.
        if (GuideManager.NowIndex == 5)
        {
            GuideManager.Instance.showGuide(5, transform.Find("StoreUI").gameObject, new Vector2(85f, 29.20236f), new Vector3(-70f, 0f, 0f));
        }
        else if (GuideManager.NowIndex == 9)
        {
            GuideManager.Instance.showGuide(9, transform.Find("Shiji/Manoeuver").gameObject, new Vector2(-90f, 29.20236f), new Vector3(425, 210f, 0f));
        }
        else if (GuideManager.NowIndex == 18)
        {
            GuideManager.Instance.showGuide(18, transform.Find("Shiji/diziListUI").gameObject, new Vector2(-90f, 29.20236f), new Vector3(487, 210f, 0f));
        
        }
    }

    /// <summary>
    /// Expects input of exactly three words, a command, a type and a value; for example, "/send
    /// gold 100" sends type "gold" and value "100" with SEND_DEBUG_C. Any other word count is
    /// ignored, and a three-word line with an unknown command is only logged.
    /// </summary>
    void sendCommand(GameObject obj)
    {
        string str = transform.Find("Input/Label").GetComponent<UILabel>().text;
        // Splits on single spaces, so two spaces in a row produce an empty word and change the
        // count.
        string[] ss = str.Split(' ');
        if (ss.Count() == 3)
        {
            Dictionary dic = new Dictionary();
            dic["type"] = ss[1];
            dic["value"] = ss[2];
            Debug_our.Log(ss[0] + ":" + dic["type"] + ":" + dic["value"]);
            if (ss[0] == "/send")
            {
                game.facade.GameFacade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.SEND_DEBUG_C, dic);
            }
            else if (ss[0] == "/sendDC")
            {
                game.facade.GameFacade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.SEND_DEBUG_DC_C, dic);
            }
        }
    }

    void showCZ()
    {
        // showCZ and showVip send notifications by name, with no body, to the facade registered as
        // "VIP_FACADE".
        PureMVC.Patterns.Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_CHONGZHI");
    }

    void showVip()
    {
        PureMVC.Patterns.Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");
    }

    public void ShowQiYu()
    {
        // Sends "QIYU_OPEN" through the network facade with no body.
        game.facade.GameFacade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("QIYU_OPEN");
    }
}
