/*
 * Drives a draw panel that talks to the server through ZhaoXianCommandNetwork requests with codes
 * 1 to 4 and takes the answers in UpdateAndData, which branches on XiaoMoKuai and either replaces
 * or patches the cached zhaoXianClent. Two tabs, tracked in currentMode, choose which id list
 * fills up to four slots. The item grid is built from zhaoXianWuPinClentDic. Pressing an entry
 * checks that the player holds its cost (equipment, skill, formation, goods or yuanBao) before
 * sending a draw, and a refresh costs zhaoXianShuaXinYuanBao and is refused on the event tab. A
 * one-second repeating invoke counts the list timer down in the shared time field.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;


using game.facade.net;
using game.model.vo;
using game.model.vo.goods;
using game.util;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;

//招贤数据控制类

public class ZhaoXianControl : UIControl
{

    /// <summary>
    /// Static handle assigned in InitData and InitAndData; OnDestroy does not reset it.
    /// </summary>
    public static ZhaoXianControl instance;          //脚本实例
    /// <summary>
    /// Hero info read once in InitData. UpdateUI and ZhaoXianShuaXin read yuanBao from this object,
    /// while ZhaoXianAction fetches KindUtil.GetHeroInfo() again on every press.
    /// </summary>
    SchoolInfoVO schoolInfoVO;                       //玩家数据
    
    /// <summary>
    /// Cached server state. Sub-modules 1 and 6 replace it whole, and so does the first response of
    /// any kind. The other sub-modules copy single fields into it, so every render method checks it
    /// for null first.
    /// </summary>
    ZhaoXianClent zhaoXianClent;  
    /// <summary>
    /// Seconds left on the list countdown; daoJiShi lowers it once per second and never lets it
    /// drop below zero.
    /// </summary>
    int time;       
    /// <summary>
    /// Active tab. TabUI uses it to pick which id list to render, and ZhaoXianFunction sends it
    /// with each draw request.
    /// </summary>
    internal int currentMode = (int)ZhaoXianType.HuoDongBangDan;
    /// <summary>
    /// Currency cost of a manual list refresh. It is shown in LabelValue4 and compared with
    /// schoolInfoVO.yuanBao in ZhaoXianShuaXin.
    /// </summary>
    long zhaoXianShuaXinYuanBao = 15;
    /// <summary>
    /// Number of TipsDiziHuoInfo_ slots. Ids beyond this count are skipped, and slots past the list
    /// length are hidden.
    /// </summary>
    int ZhaoXianHuiPoLen = 4;
    int MeiJiuId = 11000025;
    /// <summary>
    /// Entry id that, when the cost config has no row for it, is treated as a direct currency cost
    /// of yuanBaoXiaoHao.
    /// </summary>
    int yuanBaoId = 13000001;
    /// <summary>
    /// Currency amount shown as "x132" on the yuanBao entry and required by ZhaoXianAction before a
    /// draw.
    /// </summary>
    int yuanBaoXiaoHao = 132;
    static Dictionary<string, int> mg;
    
    

    void OnEnable()
    {
        // Runs the base enable logic first so isEnableUpdate and the base state are current before
        // they are read below.
        base.OnEnable();
        // Set by OnDisable, so re-showing a hidden panel asks the server for a full refresh.
        if (isEnableUpdate)
        {
            isEnableUpdate = false;
            UpdateData();           
        }
        Loading.Instance.isLoading(true);
        // Command 2 is sent on every enable; its answer arrives as sub-module 2 and refreshes only
        // the countdown values.
        NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(2));
    }

    void Start()
    {
        // Server answers and store-purchase results both arrive through these static events.
        // OnDestroy removes the same two handlers, so the two lists must stay matched.
        ZhaoXianMeDiator.ZhaoXianMeatorEvent += UpdateAndData;
        XiuLianMeDiator.StoreUpdateEvent += StoreUpdateEvent;
    }

    void OnDestroy()
    {
        ZhaoXianMeDiator.ZhaoXianMeatorEvent -= UpdateAndData;
        XiuLianMeDiator.StoreUpdateEvent -= StoreUpdateEvent;
    }

    void OnDisable()
    {
        base.OnDisable();
        // Marks the panel so the next OnEnable calls UpdateData.
        isEnableUpdate = true;
    }

    //创建UI
    protected override void InitData()
    {       
        // schoolInfoVO has to be set before UpdateData runs, because UpdateData calls UpdateUI,
        // which reads schoolInfoVO.yuanBao.
        instance = this;
        schoolInfoVO = KindUtil.GetHeroInfo();
        UpdateData();
        // Installs sort as the grid's custom order, so Reposition in zhaoXianWuPinUI lays out
        // ZhaoXianWuPin_ children by their numeric suffix.
        transform.Find("DragPanel/UIGrid").GetComponent<UIGrid>().sortByCustom = sort;
    }
    protected override void InitAndData(object data)
    {        
        instance = this;
    }

    public override void UpdateData()
    {
        // Sends command 1, whose answer (sub-module 1) rebuilds the cache, the tab and both lists.
        // UpdateUI runs at once with the values already held, before that answer arrives.
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(1));
        UpdateUI();
    }
    public override void UpdateAndData(params object[] data)
    {        
        // Any answer first runs this callback when it is set, before the payload is inspected.
        if(ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }

        if (data != null && data[0] is ZhaoXianClent)
        {
            ZhaoXianClent tempZhaoXianClent = data[0] as ZhaoXianClent;
            Debug_our.LogError("q11111 :" + tempZhaoXianClent.XiaoMoKuai);
            // The first answer seeds the cache, so the patching cases below always have an object
            // to write into.
            if (zhaoXianClent == null)
            {
                zhaoXianClent = tempZhaoXianClent;
            }

            switch (tempZhaoXianClent.XiaoMoKuai)
            {
                // Full refresh. The cache is replaced and the countdown restarted. The event tab
                // is chosen only when the activity is open and has ids; otherwise the regular tab
                // is chosen. InitUI then renders the chosen list and zhaoXianWuPinUI builds the
                // grid.
                case 1:
                    {
                        zhaoXianClent = tempZhaoXianClent;
                        zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);

                        if (zhaoXianClent.huoDongBangDanClent != null && zhaoXianClent.huoDongBangDanClent.isHuoDongOpen && zhaoXianClent.huoDongBangDanClent.idsLen > 0)
                        {
                            // Only sets currentMode and the checkbox state; the list itself is
                            // drawn by InitUI two steps later.
                            StartHuoDangBangDanUI();
                        }
                        else
                        {
                            StartZhaoXianBangDanUI();
                        }
                        InitUI();
                        zhaoXianWuPinUI();
                    }
                    break;
                case 2:
                    {
                        // Answer to OnEnable's command 2: only the two countdown values are
                        // copied.
                        zhaoXianClent.zhaoXianLieBianSXDJS = tempZhaoXianClent.zhaoXianLieBianSXDJS;
                        zhaoXianClent.zhaoXianWuPinSXDJS = tempZhaoXianClent.zhaoXianWuPinSXDJS;
                        zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                    }
                    break;
                case 3:
                    {
                        // Answer to the refresh command. The flag is always copied, but the new
                        // list and countdown are taken and redrawn only when the server reports
                        // that the refresh happened.
                        zhaoXianClent.isShuaxinLieBian = tempZhaoXianClent.isShuaxinLieBian;
                        if (zhaoXianClent.isShuaxinLieBian)
                        {
                            zhaoXianClent.zhaoXianBangDanClent = tempZhaoXianClent.zhaoXianBangDanClent;
                            zhaoXianClent.zhaoXianLieBianSXDJS = tempZhaoXianClent.zhaoXianLieBianSXDJS;
                            zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                            TabUI();
                        }
                    }
                    break;
                case 4:
                    {
                        // Draw result. On success, the entry whose key equals the returned tag
                        // gets its Id replaced by wuPinId, so the grid redraw shows the new cost
                        // item.
                        zhaoXianClent.zhaoXianSucced = tempZhaoXianClent.zhaoXianSucced;
                        if (zhaoXianClent.zhaoXianSucced.isSucced)
                        {
                            //存在公用可收集物品的ID存储下来 抽卡完成后用于显示对应的物品品质样式

                            if (zhaoXianClent.zhaoXianWuPinClentDic.ContainsKey(zhaoXianClent.zhaoXianSucced.tag))
                            {
                                zhaoXianClent.zhaoXianWuPinClentDic[zhaoXianClent.zhaoXianSucced.tag].Id = zhaoXianClent.zhaoXianSucced.wuPinId;
                            }
                            zhaoXianWuPinUI();
                            
                            if (DiZiCofigData.getSelf().dataDic.ContainsKey(zhaoXianClent.zhaoXianSucced.zhaoXianDiziId))
                            {
                                // The award panel is requested before TipsAward.instance is used
                                // on the next line, so the panel must already be open when
                                // ShowZhaoXianHunPo is called.
                                GUIManage.Instance.RequestFirstUI3("Tips/TipsAward", null, new Vector3(0, 0, -50), null, false, false, false);
                                TipsAward.instance.ShowZhaoXianHunPo(zhaoXianClent.zhaoXianSucced.zhaoXianDiziId, zhaoXianClent.zhaoXianSucced.num);
                            }
                            else
                            {
                                // The returned id is not in DiZiCofigData, so no award panel is
                                // shown; only a message appears.
                                Debug_our.LogError("DiZi HunPo null  null  null  id:" + zhaoXianClent.zhaoXianSucced.zhaoXianDiziId);
                                SystemShowInfo(FountController.instance.getInfo(FountController.instance.yijiwupinbuzu));
                            }
                        }
                        else
                        {
                            // The server reported the draw as failed.
                            SystemShowInfo(FountController.instance.getInfo(FountController.instance.zhaoxianshibai));
                        }
                    }
                    break;
                case 5:
                    {                       
                        // Only the event-list data is replaced and the grid redrawn; the four list
                        // slots are not redrawn by this case.
                        zhaoXianClent.huoDongBangDanClent = tempZhaoXianClent.huoDongBangDanClent;
                        zhaoXianWuPinUI();
                    }
                    break;
                case 6:
                    {
                        // Same as case 1 except the current tab is kept, because neither
                        // Start...UI method is called.
                        zhaoXianClent = tempZhaoXianClent;
                        zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                        InitUI();
                        zhaoXianWuPinUI();
                    }
                    break;
            }
        }
        else
        {
            Debug_our.LogError("Data  Error   ");
        }

        // Runs after every answer, including malformed ones, to refresh the currency and
        // refresh-cost labels.
        UpdateUI();
    }

    protected override void InitUI()
    {
        // Guards against being called before any server answer has filled the cache.
        if (zhaoXianClent == null)
        {
            Debug_our.LogError("InitUI ZhaoXianClent Null ");
            return;
        }
        TabUI();
    }
    protected override void InitAndDataUI(params object[] data)
    {        
    }
    public override void UpdateUI()
    {
        // Shows the player's yuanBao from the VO read in InitData, next to the fixed refresh cost.
        UITools.SetUILabel(transform.Find("Fond/LabelJinBi"), schoolInfoVO.yuanBao.ToString());
        UITools.SetUILabel(transform.Find("Fond/LabelValue4"), zhaoXianShuaXinYuanBao.ToString());       
    }

    public override void UpdateAndDataUI(params object[] data)
    {
    }

    /// <summary>
    ///  System info show
    /// </summary>
    /// <param name="data"></param>
    public override void SystemShowInfo(string data)
    {
        // Messages are dropped while the panel is not enabled, so answers that arrive after it is
        // hidden show nothing.
        if (isEnable)
        {
            SystemInfoControl.Instance.ShowInfo(data);
        }
    }

    //返回
    public override void Close()
    {
        GUIManage.Instance.CloseRequestUI2(gameObject);
    }

    public override void Return()
    {
        GUIManage.Instance.CloseRequestUI2(gameObject);
        // Besides closing, Return asks the QiYu panel, when it exists, to redraw its money
        // display.
        if (QiYuControl.Instance != null) QiYuControl.Instance.uPDateTheMoney();
    }

    /// <summary>
    /// Sets the countdown from a server value and clamps negative values to zero, so -5 shows as
    /// 00:00:00. It draws the label at once and starts one repeating tick. The IsInvoking check
    /// keeps repeated answers from stacking several timers that would each subtract a second.
    /// </summary>
    void zhaoXianLieSXDJS(int timef)
    {
        //时间设置参数
        time = timef;
        Debug_our.LogError("zhaoXianLieSXDJS :  " + time);
        if (time < 0)
        {
            time = 0;
        }
        zhaoXianLieSXDJSUI(time);       
        if (!IsInvoking("daoJiShi"))
        {
            InvokeRepeating("daoJiShi", 1, 1);
        }
    }

    void zhaoXianLieSXDJSUI(int time)
    {
        UITools.SetUILabel(transform.Find("Fond/LabelTimeValue"), getTime(time));
    }

    /// <summary>
    /// Timer tick: time 3 becomes 2, and the label reads 00:00:02. The timer keeps firing at zero
    /// and keeps showing 00:00:00.
    /// </summary>
    void daoJiShi()
    {
        time--;
        if (time <= 0)
        {
            time = 0;
        }
        zhaoXianLieSXDJSUI(time);
    }

    /// <summary>
    /// Formats seconds as hh:mm:ss with zero padding. For 3725: hour = 1, 3725 % 3600 = 125, minute
    /// = 2, second = 5, giving "01:02:05". A value of 360000 or more gives three hour digits.
    /// </summary>
    string getTime(int time)
    {
        int hour = time / 3600;
        int minute = (time % 3600) / 60;
        int second = (time % 3600) % 60;
        return (hour < 10 ? "0" + hour : hour.ToString()) + ":" + (minute < 10 ? "0" + minute : minute.ToString()) + ":" + (second < 10 ? "0" + second : second.ToString());
    }
    /// <summary>
    /// Orders transforms by the integer after the first '_' in their names. ZhaoXianWuPin_2 comes
    /// before ZhaoXianWuPin_10, where a plain string compare would reverse them. Names without '_'
    /// get -1 and sort first. A non-numeric segment makes Convert.ToInt32 throw a FormatException.
    /// </summary>
    int SortByName(Transform a, Transform b)
    {
        string[] tempA = a.name.Split('_');
        int tempAOrder = -1;
        if (tempA != null && tempA.Length > 1)
        {
            tempAOrder = Convert.ToInt32(tempA[1]);
        }
        string[] tempB = b.name.Split('_');
        int tempBOrder = -1;
        if (tempB != null && tempB.Length > 1)
        {
            tempBOrder = Convert.ToInt32(tempB[1]);
        }
        return tempAOrder.CompareTo(tempBOrder);
    }
    /// <summary>
    /// Sorts the given list in place and returns the same list, matching the signature
    /// UIGrid.sortByCustom expects.
    /// </summary>
    List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(new Comparison<Transform>(SortByName));
        return tranforms;
    }

    /// <summary>
    /// Sets the regular tab and its checkbox visuals without drawing the list; callers follow it
    /// with InitUI or TabUI.
    /// </summary>
    public void StartZhaoXianBangDanUI()
    {
        currentMode = (int)ZhaoXianType.ZhaoXian;
        transform.Find("Tab/HuoDan").GetComponent<UICheckbox>().StartsChechedUI(false);
        transform.Find("Tab/ZhaoXian").GetComponent<UICheckbox>().StartsChechedUI(true);

    }
    public void StartHuoDangBangDanUI()
    {
        currentMode = (int)ZhaoXianType.HuoDongBangDan;
        transform.Find("Tab/HuoDan").GetComponent<UICheckbox>().StartsChechedUI(true);
        transform.Find("Tab/ZhaoXian").GetComponent<UICheckbox>().StartsChechedUI(false);
    }

    /// <summary>
    /// Without a cache, shows a message and asks for a full refresh. Otherwise it fills the first
    /// min(idsLen, 4) slots and hides the rest. With idsLen 2, slots 0 and 1 are filled and slots 2
    /// and 3 are hidden. With idsLen 6, slots 0 to 3 are filled, ids 4 and 5 are skipped, and the
    /// hiding loop does not run.
    /// </summary>
    void ZhaoXianBangDanUI()
    {
        if (zhaoXianClent == null)
        {
            SystemShowInfo(FountController.instance.getInfo(FountController.instance.zanshimeishuju));
            UpdateData();
        }
        else
        {
            currentMode = (int)ZhaoXianType.ZhaoXian;
            for (int i = 0; i < zhaoXianClent.zhaoXianBangDanClent.idsLen; i++)
            {
                if (i < ZhaoXianHuiPoLen)
                {
                    if (!transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.activeSelf)
                    {
                        transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.SetActive(true);
                    }
                    zhaoXianLiebianItem(transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i), zhaoXianClent.zhaoXianBangDanClent.ids[i]);
                }
            }
            for (int i = zhaoXianClent.zhaoXianBangDanClent.idsLen; i < ZhaoXianHuiPoLen; i++)
            {
                if (transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.activeSelf)
                {
                    transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Same slot filling as ZhaoXianBangDanUI but from the event list. When the activity is closed
    /// or empty, it shows a message, switches currentMode back to the regular tab and flips both
    /// checkboxes.
    /// </summary>
    void HuoDangBangDanUI()
    {
        if (zhaoXianClent == null)
        {
            SystemShowInfo(FountController.instance.getInfo(FountController.instance.zanshimeishuju));
            UpdateData();
        }
        else if (zhaoXianClent.huoDongBangDanClent != null && zhaoXianClent.huoDongBangDanClent.isHuoDongOpen && zhaoXianClent.huoDongBangDanClent.idsLen > 0)
        {
            currentMode = (int)ZhaoXianType.HuoDongBangDan;
            for (int i = 0; i < zhaoXianClent.huoDongBangDanClent.idsLen; i++)
            {
                if (i < ZhaoXianHuiPoLen)
                {
                    if (!transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.activeSelf)
                    {
                        transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.SetActive(true);
                    }
                    zhaoXianLiebianItem(transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i), zhaoXianClent.huoDongBangDanClent.ids[i]);
                }
            }
            for (int i = zhaoXianClent.huoDongBangDanClent.idsLen; i < ZhaoXianHuiPoLen; i++)
            {
                if (transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.activeSelf)
                {
                    transform.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            SystemShowInfo(FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
            currentMode = (int)ZhaoXianType.ZhaoXian;
            transform.Find("Tab/HuoDan").GetComponent<UICheckbox>().ChechedUI(false);
            transform.Find("Tab/ZhaoXian").GetComponent<UICheckbox>().ChechedUI(true);
        }
    }

    /// <summary>
    /// Fills a slot only when the id is found in both the card-pool config and DiZiCofigData;
    /// otherwise the slot keeps its previous content. Quality above Purple shows the badge, with a
    /// sprite set only for Gold and OrangeRed. The portrait path is
    /// role/{showId}/{showId}_touxiang.
    /// </summary>
    void zhaoXianLiebianItem(Transform trans, int id)
    {
        if (ZhaoXianKaChiConfigData.getSelf().getZhaoXianKaChi(id) != null && getDiZiData(id)!=null)
        {
            UITools.SetUISprite4(trans.Find("PinjI"), getDiZiData(id).quality);
            if (getDiZiData(id).quality > (int)Quality.Purple)
            {
                trans.Find("biaozhi").gameObject.SetActive(true);
                if (getDiZiData(id).quality == (int)Quality.Gold)
                {
                    trans.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (getDiZiData(id).quality == (int)Quality.OrangeRed)
                {
                    trans.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }
            }
            else
            {
                trans.Find("biaozhi").gameObject.SetActive(false);
            }
            UITools.SetUITexture(trans.Find("Texture"), "role/" + getDiZiData(id).showId + "/" + getDiZiData(id).showId + "_touxiang");
            // The DiZiData stored here is what TipsDiziInfo reads when the slot is clicked.
            trans.GetComponent<GUIItem>().GameProperty = getDiZiData(id);
        }
    }
    /// <summary>
    /// Returns null when the config dictionary is missing or lacks the id, so callers can test once
    /// before indexing.
    /// </summary>
    DiZiData getDiZiData(int id)
    {
        if (DiZiCofigData.getSelf().dataDic == null || !DiZiCofigData.getSelf().dataDic.ContainsKey(id))
        {
            return null;
        }
        return DiZiCofigData.getSelf().dataDic[id];
    }
    /// <summary>
    /// Builds or reuses one grid child per dictionary value, named ZhaoXianWuPin_0, _1 and so on in
    /// the dictionary's enumeration order. The prefab is loaded only when a child is missing, at
    /// most once per call. Each new child's button is wired to send ZhaoXianButton to this
    /// GameObject.
    /// </summary>
    void zhaoXianWuPinUI()
    {
        if (zhaoXianClent == null)
        {
            SystemShowInfo(FountController.instance.getInfo(FountController.instance.zanshimeishuju));
            UpdateData();
        }
        else if (zhaoXianClent.zhaoXianWuPinClentDic != null && zhaoXianClent.zhaoXianWuPinClentDic.Count > 0 && Resources.Load("UI/Items/ZhaoXianWuPinItem") != null)
        {
            GameObject tempPrefab = null;
            Transform uiGrid = transform.Find("DragPanel/UIGrid");
            Transform item = null;
            int i = 0;
            foreach (ZhaoXianWuPinClent temp in zhaoXianClent.zhaoXianWuPinClentDic.Values)
            {
                item = uiGrid.Find("ZhaoXianWuPin_" + i);
                if (item == null)
                {
                    if (tempPrefab == null)
                    {
                        tempPrefab = Resources.Load("UI/Items/ZhaoXianWuPinItem") as GameObject;
                    }
                    item = (GameObject.Instantiate(tempPrefab) as GameObject).transform;
                    // Scale and position are reset after parenting so the new child sits at unit
                    // scale under the grid before Reposition lays it out.
                    item.parent = uiGrid;
                    item.localScale = Vector3.one;
                    item.localPosition = Vector3.zero;
                    item.name = "ZhaoXianWuPin_" + i;

                    item.Find("Button").GetComponent<UIButtonMessage>().target = gameObject;
                    item.Find("Button").GetComponent<UIButtonMessage>().functionName = "ZhaoXianButton";
                }
                // The index is raised after the lookup, so the first entry maps to
                // ZhaoXianWuPin_0.
                i++;
                zhaoXianWuPinUIItem(item, temp);
            }

            // Reposition uses the custom sort installed in InitData. RestrictWithinBounds then
            // pulls the drag panel's content back inside its bounds after the layout changes.
            uiGrid.GetComponent<UIGrid>().Reposition();
            transform.Find("DragPanel").GetComponent<UIDraggablePanel>().RestrictWithinBounds(true);
        }
    }

    void zhaoXianWuPinUIItem(Transform trans, ZhaoXianWuPinClent zhaoXianWuPinClent)
    {
        // Stores the entry on the button so ZhaoXianButton can get it back on click.
        trans.Find("Button").GetComponent<GUIItem>().GameProperty = zhaoXianWuPinClent;
        // Entries with no cost-config row render only when they are the yuanBao id, shown as
        // currency costing yuanBaoXiaoHao. Any other such id leaves the item's previous content in
        // place.
        if (ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id) == null)
        {
            if (zhaoXianWuPinClent.Id == yuanBaoId && GoodsConfigData.getSelf().getGoodsData(yuanBaoId) != null)
            {
                UITools.SetUILabel3(trans.Find("TipsDiziInfo/NameLabel"), GoodsConfigData.getSelf().getGoodsData(yuanBaoId).name, GoodsConfigData.getSelf().getGoodsData(yuanBaoId).quality);
                UITools.SetUISprite4(trans.Find("TipsDiziInfo/PinjI"), GoodsConfigData.getSelf().getGoodsData(yuanBaoId).quality);
                UITools.SetUILabel(trans.Find("TipsDiziInfo/NumLabel"), "x" + yuanBaoXiaoHao);
                UITools.SetUITexture(trans.Find("TipsDiziInfo/Texture"), "Icons/icon/" + GoodsConfigData.getSelf().getGoodsData(yuanBaoId).icon2);
            }
        }
        else
        {
            UITools.SetUILabel3(trans.Find("TipsDiziInfo/NameLabel"), ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).name, ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).quality);
            UITools.SetUISprite4(trans.Find("TipsDiziInfo/PinjI"), ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).quality);
            UITools.SetUILabel(trans.Find("TipsDiziInfo/NumLabel"), "x" + ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).num);

            // The icon comes from the table matching the cost type: equipment icon, skill tuBiao,
            // formation icon, or goods icon2. Types not listed change no icon.
            switch (ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).type)
            {
                case (int)ZiYuanType.EQUIP:
                    if (EquipConfigData.getSelf().getEquipData(zhaoXianWuPinClent.Id) != null)
                    {
                        UITools.SetUITexture(trans.Find("TipsDiziInfo/Texture"), "Icons/icon/" + EquipConfigData.getSelf().getEquipData(zhaoXianWuPinClent.Id).icon);
                    }
                    break;
                case (int)ZiYuanType.WuXue:
                    if (JiNengConfigData.getSelf().getWuXueData(zhaoXianWuPinClent.Id) != null)
                    {
                        UITools.SetUITexture(trans.Find("TipsDiziInfo/Texture"), "Icons/icon/" + JiNengConfigData.getSelf().getWuXueData(zhaoXianWuPinClent.Id).tuBiao);
                    }
                    break;
                case (int)ZiYuanType.ZhenFa:
                    if (ZhenFaConfigData.getSelf().dataDic != null && ZhenFaConfigData.getSelf().dataDic.ContainsKey(zhaoXianWuPinClent.Id))
                    {
                        UITools.SetUITexture(trans.Find("TipsDiziInfo/Texture"), "Icons/icon/" + ZhenFaConfigData.getSelf().dataDic[zhaoXianWuPinClent.Id].icon);
                    }
                    break;
                case (int)ZiYuanType.GOODS:
                    if (GoodsConfigData.getSelf().getGoodsData(zhaoXianWuPinClent.Id) != null)
                    {
                        UITools.SetUITexture(trans.Find("TipsDiziInfo/Texture"), "Icons/icon/" + GoodsConfigData.getSelf().getGoodsData(zhaoXianWuPinClent.Id).icon2);
                    }
                    break;
            }
        }
    }

    void ZhaoXianButton(GameObject go)
    {
        // Acts only when the pressed button carries a ZhaoXianWuPinClent, as set in
        // zhaoXianWuPinUIItem.
        if (go.GetComponent<GUIItem>() != null && go.GetComponent<GUIItem>().GameProperty != null && go.GetComponent<GUIItem>().GameProperty is ZhaoXianWuPinClent)
        {
            ZhaoXianAction(go.GetComponent<GUIItem>().GameProperty as ZhaoXianWuPinClent);
        }
    }

    void ZhaoXianAction(ZhaoXianWuPinClent zhaoXianWuPinClent)
    {
        // Checks the cost before any request is sent. The yuanBao entry needs at least 132 in
        // freshly fetched hero info; other ids without a config row only show a message.
        if (ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id) == null)
        {
            if (zhaoXianWuPinClent.Id == yuanBaoId)
            {
                if (KindUtil.GetHeroInfo().yuanBao >= yuanBaoXiaoHao)
                {
                    ZhaoXianFunction(zhaoXianWuPinClent);
                }
                else
                {
                    // Not enough currency: the popup is wired to call YuanBaoBuZu on this
                    // GameObject when its button is pressed.
                    Transform tempTransform = GUIManage.Instance.RequestFirstUI3("Tips/WuPinBuZu", null, new Vector3(0, 0, -50), null, false, false, false);
                    tempTransform.GetComponent<WuPinBuZu>().InitData(FountController.instance.getInfo(FountController.instance.yuanbaobuzu), FountController.instance.getInfo(FountController.instance.chongzhiba), gameObject, "YuanBaoBuZu", null, FountController.instance.getInfo(FountController.instance.qianwangchongzhi));
                }
            }
            else
            {
                SystemShowInfo(FountController.instance.getInfo(FountController.instance.yijiwupinbuzu));
            }
        }
        else
        {
            // Equipment, skill and formation costs need a matching item that is not in use. Goods
            // need at least the configured count, and a shortfall opens the purchase popup. Types
            // not listed do nothing.
            switch (ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).type)
            {
                case (int)ZiYuanType.EQUIP:
                    {
                        if (equipZu(zhaoXianWuPinClent.Id))
                        {
                            ZhaoXianFunction(zhaoXianWuPinClent);
                        }
                    }
                    break;
                case (int)ZiYuanType.WuXue:
                    {
                        if (jiNengZu(zhaoXianWuPinClent.Id))
                        {
                            ZhaoXianFunction(zhaoXianWuPinClent);
                        }
                    }
                    break;
                case (int)ZiYuanType.ZhenFa:
                    {
                        if (zhenFaZu(zhaoXianWuPinClent.Id))
                        {
                            ZhaoXianFunction(zhaoXianWuPinClent);
                        }
                    }
                    break;
                case (int)ZiYuanType.GOODS:
                    {
                        if (goodsZu(zhaoXianWuPinClent.Id, ZhaoXianXiaoHaoConfigData.getSelf().getZhaoXianXiaoHao(zhaoXianWuPinClent.Id).num))
                        {
                            ZhaoXianFunction(zhaoXianWuPinClent);
                        }
                        else
                        {
                            ShopEquip(zhaoXianWuPinClent.Id);
                        }
                    }
                    break;
            }
        }
    }

    void ShopEquip(int id)
    {
        // Opens the purchase popup with a one-entry dictionary for the missing goods id; the
        // purchase result comes back through StoreUpdateEvent.
        Transform tempTransform = GUIManage.Instance.RequestFirstUI3("Tips/TipsDaoJuYong", null, new Vector3(0, 0, -50), null, false, false, false);

        Dictionary<int, GoodsData> tempDic = new Dictionary<int,GoodsData>();
        tempDic.Add(id, GoodsConfigData.getSelf().getGoodsData(id));
        tempTransform.GetComponent<DaoJuYongControl>().ShopEquip(FountController.instance.getInfo(FountController.instance.goumai), FountController.instance.getInfo(FountController.instance.wupinbuzu), tempDic);
    }

    bool equipZu(int orderId)
    {
        // The first equipment entry whose equipId matches decides the result: an empty name counts
        // as free and returns true. A null name is not equal to string.Empty, so it counts as in
        // use. No match shows the not-enough message.
        foreach (KeyValuePair<long, EquipVO2> tmv in KindUtil.GetHeroInfo().equipList)
        {
            
            if (tmv.Value.equipId == orderId)
            {
                if (tmv.Value.name == string.Empty)
                {
                    return true;
                }
                else
                {
                    SystemShowInfo(FountController.instance.getInfo(FountController.instance.xiezaiciwupin));                    
                    return false;
                }
            }
        }
        SystemShowInfo(FountController.instance.getInfo(FountController.instance.wupinbuzu));
        return false;
    }
    bool jiNengZu(int orderId)
    {
        // Same rule as equipZu for skills, matching orderId and treating an empty diZiStr as free.
        foreach (HeroPlayerSkillVO tmv in KindUtil.GetHeroInfo().skillList)
        {
            if (tmv.orderId == orderId)
            {
                if (tmv.diZiStr == string.Empty)
                {
                    return true;
                }
                else
                {
                    SystemShowInfo(FountController.instance.getInfo(FountController.instance.xiezaiciwupin));
                    return false;
                }
            }
        }
        SystemShowInfo(FountController.instance.getInfo(FountController.instance.wupinbuzu));
        return false;
    }
    bool zhenFaZu(int orderId)
    {
        // Same rule for formations, matching orderId; the formation counts as free when shiYong is
        // false.
        foreach (KeyValuePair<long, ZhenFaInfoVO> tmv in KindUtil.GetHeroInfo().zhenFaList)
        {
            if (tmv.Value.orderId == orderId)
            {
                if (tmv.Value.shiYong==false)
                {
                    return true;
                }
                else
                {
                    SystemShowInfo(FountController.instance.getInfo(FountController.instance.xiezaiciwupin));
                    return false;
                }
            }
        }
        SystemShowInfo(FountController.instance.getInfo(FountController.instance.wupinbuzu));
        return false;
    }
    bool goodsZu(int orderId,int num)
    {
        // Unlike the other checks, this one shows no message; the caller opens the purchase popup
        // instead. The first stack with the id decides, so a cost of 5 against a stack of 3
        // returns false.
        foreach (KeyValuePair<int, GoodsVO> tmv in KindUtil.GetHeroInfo().goodsList)
        {
            if (tmv.Value.id == orderId)
            {
                if (tmv.Value.num >= num)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    void ZhaoXianFunction(ZhaoXianWuPinClent zhaoXianWuPinClent)
    {
        Loading.Instance.isLoading(true);
        // Command 4 carries the tab and the entry's Tag. The sub-module 4 answer uses its tag as
        // the key back into zhaoXianWuPinClentDic.
        NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(4, currentMode, zhaoXianWuPinClent.Tag));
    }
    void ZhaoXianShuaXin()
    {
        Debug_our.LogError("ZhaoXianShuaXin  ZhaoXianShuaXin");
        // Refresh is refused on the event tab. On the regular tab, the cost check uses the VO read
        // in InitData, and the answer comes back as sub-module 3.
        if (currentMode == (int)ZhaoXianType.HuoDongBangDan)
        {
            SystemShowInfo(FountController.instance.getInfo(FountController.instance.bunengshuaxin));
        }
        else
        {
            if (schoolInfoVO.yuanBao >= zhaoXianShuaXinYuanBao)
            {
                Loading.Instance.isLoading(true);
                NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(3));
            }
            else
            {
                // Not enough currency: the popup calls qianwangVipCZ on this GameObject.
                wuPinBuZu(FountController.instance.getInfo(FountController.instance.yuanbaobuzu), FountController.instance.getInfo(FountController.instance.chongzhiba), gameObject, "qianwangVipCZ", null, FountController.instance.getInfo(FountController.instance.qianwangchongzhi));
            }
        }
        
    }
    void wuPinBuZu(string titleStr, string labelStr, GameObject target, string functionName, System.Object data, string btStr)
    {
        // Opens the popup one step closer on z than the other tips, at -100, and passes the
        // callback target and method name to it.
        Transform tempTransform = GUIManage.Instance.RequestFirstUI3("Tips/WuPinBuZu", null, new Vector3(0, 0, -100), null, false, false, false);
        tempTransform.GetComponent<WuPinBuZu>().InitData(titleStr, labelStr, target, functionName, data, btStr);
    }

    void qianwangVipCZ(GameObject go)
    {
        // While charging is shut down, only a message is shown and the popup stays open.
        if (ResourceLoader.instance.ShutDownCharge)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongzhiweikaifang));
            return;
        }
        // Destroys the parent of the pressed button, which is the popup, then hides this panel
        // before opening one of the two recharge screens.
        UITools.destroyGameObject(go.transform.parent.gameObject);

        GUIManage.Instance.HideRequestUI(gameObject);
        if (ResourceLoader.instance.DirectToThreePartCharge)
        {
            VipMediator.showThreeChongPanel(null);
            return;
        }
        MainUICtroler.instance.showCZ();
    }

    void StoreUpdateEvent(object data)
    {
        // Null from the store event means the purchase failed. Otherwise the currency labels are
        // refreshed; the grid is not rebuilt.
        if (data == null)
        {
            SystemShowInfo(FountController.instance.getInfo(FountController.instance.goumaishibai));
        }
        else
        {
            UpdateUI();
            SystemShowInfo(FountController.instance.getInfo(FountController.instance.GouMaiSucced));
        }
    }
    void TipsDiziInfo(GameObject go)
    {
        // Slot click: acts only when the slot carries DiZiData stored by zhaoXianLiebianItem. It
        // opens the tips panel before using TipsDiZi.instance.
        if (go.GetComponent<GUIItem>() != null && go.GetComponent<GUIItem>().GameProperty != null && go.GetComponent<GUIItem>().GameProperty is DiZiData)
        {
            GUIManage.Instance.RequestFirstUI3("WuLinPu/TipsDiZi", null, new Vector3(0, 0, -50), null, false, false, false);
            TipsDiZi.instance.diZiTips(go.GetComponent<GUIItem>().GameProperty as DiZiData);
        }
    }
    void Tab(Dictionary checkboxActivityDic)
    {
        // The "data" entry holds the clicked checkbox, and its name (ZhaoXian or HuoDan) picks the
        // tab. A list redraw happens only when the mode actually changes.
        if (checkboxActivityDic["data"] is GameObject)
        {
            Debug_our.LogError(" Tab : " + (checkboxActivityDic["data"] as GameObject).name);
            switch ((checkboxActivityDic["data"] as GameObject).name)
            {
                case "ZhaoXian":
                    {
                        if (currentMode != (int)ZhaoXianType.ZhaoXian)
                        {
                            currentMode = (int)ZhaoXianType.ZhaoXian;
                            Debug_our.LogError(" Tab : ZhaoXian "+currentMode);
                            TabUI();                 
                        }                      
                    }
                    break;
                case "HuoDan":
                    {
                        if (currentMode != (int)ZhaoXianType.HuoDongBangDan)
                        {
                            currentMode = (int)ZhaoXianType.HuoDongBangDan;
                            Debug_our.LogError(" Tab : HuoDan " + currentMode);
                            TabUI();                  
                        }                                          
                    }
                    break;
            }
        }
    }
    void TabUI()
    {
        Debug.LogError("TabUI : " + currentMode + "   " + (currentMode == (int)ZhaoXianType.ZhaoXian));

        // Any currentMode value other than the two tabs draws nothing.
        switch (currentMode)
        {
            case (int)ZhaoXianType.ZhaoXian:
                {
                    ZhaoXianBangDanUI();
                }
                break;
            case (int)ZhaoXianType.HuoDongBangDan:
                {
                    HuoDangBangDanUI();
                }
                break;
        }
    }

    /// <summary>
    /// Callback from the draw-cost popup. It follows the same charge checks as qianwangVipCZ, but
    /// calls ClearNowShowUI instead of destroying the popup and hiding this panel.
    /// </summary>
    void YuanBaoBuZu(GameObject go)
    {
        if (ResourceLoader.instance.ShutDownCharge)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.chongzhiweikaifang));
            return;
        }
        GUIManage.Instance.ClearNowShowUI();
        if (ResourceLoader.instance.DirectToThreePartCharge)
        {
            VipMediator.showThreeChongPanel(null);
            return;
        }
        MainUICtroler.instance.showCZ();
    }
}
