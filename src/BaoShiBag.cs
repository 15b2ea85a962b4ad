/*
 * Fills a gem bag grid from the player's gem map, four slots per page object, and shows the page
 * count. RequestBaoshiBagUI copies the map values into Baoshibag, builds or reuses pages named
 * BaoShiPackageListitem_N under uiGrid, fills each slot through SetItem, blanks leftover slots,
 * then asks the grid to reposition. Only the first maxItem gems are laid out; dynamicFlag records
 * when there are more.
 */
using UnityEngine;
using System.Collections.Generic;
using game.facade.data;
using game.model.proxy;
using PureMVC.Patterns;
using game.model.vo.HeroPlayer;
using game.model.vo;

public class BaoShiBag : MonoBehaviour
{
    private UIDraggablePanel dragglePanel; //整个可拖动的位置
    private UIGrid grid;

    private bool dynamicFlag = false; //设置动态分页的开关
    private int addFlag = 1; //设置在一次滑动过程中何仅加载一次数据 1为UPDATE中的方法不执行

    private const int maxPage = 5; //设置当前最多的页数
    private const int maxItem = 20; //设置当前最多的item

    /// <summary>
    /// Total page count shown in the page label: the ceiling of gems divided by 4, with at least
    /// one page, so 23 gems gives 6, 24 gives 6 and 0 gives 1.
    /// </summary>
    private int CurrentMaxCountPages; //设置当前要加载（动态的）item的个数

    private int CurrentHead; //当前界面上的首页标识
    private LinkedList<Transform> pages = new LinkedList<Transform>();
    private float perFrameScrollValue; //设置滚动条的数值
    public Transform uiGrid;

    bool equipListHadInit = false; //装备背包是否更新
	private List<baoshimapVO> Baoshibag;

    private UILabel page;//页数
    private int CurrentType;

    private Transform checktrans;
    //请求宝石背包
    public void RequestBaoshiBagUI()
    {

        // Reads the hero player proxy data on each call, so the bag reflects the current gem map.
        SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        //获取宝石数据
        Baoshibag = new List<baoshimapVO>();
        if (vo.baoshimapinfoVOs.Count > 0)
        {
            foreach (KeyValuePair<int, baoshimapVO> s in vo.baoshimapinfoVOs)
            {
                Baoshibag.Add(s.Value);
            }
        }

        // Capped at maxItem, so at most five pages of four slots are built here.
        int count = 0;//初始化客户端应该显示的个数
        if (Baoshibag.Count > maxItem) //如果宝石的个数大于20个
        {
            count = maxItem; //设置客户端应该显示的页数
            if (Baoshibag.Count % 4 != 0 || Baoshibag.Count == 0)//则Max页数为宝石的个数除以4加1 如果.Count的个数为0
            {
                CurrentMaxCountPages = Baoshibag.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = Baoshibag.Count / 4;
            }
            // With more than maxItem gems, pages 0 to 4 are built, so 5 is the index of the next
            // page to load.
            CurrentHead = 5;
        }
        else
        {
            count = Baoshibag.Count;
            if (Baoshibag.Count % 4 != 0 || Baoshibag.Count == 0)
            {
                CurrentMaxCountPages = Baoshibag.Count / 4 + 1;
            }
            else
            {
                CurrentMaxCountPages = Baoshibag.Count / 4;
            }
        }
        //加载角色的背包
        for (int i = 0; i < count; i++)
        {

            // i/4 is integer division: gems 0 to 3 go to page 0 and gems 4 to 7 to page 1, while
            // i%4 picks the slot inside that page.
            Transform tran = uiGrid.Find("BaoShiPackageListitem_" + (Mathf.CeilToInt(i/4)));
            //动态的临时 视野外的页面控制
            if (tran == null)
            {
                tran = (Instantiate(Resources.Load("UI/Package/BaoShiPackageListitem")) as GameObject).transform;
                tran.parent = uiGrid;
                tran.localPosition = new UnityEngine.Vector3(0, 0, -10);
                tran.localScale = UnityEngine.Vector3.one * 1;
                tran.name = "BaoShiPackageListitem_" + (Mathf.CeilToInt(i/4));
                pages.AddLast(tran);
            }
            Transform child = tran.Find("PackageAboutUI_" + i % 4);
            Debug.Log("@@@@@ child 是否存在：" + child.name);
                SetItem(Baoshibag[i],child);
        }
        //清空超出当前个数的旧格子
        for (int i = count; uiGrid.Find("BaoShiPackageListitem_" + (i / 4)) != null; i++)
        {
            Transform rest = uiGrid.Find("BaoShiPackageListitem_" + (i / 4)).Find("PackageAboutUI_" + i % 4);
            // A null GameProperty marks the slot as holding no gem.
            rest.GetComponent<GUIItem>().GameProperty = null;
            rest.Find("BgTexture").gameObject.SetActive(true);
            rest.Find("info").gameObject.SetActive(false);
        }
        // repositionNow makes the grid lay out the pages added above.
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
        page.text = "1/" + CurrentMaxCountPages.ToString();
        if (Baoshibag.Count > maxItem)
        {
            dynamicFlag = true;
        }

    }


    private void SetItem(baoshimapVO vo, Transform child)
    {
        Debug.Log("@@@@@ child 是否存在：" + child.name);
        //设置背包属性
        Debug.Log("@@@@@ vo  :" + vo.baoshi_id);
        // The slot's GUIItem carries the gem VO, so later handlers can tell which gem the slot
        // holds.
        child.GetComponent<GUIItem>().GameProperty = vo;
        child.Find("BgTexture").gameObject.SetActive(false);
        BaoShiData itemdata = BaoShiConfigData.getSelf().getBaoShiData(vo.baoshi_id); //得到宝石的配置文件
        Transform info = child.Find("info");
        info.gameObject.SetActive(true);
        checktrans = info;
        // The use button's UIButtonMessage sends ItemUse to this component's GameObject.
        info.FindChild("ButtoUseing").GetComponent<UIButtonMessage>().target = gameObject;
        info.FindChild("ButtoUseing").gameObject.SetActive(true);//为按钮添加链接
        UIButtonMessage page = info.FindChild("ButtoUseing").GetComponent<UIButtonMessage>();
        page.functionName = "ItemUse";
        //设置LabelName
        UITools.SetUILabel3(info.FindChild("LabelName"), itemdata.classPath, itemdata.grade);
        UITools.SetUILabel(info.FindChild("LabelNumber2"), vo.baoshi_num.ToString());
        UITools.SetUITexture(info.FindChild("equipCao/Texture"), "Icons/icon/" + itemdata.icon);
    }

}
