/*
 * Shows the purchase-success popup and handles its "go to bag" action, which sends the player
 * either to the gem list inside the equipment forge panel or to the main package view. Init fills
 * the title and quantity labels and stores the bought item id, and QianWangBeiBao later reads that
 * id to choose the route. For ids below 500 it collects every gem with a non-zero count from the
 * hero data, sorts them by id, and lays them out four per row in row prefabs under the forge grid.
 * Each slot is filled through SetItem.
 */
using UnityEngine;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using game.model.vo.goods;
using game.util;
using PureMVC.Patterns;
using com.game.common.game.model.vo.equip;
public class BuySuccessTips : MonoBehaviour {
	public UILabel tipsNumber;
	public UILabel tipsTitle;
	public UILabel tipsGouMaiChenggong;


	/// <summary>
	/// Set by Init and read by QianWangBeiBao; it stays -1 until Init runs, and -1 still takes the
	/// below-500 gem route.
	/// </summary>
	private int id = -1;//当前界面物品id

	#region 动态添加包裹内容
	private const int maxPage=5;//最大页面长度
	private const int maxItem=20;//每页最大显示item个数
	private UIDraggablePanel dragglePanel;//拖拽 
	
	
	private UIGrid grid;
	private bool dynamicFlag=false;
	/// <summary>
	/// Row count for the gem list at four slots per row, where a partial row counts as a whole one.
	/// </summary>
	private int CurrentMaxCountPages;//分页数 
	private int CurrentHead;//平均添加item时当前添加结束位置
	private float perFrameScrollValue = 0.0f;
	private bool equipListHadInit = false;
	/// <summary>
	/// Each row prefab that QianWangBeiBao creates is appended here; rows already under the grid
	/// are found by name and reused instead.
	/// </summary>
	private LinkedList<Transform> pages = new LinkedList<Transform>();
	private UILabel page;
	
	private int CurrentType;
	private int addFlag=1;
	#endregion
	
	/// <summary>
	/// 购买成功弹框初始化
	/// </summary>
	public static bool fuckme=false;
		public void Init(string tipsTitle,int totalNumber,int id)
		{
		// Activates the popup if it is hidden. The check below tests the label field and the title
		// argument, so a null title leaves the labels unchanged while the id is still stored.
		if(!gameObject.activeSelf)
		{
				gameObject.SetActive(true);
		}
		if(tipsNumber != null && tipsTitle != null)
		{
			// The title is a localized prefix plus the given title, and the count is shown as "x"
			// followed by the number.
			this.tipsTitle.text=FountController.GetSelf().getInfo(FountController.GetSelf().BuySuccessTips_nigoumaide)+tipsTitle;
			tipsNumber.text="x"+totalNumber;
		}
		this.id=id;
		
     }
	
	private void Close()
	{
		gameObject.SetActive(false);
	}
	private void JiXuGouMai()
	{
		// Continue-shopping only hides the popup; the stored id is kept.
		Close ();
	}

	#region 设置包裹Item信息
	public Transform uiGrid;
	
	private System.Collections.Generic.List<baoshimapVO> Baoshibag;
	private Transform checktrans;
	public bool RQ_or_HC=false;
	private EquipVO2 equipvo2;
	
	//物品设置	
	private void SetItem(baoshimapVO vo,Transform child){
		// Binds one gem to a slot: the slot's GUIItem gets the data object, the background is
		// hidden, and the info panel gets the name by grade, the count, a padded
		// attribute-plus-description line and the icon from Icons/icon/.
		Debug.Log("@@@@@ child 是否存在："+child.name);
		Debug.Log("@@@@@ vo  :"+vo.baoshi_id);
		Debug.Log("@@@@@ vo  :"+vo.baoshi_num);
		child.GetComponent<GUIItem>().GameProperty=vo;
		child.Find("BgTexture").gameObject.SetActive(false);
		
		
		BaoShiData basVO=BaoShiConfigData.getSelf().getBaoShiData(vo.baoshi_id);
		Transform info=child.Find("info");
		info.gameObject.SetActive(true);
		// Remembers the info node of the most recently filled slot.
		checktrans = info;
		// Both branches show the use button and hide the inlay button. When RQ_or_HC is false, the
		// use button's message target is also set to the object five parents above the info node.
		if(RQ_or_HC)
		{
			Debug.Log("trans name : "+info.parent.name);
			info.FindChild("ButtoUseing").gameObject.SetActive(true);
			Debug.Log("~~~~~~~~~~~~~~");
			Debug.Log("gameObject name : "+gameObject);
			info.FindChild("ButtoRangQian").gameObject.SetActive(false);
		}
		else
		{
			Debug.Log("@@@@@@@@@@@@@@@");
			Debug.Log("trans name : "+info.parent.name);
			info.FindChild("ButtoRangQian").gameObject.SetActive(false);
			info.FindChild("ButtoUseing").gameObject.SetActive(true);
			GameObject newGO=info.parent.parent.parent.parent.parent.gameObject;
			info.FindChild("ButtoUseing").GetComponent<UIButtonMessage>().target=newGO;
		}
		
		UITools.SetUILabel_BaoShi (info.FindChild("LabelName"),basVO.classPath,basVO.grade);
		UITools.SetUILabel(info.FindChild("LabelNumber2"), vo.baoshi_num.ToString());
		string shuxing = "       " + basVO.shuxing + "     " + basVO.desc;
		UITools.SetUILabel(info.FindChild("Label1"), shuxing);
		
		UITools.SetUITexture(info.FindChild("equipCao/Texture"),"Icons/icon/"+basVO.icon);
		
	}
	
	//前往背包逻辑  
	public static bool fuckyou=false;
	private void QianWangBeiBao()
	{
		// Sets ForgeControl's flag and both static flags of this class before the store UI is
		// removed and the next view is requested.
		ForgeControl.no_equip_update = true;
		fuckme = true;
		fuckyou = true;
		GUIManage.Instance.RemoveRequestUI (StoreControl.Instance.gameObject);
		Debug_our.LogError ("物品id 》》》" + id);
		Debug.Log ("物品Id : " + id);
		// Ids below 500 open the forge panel of equipUI with only the gem list, its title, and the
		// close and back controls visible. Any other id goes to the main package view for that id.
		if (id < 500) {
			Transform t=GUIManage.Instance.RequestFirstUI ("equipUI").transform;
			t.FindChild ("equipPanel").gameObject.SetActive (false);
			t.FindChild("forgePanel").gameObject.SetActive(true);
			t.FindChild("forgePanel/QiangHua").gameObject.SetActive(false);
			t.FindChild("forgePanel/recast1Panel").gameObject.SetActive(false);
			t.FindChild("forgePanel/ShengXing").gameObject.SetActive(false);
			t.FindChild("forgePanel/BaoShi").gameObject.SetActive(false);
			t.FindChild("forgePanel/Tab").gameObject.SetActive(false);
			t.FindChild("forgePanel/DraggablePanel").gameObject.SetActive(true);
			t.FindChild("forgePanel/Label").gameObject.SetActive(true);
			t.FindChild("forgePanel/ButtonClose").gameObject.SetActive(true);
			t.FindChild("forgePanel/Back").gameObject.SetActive(true);
			
			
			
			uiGrid=t.FindChild("forgePanel/DraggablePanel/UIGrid");
			SchoolInfoVO vo = (SchoolInfoVO)((Facade)game.facade.data.DataFacade.GetInstance()).RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data;
			List<baoshimapVO> baolist=new List<baoshimapVO>();
			
			if(vo.baoshimapinfoVOs.Count>0)
			{
				foreach(KeyValuePair<int,baoshimapVO> pair in vo.baoshimapinfoVOs)
				{
					if(pair.Value.baoshi_num!=0)
					{
						
						baolist.Add(pair.Value);
					}
				}
			}
			baoshimapVO baos=new baoshimapVO();
			// Exchange sort by ascending gem id: position i is swapped with any later entry that
			// has a smaller id. Example: ids 7,3,5 become 3,7,5 after i=0, then 3,5,7.
			for(int i=0;i<baolist.Count-1;i++)
			{
				for(int j=i+1;j<baolist.Count;j++)
				{
					if(baolist[j].baoshi_id < baolist[i].baoshi_id)
					{
						baos=baolist[i];
						baolist[i]=baolist[j];
						baolist[j]=baos;
					}
				}
			}
			
			for(int i=0;i<baolist.Count;i++){
				Debug.Log("baoshi_bag_id  "+baolist[i].baoshi_id);
			}
			
			int len=0;
			
			
			//创建Item
			if(baolist.Count>maxItem){
				len=maxItem;
				if(baolist.Count%4!=0 || baolist.Count==0)
				{
					CurrentMaxCountPages=baolist.Count/4+1;
				}else{
					CurrentMaxCountPages=baolist.Count/4;
				}
				CurrentHead=5;
			}else{
				len=baolist.Count;
				if(baolist.Count%4!=0 || baolist.Count==0)
				{
					CurrentMaxCountPages=baolist.Count/4+1;
				}else{
					CurrentMaxCountPages=baolist.Count/4;
				}
			}
			
			for(int i=0;i<len;i++){
				// Integer division puts gem i in row i/4 and slot i%4. For example, gem 6 goes to
				// row 1, slot PackageAboutUI_2.
				Transform item=uiGrid.Find("BaoShiPackageListitem_"+Mathf.CeilToInt(i/4)); 
				if(item==null){
					item=(GameObject.Instantiate(Resources.Load("UI/Package/BaoShiPackageListitem")) as GameObject).transform;
					item.parent=uiGrid;
					item.localPosition=new Vector3(0,0,-10);
					item.localScale=Vector3.one;
					item.name="BaoShiPackageListitem_"+Mathf.CeilToInt(i/4);
					pages.AddLast(item);
				}
				
				Transform child=item.Find("PackageAboutUI_"+i%4);
				Debug.Log("@@@@@ child 是否存在："+child.name);
				SetItem(baolist[i],child);
			}
			// Asks the grid to lay the rows out again after new ones were added.
			uiGrid.GetComponent<UIGrid>().repositionNow=true;
			// dynamicFlag marks that more gems exist than were built.
			if(baolist.Count>maxItem)
			{
				dynamicFlag=true;
			}
		} else {
			MainUICtroler. instance.ShowPackage(id);
		}
	}
	
	
	
	#endregion
}
