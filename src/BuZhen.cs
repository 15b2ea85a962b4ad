/*
 * Builds and runs a recommendation popup for this formation screen. Start caches the hidden
 * "Tuijian" panel and its "Item" template, then wires the close button and three
 * "Left/Tuijian0..2" buttons. A click reads the index from the button's name, sets the title and
 * description from the two FountController text arrays at that index, and clears the grid. It then
 * clones the template once for each recommended role not already placed in the hero's slots 0 to
 * 6. Each clone carries a UIButtonMessage that calls OnClickRole with its role id, which hides the
 * panel and shows that role's tips.
 */
using UnityEngine;
using game.util;
using game.model.vo.HeroPlayer;
using System.Collections.Generic;

public class BuZhen : MonoBehaviour 
{
	void Start () 
    {
        tuijian = transform.Find("Tuijian").gameObject;
        // The template lives at "Tuijian/Item", outside "Tuijian/DragPanel/UIGrid", so the grid
        // clearing in OnClickTuijian never destroys it.
        itemModel = tuijian.transform.Find("Item").gameObject;
        UIEventListener.Get(tuijian.transform.Find("Close").gameObject).onClick = OnCloseTuijian;

        itemModel.SetActive(false);
        tuijian.SetActive(false);

        for(int i=0;i<3;++i)
        {
            UIEventListener.Get(transform.Find("Left/Tuijian" + i).gameObject).onClick = OnClickTuijian;
        }
	}

    /// <summary>
    /// Builds a new array on every read; entries 0..2 line up with the suffix of the "Tuijian0..2"
    /// button names.
    /// </summary>
    private string[] desContex
    {
        get
        {
            return new string[] 
            { FountController.GetSelf().getInfo(FountController.GetSelf().BuZhen_zhenshou), FountController.GetSelf().getInfo(FountController.GetSelf().BuZhen_zhenzhong), FountController.GetSelf().getInfo(FountController.GetSelf().BuZhen_zhenwei) };
        }
    }
    private string[] desContexTitle
    {
        get
        {
            return new string[] 
            { FountController.GetSelf().getInfo(FountController.GetSelf().zhenshou), FountController.GetSelf().getInfo(FountController.GetSelf().zhenzhong), FountController.GetSelf().getInfo(FountController.GetSelf().zhenwei) };
        }
    }
    private GameObject tuijian;
    private GameObject itemModel;

    void Show()
    {
        ManoeuverControl.Instance.SendMessage("Show",SendMessageOptions.DontRequireReceiver);
    }




    private void OnClickTuijian(GameObject go)
    {
        Debug_our.Log("OnTuijian");
        tuijian.SetActive(true);
        // "Tuijian2" becomes "2" and then 2; a name with anything other than digits after
        // "Tuijian" makes int.Parse throw.
        int index=int.Parse(go.name.Replace("Tuijian", string.Empty));
        // The config entry is offset by one from the button, so button 0 reads entry 1 and button
        // 2 reads entry 3.
        RoleRecommendationData data = RoleRecommendationConfig.getSelf().getRoleRecommendationData()[index+1];

        transform.Find("Tuijian/DesLabel").GetComponent<UILabel>().text = desContex[index];
        UIGrid grid = transform.Find("Tuijian/DragPanel/UIGrid").GetComponent<UIGrid>();
        transform.Find("Tuijian/TitleLabel").GetComponent<UILabel>().text = desContexTitle[index];
        // DestroyImmediate removes the child at once, so childCount drops on each pass; a deferred
        // Destroy would leave the count unchanged and the loop would never end.
        while (grid.transform.childCount > 0)
        {
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }

        SchoolInfoVO schoolInfoVo = KindUtil.GetHeroInfo();

        // Holds the role ids already placed in location keys 0..6; keys outside that range are
        // ignored.
        List<int> exits = new List<int>();
        for (int i = 0; i < 7; ++i)
        {
            if (schoolInfoVo.locDic.ContainsKey(i))
            {
                exits.Add(schoolInfoVo.locDic[i]);
            }
        }

        for (int i = 0; i < data.roleIds.Length; ++i)
        {
            if (exits.Contains(data.roleIds[i]))
            {
                continue;
            }

            GameObject temp= GameObject.Instantiate(itemModel) as GameObject;
            // Skipped roles leave gaps, because each clone keeps its index in roleIds, giving
            // names such as "item0" and "item2".
            temp.name = "item" + i;
            temp.transform.parent = grid.transform;
            temp.transform.localPosition = Vector3.zero;
            temp.transform.localScale = Vector3.one;
            temp.SetActive(true);

            DiZiData diziData = DiZiCofigData.getSelf().dataDic[data.roleIds[i]];
            UITools.SetUILabel3(temp.transform.FindChild("Label"), diziData.name, diziData.quality);
            temp.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;
            SetUISprite(temp.transform.FindChild("PinJi"), diziData.quality);
            UITools.SetUITexture(temp.transform.FindChild("Texture"), "role/" + diziData.showId + "/" + diziData.showId + "_touxiang");

            UIButtonMessage but=temp.AddComponent<UIButtonMessage>();
            but.target=gameObject;
            but.functionName="OnClickRole";
            // OnClickRole receives this dictionary through the button message and unboxes "roleId"
            // as an int.
            Dictionary dic = new Dictionary();

            dic["roleId"] =data.roleIds[i];
            but.data=dic;
            
        }
        // Lays out the clones just added, since each was placed at the local origin.
        grid.Reposition();

        
    }

    /// <summary>
    /// Quality 0 and 1 share one sprite; any value outside 0..4 leaves the sprite name empty.
    /// </summary>
    private void SetUISprite(Transform trans, int quality)
    {
        string spriteName = string.Empty;
        switch (quality)
        {
            case 0:
            case 1: spriteName = "17"; ; break;
            case 2: spriteName = "19"; break;
            case 3: spriteName = "18"; break;
            case 4: spriteName = "16"; break;
        }
        trans.GetComponent<UISprite>().spriteName = spriteName;
    }

    private void OnCloseTuijian(GameObject go)
    {
        tuijian.SetActive(false);
    }


    private void OnClickRole(Dictionary data)
    {
        tuijian.SetActive(false);
        UITools.showTips((int)data["roleId"],1);
    }
}
