/*
 * Fills a tips panel with a scrolling list of item rows cloned from the TipsDaoJuItem prefab, and
 * each row offers either a buy button or a use button. Rows are named XiuLianDaoJuItem_1, _2 and
 * so on. A row is reused when an active object with that name already exists anywhere in the
 * scene; otherwise it is cloned under DraggablePanel/Grid. The InitAndData overloads point each
 * button at a target and function name supplied by the caller. When yuanBao is below the item's
 * zkPrice, the buy button is sent to YuanBaoBuZu on this component instead. The ShopEquip
 * overloads point every buy button at ShopEquipNetwork, which checks funds on the click and then
 * sends a buy notification or opens the short-of-funds prompt. That prompt's button calls
 * qianwangVipCZ, which closes this panel and opens a charge screen unless charging is shut down.
 */
using UnityEngine;
using System.Collections.Generic;
using game.model.vo.goods;
using com.game.common.config.configData;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade.data;
using game.facade.net;

public class DaoJuYongControl : MonoBehaviour
{
	
	/// <summary>
	/// Start does nothing; rows are built only when InitAndData or ShopEquip is called.
	/// </summary>
	void Start ()
	{
	
	}

    /// <summary>
    /// Builds rows from dictionaries keyed by goods id: goodsVODic gives owned counts,
    /// shopConfigDic gives prices, and schoolInfoVO gives the yuanBao balance. If any of the three
    /// dictionaries is null, an error is logged and nothing changes. An empty goodsData only sets
    /// the title and value labels.
    /// </summary>
    public void InitAndData(string titleStr, string daojuValue, Dictionary<int, GoodsData> goodsData, Dictionary<int, game.model.vo.goods.GoodsVO> goodsVODic, 
        Dictionary<int, ShopData> shopConfigDic,GameObject target, SchoolInfoVO schoolInfoVO,string ShopFunction, string UseFunction)
    {
        if (goodsData == null || goodsVODic == null || shopConfigDic == null)
        {
            Debug_our.LogError("Null Null Null");
            return;
        }
        UITools.SetUILabel(transform.FindChild("LabelTitle"), titleStr);
        UITools.SetUILabel(transform.FindChild("LabelValue1"), daojuValue);

        // The collider is toggled on the loaded prefab itself, so only rows cloned after this
        // point inherit the setting. For example, with 2 items it is off and with 3 it is on. Rows
        // reused by name keep the collider state they already had.
        GameObject GO = Resources.Load("UI/Tips/TipsDaoJuItem") as GameObject;

        if (goodsData.Count <= 2)
        {
            GO.collider.enabled = false;
        }
        else
        {
            GO.collider.enabled = true;
        }

        Transform UIGrid = transform.FindChild("DraggablePanel/Grid");
        // Row numbers start at 1 and follow the dictionary's enumeration order, so the first entry
        // fills XiuLianDaoJuItem_1.
        int name = 0;
        Transform goodsTrans;
        foreach (KeyValuePair<int, GoodsData> item in goodsData)
        {
            name++;
            // GameObject.Find searches the whole scene, not just this grid. A same-named row from
            // an earlier build is therefore overwritten in place, and rows numbered past the
            // current count are not touched.
            if (GameObject.Find("XiuLianDaoJuItem_" + name) != null)
            {
                goodsTrans = GameObject.Find("XiuLianDaoJuItem_" + name).transform;
            }
            else
            {
                goodsTrans = CloneTransform(GO, UIGrid, "XiuLianDaoJuItem_" + name, Vector3.zero, Vector3.one);
            }
            GoodsData gp = item.Value;
            // When the id has no shop entry, the price label keeps whatever text it already had.
            if (shopConfigDic.ContainsKey(gp.id))
            {
                UITools.SetUILabel(goodsTrans.FindChild("LabelValue2"), shopConfigDic[gp.id].price + "");
            }
            UITools.SetUILabel3(goodsTrans.FindChild("Label0"), gp.name, gp.quality);
            UITools.SetUISprite(goodsTrans.FindChild("Sprite3"), gp.quality);
            UITools.SetUITexture(goodsTrans.FindChild("Texture_4"), "Icons/icon/" + gp.icon2);
            UITools.SetUILabel(goodsTrans.FindChild("DescLabel"), gp.gaiShu);
            // If the item is missing from goodsVODic or its num is zero or less, the row shows the
            // buy button. Otherwise it shows the use button with the count, so num 3 gives the use
            // caption followed by (3).
            if (goodsVODic == null || !goodsVODic.ContainsKey(gp.id)  || goodsVODic[gp.id].num <= 0)
            {
                UITools.SetUILabel(goodsTrans.FindChild("Button/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_goumai));
                goodsTrans.FindChild("Button/UserButton").gameObject.SetActive(false);
                goodsTrans.FindChild("Button/ShopButton").gameObject.SetActive(true);
                // The button's GUIItem holds the whole GoodsData, unlike ShopEquip, which stores
                // the shop entry id.
                goodsTrans.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = gp;
                UIButtonMessage UIButtonMessage = goodsTrans.FindChild("Button/ShopButton").GetComponent<UIButtonMessage>();
                UIButtonMessage.target = target;
				// The comparison uses the discounted zkPrice, while the label shows price. An item
				// with no shop entry always routes to this list's short-of-funds prompt.
				if (shopConfigDic.ContainsKey(gp.id) && schoolInfoVO.yuanBao >= shopConfigDic[gp.id].zkPrice)
                {
                    UIButtonMessage.functionName = ShopFunction;
                }
                else
                {
                    // The click is sent to this component's YuanBaoBuZu instead of the caller's
                    // target, so the caller's ShopFunction is never reached for an unaffordable
                    // item.
                    UIButtonMessage.target = gameObject;
                    UIButtonMessage.functionName = "YuanBaoBuZu";
                }
            }
            else
            {
                // Only this branch reads goodsVODic[gp.id], and the check above guarantees the key
                // exists here.
                UITools.SetUILabel(goodsTrans.FindChild("Button/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_shiyong) +"(" + goodsVODic[gp.id].num + ")");
                goodsTrans.FindChild("Button/ShopButton").gameObject.SetActive(false);
                goodsTrans.FindChild("Button/UserButton").gameObject.SetActive(true);
                goodsTrans.FindChild("Button/UserButton").GetComponent<GUIItem>().GameProperty = gp;
                UIButtonMessage UIButtonMessage = goodsTrans.FindChild("Button/UserButton").GetComponent<UIButtonMessage>();
                UIButtonMessage.target = target;
                // The use button always goes to the caller's target and UseFunction; no funds
                // check applies.
                UIButtonMessage.functionName = UseFunction;
            }
        }
    }

    /// <summary>
    /// Builds the same rows, but prices come from ShopConfigData.dicForGoodsId, and owned counts
    /// and yuanBao come from the HERO_PLAYER_INFO proxy. Unlike the other overload, an empty
    /// goodsData returns before the labels are set.
    /// </summary>
    public void InitAndData(string titleStr, string daojuValue, Dictionary<int, GoodsData> goodsData, GameObject target, string ShopFunction, string UseFunction)
    {
        if (goodsData == null || goodsData.Count == 0)
        {
            Debug_our.LogError("Null Null Null");
            return;
        }
        UITools.SetUILabel(transform.FindChild("LabelTitle"), titleStr);
        UITools.SetUILabel(transform.FindChild("LabelValue1"), daojuValue);

        GameObject GO = Resources.Load("UI/Tips/TipsDaoJuItem") as GameObject;

        if (goodsData.Count <= 2)
        {
            GO.collider.enabled = false;
        }
        else
        {
            GO.collider.enabled = true;
        }

        Transform UIGrid = transform.FindChild("DraggablePanel/Grid");
        int name = 0;
        Transform goodsTrans;
        foreach (KeyValuePair<int, GoodsData> item in goodsData)
        {
            name++;
            if (GameObject.Find("XiuLianDaoJuItem_" + name) != null)
            {
                goodsTrans = GameObject.Find("XiuLianDaoJuItem_" + name).transform;
            }
            else
            {
                goodsTrans = CloneTransform(GO, UIGrid, "XiuLianDaoJuItem_" + name, Vector3.zero, Vector3.one);
            }
            GoodsData gp = item.Value;
            if (ShopConfigData.getSelf().dicForGoodsId.ContainsKey(gp.id))
            {
                UITools.SetUILabel(goodsTrans.FindChild("LabelValue2"), ShopConfigData.getSelf().dicForGoodsId[gp.id].price + "");
            }
            UITools.SetUILabel3(goodsTrans.FindChild("Label0"), gp.name, gp.quality);
            UITools.SetUISprite(goodsTrans.FindChild("Sprite3"), gp.quality);
            UITools.SetUITexture(goodsTrans.FindChild("Texture_4"), "Icons/icon/" + gp.icon2);
            UITools.SetUILabel(goodsTrans.FindChild("DescLabel"), gp.gaiShu);

            // The proxy is read again for every row and its Data is cast to SchoolInfoVO, so each
            // row sees the current counts and balance.
            SchoolInfoVO heroPropertyInfoVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            game.model.vo.goods.GoodsVO goodsVO = heroPropertyInfoVO.getGoodsByGoodsId(gp.id);
            // A null result from getGoodsByGoodsId is treated like owning none, which selects the
            // buy branch.
            if (goodsVO == null || goodsVO.num <= 0)
            {
                UITools.SetUILabel(goodsTrans.FindChild("Button/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_goumai));
                goodsTrans.FindChild("Button/UserButton").gameObject.SetActive(false);
                goodsTrans.FindChild("Button/ShopButton").gameObject.SetActive(true);
                goodsTrans.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = gp;
                UIButtonMessage UIButtonMessage = goodsTrans.FindChild("Button/ShopButton").GetComponent<UIButtonMessage>();
                UIButtonMessage.target = target;
                // As in the other overload, affordability is judged against zkPrice while the
                // label shows price. With no shop entry, the button always goes to YuanBaoBuZu.
                if (ShopConfigData.getSelf().dicForGoodsId.ContainsKey(gp.id) && heroPropertyInfoVO.yuanBao >= ShopConfigData.getSelf().dicForGoodsId[gp.id].zkPrice)
                {
                    UIButtonMessage.functionName = ShopFunction;
                }
                else
                {
                    UIButtonMessage.target = gameObject;
                    UIButtonMessage.functionName = "YuanBaoBuZu";
                }
            }
            else
            {
                UITools.SetUILabel(goodsTrans.FindChild("Button/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_shiyong) + "(" + goodsVO.num + ")");
                goodsTrans.FindChild("Button/ShopButton").gameObject.SetActive(false);
                goodsTrans.FindChild("Button/UserButton").gameObject.SetActive(true);
                goodsTrans.FindChild("Button/UserButton").GetComponent<GUIItem>().GameProperty = gp;
                UIButtonMessage UIButtonMessage = goodsTrans.FindChild("Button/UserButton").GetComponent<UIButtonMessage>();
                UIButtonMessage.target = target;
                UIButtonMessage.functionName = UseFunction;
            }
        }
    }

    /// <summary>
    /// Setting Transform.parent keeps the world position. That is why the local position and scale
    /// are applied after reparenting, so they end up relative to parentTrans.
    /// </summary>
    Transform CloneTransform(GameObject go, Transform parentTrans, string name, Vector3 position, Vector3 scale)
    {
        Transform t = (Instantiate(go) as GameObject).transform;
        t.parent = parentTrans;
        t.name = name;
        t.localPosition = position;
        t.localScale = scale;
        return t;
    }

    /// <summary>
    /// Builds buy-only rows whatever the player already owns. Each buy button calls this
    /// component's ShopEquipNetwork, so the funds check happens on the click rather than here. A
    /// null goodsData or a prefab that fails to load logs an error and builds nothing.
    /// </summary>
    public void ShopEquip(string titleStr, string daojuValue, Dictionary<int, GoodsData> goodsData)
    {
        if (goodsData == null || Resources.Load("UI/Tips/TipsDaoJuItem") == null)
        {
            Debug_our.LogError("Data Null");
            return;
        }
        UITools.SetUILabel(transform.FindChild("LabelTitle"), titleStr);
        UITools.SetUILabel(transform.FindChild("LabelValue1"), daojuValue);

        GameObject GO = Resources.Load("UI/Tips/TipsDaoJuItem") as GameObject;

        if (goodsData.Count <= 2)
        {
            GO.collider.enabled = false;
        }
        else
        {
            GO.collider.enabled = true;
        }

        Transform UIGrid = transform.FindChild("DraggablePanel/Grid");
        int name = 0;
        Transform goodsTrans;
        foreach (KeyValuePair<int, GoodsData> item in goodsData)
        {
            name++;
            if (GameObject.Find("XiuLianDaoJuItem_" + name) != null)
            {
                goodsTrans = GameObject.Find("XiuLianDaoJuItem_" + name).transform;
            }
            else
            {
                goodsTrans = CloneTransform(GO, UIGrid, "XiuLianDaoJuItem_" + name, Vector3.zero, Vector3.one);
            }
            GoodsData item_g = item.Value;

            // getShopData looks up dicForGoodsId by this goods id, and the result is re-fetched
            // for the price and again for the id.
            if (getShopData(item_g.id) != null)
            {
                UITools.SetUILabel(goodsTrans.FindChild("LabelValue2"), getShopData(item_g.id).price + "");
                // The button stores the shop entry id as an int, which is what ShopEquipNetwork
                // checks for. Rows without a shop entry have their GameProperty cleared.
                goodsTrans.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = getShopData(item_g.id).id;
            }
            else
            {
                // A reused row would otherwise keep an id from an earlier build. With null,
                // ShopEquipNetwork ignores the click.
                goodsTrans.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = null;
            }
            
            UITools.SetUILabel3(goodsTrans.FindChild("Label0"), item_g.name, item_g.quality);
            UITools.SetUISprite(goodsTrans.FindChild("Sprite3"), item_g.quality);
            UITools.SetUITexture(goodsTrans.FindChild("Texture_4"), "Icons/icon/" + item_g.icon2);
            UITools.SetUILabel(goodsTrans.FindChild("DescLabel"), item_g.gaiShu);
            UITools.SetUILabel(goodsTrans.FindChild("Button/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_goumai));
            goodsTrans.FindChild("Button/UserButton").gameObject.SetActive(false);
            goodsTrans.FindChild("Button/ShopButton").gameObject.SetActive(true);
            UIButtonMessage UIButtonMessage = goodsTrans.FindChild("Button/ShopButton").GetComponent<UIButtonMessage>();
            // The target is always this object, so this overload needs no handler names from the
            // caller.
            UIButtonMessage.target = gameObject;
            UIButtonMessage.functionName = "ShopEquipNetwork";
        }        
    }

    /// <summary>
    /// Same flow as the GoodsData overload, but for EquipData: pinZhi supplies quality, icon the
    /// texture and desc the description. The equip id is looked up in the same goods-id shop table.
    /// </summary>
    public void ShopEquip(string titleStr, string daojuValue, Dictionary<int, EquipData> goodsData)
    {
        if (goodsData == null || Resources.Load("UI/Tips/TipsDaoJuItem") == null)
        {
            Debug_our.LogError("Data Null");
            return;
        }
        UITools.SetUILabel(transform.FindChild("LabelTitle"), titleStr);
        UITools.SetUILabel(transform.FindChild("LabelValue1"), daojuValue);

        GameObject GO = Resources.Load("UI/Tips/TipsDaoJuItem") as GameObject;

        if (goodsData.Count <= 2)
        {
            GO.collider.enabled = false;
        }
        else
        {
            GO.collider.enabled = true;
        }

        Transform UIGrid = transform.FindChild("DraggablePanel/Grid");
        int name = 0;
        Transform goodsTrans;
        foreach (KeyValuePair<int, EquipData> item in goodsData)
        {
            name++;
            if (GameObject.Find("XiuLianDaoJuItem_" + name) != null)
            {
                goodsTrans = GameObject.Find("XiuLianDaoJuItem_" + name).transform;
            }
            else
            {
                goodsTrans = CloneTransform(GO, UIGrid, "XiuLianDaoJuItem_" + name, Vector3.zero, Vector3.one);
            }
            EquipData item_g = item.Value;

            if (getShopData(item_g.id) != null)
            {
                UITools.SetUILabel(goodsTrans.FindChild("LabelValue2"), getShopData(item_g.id).price + "");
                goodsTrans.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = getShopData(item_g.id).id;
            }
            else
            {
                goodsTrans.FindChild("Button/ShopButton").GetComponent<GUIItem>().GameProperty = null;
            }

            UITools.SetUILabel3(goodsTrans.FindChild("Label0"), item_g.name, item_g.pinZhi);
            UITools.SetUISprite(goodsTrans.FindChild("Sprite3"), item_g.pinZhi);
            UITools.SetUITexture(goodsTrans.FindChild("Texture_4"), "Icons/icon/" + item_g.icon);
            UITools.SetUILabel(goodsTrans.FindChild("DescLabel"), item_g.desc);
            UITools.SetUILabel(goodsTrans.FindChild("Button/Label"), FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_goumai));
            goodsTrans.FindChild("Button/UserButton").gameObject.SetActive(false);
            goodsTrans.FindChild("Button/ShopButton").gameObject.SetActive(true);
            UIButtonMessage UIButtonMessage = goodsTrans.FindChild("Button/ShopButton").GetComponent<UIButtonMessage>();
            UIButtonMessage.target = gameObject;
            UIButtonMessage.functionName = "ShopEquipNetwork";
        }
    }

    /// <summary>
    /// Returns null instead of throwing when the id has no entry, which is how the ShopEquip
    /// overloads detect unlisted items.
    /// </summary>
    ShopData getShopData(int id)
    {
        if (ShopConfigData.getSelf().dicForGoodsId.ContainsKey(id))
        {
            return ShopConfigData.getSelf().dicForGoodsId[id];
        }
        return null;
    }

    /// <summary>
    /// Handles ShopEquip buy clicks; buttonGo is the clicked button. It acts only when the button's
    /// GUIItem holds an int shop id. For example, with yuanBao 100, a zkPrice of 80 sends a buy
    /// request for one unit, while a zkPrice of 120 opens the short-of-funds prompt.
    /// </summary>
    void ShopEquipNetwork(GameObject buttonGo)
    {
        if (buttonGo.GetComponent<GUIItem>() != null && buttonGo.GetComponent<GUIItem>().GameProperty != null && buttonGo.GetComponent<GUIItem>().GameProperty is int)
        {
            Debug_our.LogError("id :  " + (int)buttonGo.GetComponent<GUIItem>().GameProperty);
            if (KindUtil.GetHeroInfo().yuanBao >= ShopConfigData.getSelf().getShopData((int)buttonGo.GetComponent<GUIItem>().GameProperty).zkPrice)
            {
                game.util.Dictionary dic = new game.util.Dictionary();
                dic["SP_Id"] = (int)buttonGo.GetComponent<GUIItem>().GameProperty;
                dic["num"] = 1;
                dic["type"] = 1;
                // The loading indicator is switched on and this panel removed before the
                // SC_BUY_GOODS notification is sent, which carries SP_Id, num 1 and type 1.
                Loading.Instance.isLoading(true);
                Close();
                NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dic);
            }
            else
            {
                YuanBaoBuZu(buttonGo);
            }
        }
    }

    /// <summary>
    /// The clicked object is not used. The prompt gets FountController text for its title, message
    /// and button caption, and its button is pointed at qianwangVipCZ on this object with no data.
    /// </summary>
    void YuanBaoBuZu(GameObject go)
    {
        YuanBaoBuZu(FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_yuanbaobuzu), FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_qinyuanbao), gameObject, "qianwangVipCZ", null, FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_qianwangshangcheng));
    }

    /// <summary>
    /// 物品不足
    /// </summary>
    void YuanBaoBuZu(string titleStr, string labelStr, GameObject target, string functionName, object data, string btStr)
    {
        // The prompt is requested through GUIManage and then given all six arguments; target and
        // functionName decide what its button calls.
        Transform trans = GUIManage.Instance.RequestFirstUI3("Tips/WuPinBuZu", null, new Vector3(0, 0, -100));
        trans.GetComponent<WuPinBuZu>().InitData(titleStr, labelStr, target, functionName, data, btStr);
    }

    /// <summary>
    /// While ShutDownCharge is set, this only shows a message and leaves everything open. Otherwise
    /// it destroys the parent of the clicked object and closes this panel. It then opens the
    /// three-part charge panel when DirectToThreePartCharge is set, or the main UI's charge view
    /// otherwise.
    /// </summary>
    void qianwangVipCZ(GameObject go)
    {
		if(ResourceLoader.instance.ShutDownCharge){
			SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().DaoJuYongControl_baoqianchongzhi));
			return;
		}
        UITools.destroyGameObject(go.transform.parent.gameObject);
        Close();
		if(ResourceLoader.instance.DirectToThreePartCharge){
			VipMediator.showThreeChongPanel(null);
		}else{
        	MainUICtroler.instance.showCZ();
		}
    }

    /// <summary>
    /// Both the buy path and the charge path take this panel down through GUIManage's
    /// RemoveRequestUI.
    /// </summary>
    void Close()
    {
        GUIManage.Instance.RemoveRequestUI(gameObject);
    }
}
